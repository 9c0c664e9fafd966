/*
 * Exercises the admin site's pages for a site's applications and virtual directories. Most tests
 * post dialog fields straight to the page with Browser.PostBack and then check the change in the
 * applicationHost XML held by Site.AppHost. Settings are confirmed by reopening the dialog and
 * reading the shown values. AddApplication and AddVirtualDirectory create entries on site 2 under
 * folders that Folder makes in the work directory. Select reloads the list and clicks a row by the
 * start of its data-name, whose parts are joined by |, and Open follows that with an action link,
 * so a dialog is only reachable after its row is selected.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// A site's applications (SiteViewApps.aspx) and virtual directories (SiteViewVirtualDirs.aspx):
/// list, add, basic and advanced settings, defaults, remove.
/// </summary>
[Collection("site")]
public class SiteAppsTests
{
    /// <summary>
    /// Prefix of the postback names of the action links in the page's actions panel.
    /// </summary>
    private const string Actions = "ctl00$cphActions$Actions$";
    private readonly Site _site;

    public SiteAppsTests(Site site)
    {
        _site = site;
    }

    [Theory]
    [InlineData("SiteViewApps.aspx?siteID=1", "Showing applications assigned to site", "/app1|{www}/default/app1")]
    [InlineData("SiteViewVirtualDirs.aspx?siteID=1", "Showing Virtual Directories for site", "/vdir1|{www}/vdir1|/")]
    public void TheSampleSiteListsItsApplicationsAndVirtualDirectories(string page, string notice, string row)
    {
        // Each expected row is a data-name of path and physical path, with a third part / for the
        // virtual directory; {www} is replaced by the fixture's www folder.
        var browser = new Browser(_site).LogIn();

        browser.Get(page);

        Assert.Contains(notice, browser.Html);
        Assert.Contains("Default Web Site</em>", browser.Html);
        Assert.Contains($"data-name=\"{row.Replace("{www}", _site.Www)}\"", browser.Html);
    }

    [Fact]
    public void AnApplicationIsAddedWithAPoolAndAPhysicalPath()
    {
        var browser = new Browser(_site).LogIn();
        string folder = Folder("app1");

        // AddApplication always posts SecondPool, and preload true posts the checkbox as on.
        AddApplication(browser, 2, "app1", folder, preload: true);

        Assert.Empty(browser.Messages);
        var app = Application(2, "/app1");
        Assert.Equal("SecondPool", (string)app.Attribute("applicationPool"));
        Assert.Equal("true", (string)app.Attribute("preloadEnabled"));
        Assert.Equal(folder, (string)app.Element("virtualDirectory").Attribute("physicalPath"));
        // An empty event target reloads the page so the new row can be looked for.
        browser.PostBack("");
        Assert.Contains($"data-name=\"/app1|{folder}\"", browser.Html);
    }

    [Fact]
    public void AnApplicationWhosePoolIsGoneIsStillListed()
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("SiteViewApps.aspx?siteID=2");
        string folder = Folder("poolgone");
        // The pool named here does not exist in the configuration, yet the add must still succeed
        // and the row must still be listed.
        browser.PostBack("", "", ("AddApplication$btnOK", "OK"), ("AddApplication$tbAlias", "poolgone"),
            ("tbAddApplicationApplicationPool", "GonePool"), ("tbAddApplicationPhysicalPath", folder));

        browser.Get("SiteViewApps.aspx?siteID=2");

        Assert.Contains($"data-name=\"/poolgone|{folder}\"", browser.Html);
        Select(browser, "/poolgone|");
        // The entry is removed again, and the check confirms the removal reached applicationHost.
        browser.PostBack("action", "remove-application");
        Assert.Null(Application(2, "/poolgone"));
    }

    [Fact]
    public void AnApplicationsBasicSettingsChangeAndShowAgain()
    {
        var browser = new Browser(_site).LogIn();
        AddApplication(browser, 2, "basic", Folder("basic"), preload: true);
        string other = Folder("basic-moved");

        Open(browser, "/basic|", "linkBtnBasicSettings");
        Assert.Equal("basic", Value(browser, "BasicSettings$tbAlias"));
        Assert.Equal("SecondPool", Value(browser, "tbAppBasicSettingsApplicationPool"));
        // The preload checkbox is posted empty, which the checks below show is saved as
        // preloadEnabled false.
        browser.PostBack("", "", ("BasicSettings$btnOK", "OK"), ("tbAppBasicSettingsApplicationPool", "DefaultAppPool"),
            ("tbAppBasicSettingsPhysicalPath", other), ("BasicSettings$cbEnabledPreload", ""));

        var app = Application(2, "/basic");
        Assert.Equal("DefaultAppPool", (string)app.Attribute("applicationPool"));
        Assert.Equal("false", (string)app.Attribute("preloadEnabled"));
        Assert.Equal(other, (string)app.Element("virtualDirectory").Attribute("physicalPath"));
        Open(browser, "/basic|", "linkBtnBasicSettings");
        Assert.Equal("DefaultAppPool", Value(browser, "tbAppBasicSettingsApplicationPool"));
        Assert.Equal(other, Value(browser, "tbAppBasicSettingsPhysicalPath"));
        // The checkbox input is found by its id fragment, and the word checked must not appear
        // anywhere in its tag.
        Assert.DoesNotContain("checked", Regex.Match(browser.Html, "<input[^>]*BasicSettings_cbEnabledPreload[^>]*>").Value);
    }

    [Fact]
    public void AnApplicationsAdvancedSettingsChangeAndShowAgain()
    {
        var browser = new Browser(_site).LogIn();
        AddApplication(browser, 2, "advanced", Folder("advanced"), preload: false);

        Open(browser, "/advanced|", "linkBtnAdvancedSettings");
        Assert.Equal("advanced", Value(browser, "tbVirtualPath"));
        // The dropdown shows True or False, while the XML holds lowercase true or false.
        Assert.Equal("False", Selected(browser, "ddlPreloadEnabled"));
        browser.PostBack("", "", ("AdvancedSettings$btnOK", "OK"), ("tbAppAdvancedAppPool", "DefaultAppPool"),
            ("AdvancedSettings$ddlLogonType", "Network"), ("ddlPreloadEnabled", "True"), ("AdvancedSettings$tbProtocols", "http,https"));

        var app = Application(2, "/advanced");
        Assert.Equal("DefaultAppPool", (string)app.Attribute("applicationPool"));
        Assert.Equal("true", (string)app.Attribute("preloadEnabled"));
        Assert.Equal("http,https", (string)app.Attribute("enabledProtocols"));
        Assert.Equal("Network", (string)app.Element("virtualDirectory").Attribute("logonMethod"));
        Open(browser, "/advanced|", "linkBtnAdvancedSettings");
        Assert.Equal("Network", Selected(browser, "AdvancedSettings$ddlLogonType"));
        Assert.Equal("True", Selected(browser, "ddlPreloadEnabled"));
        Assert.Equal("http,https", Value(browser, "AdvancedSettings$tbProtocols"));
    }

    [Fact]
    public void AnApplicationIsRemoved()
    {
        var browser = new Browser(_site).LogIn();
        AddApplication(browser, 2, "gone", Folder("gone"), preload: false);

        Select(browser, "/gone|");
        browser.PostBack("action", "remove-application");

        Assert.Null(Application(2, "/gone"));
        Assert.DoesNotContain("data-name=\"/gone|", browser.Html);
        // With the removed row no longer selectable, the basic settings action link is not
        // rendered.
        Assert.DoesNotContain(Actions + "linkBtnBasicSettings", browser.Html);
    }

    [Fact]
    public void ApplicationDefaultsChange()
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("SiteViewApps.aspx?siteID=1");

        // Defaults are split over two elements under sites: pool and protocols under
        // applicationDefaults, and logon method under virtualDirectoryDefaults.
        browser.PostBack("", "", ("ApplicationDefaults$btnOK", "OK"), ("tbApplicationDefaultsAppPool", "SecondPool"),
            ("ApplicationDefaults$ddlLogonType", "Batch"), ("ApplicationDefaults$tbProtocols", "http,net.tcp"));

        var sites = _site.AppHost.Descendants("sites").Single();
        Assert.Equal("SecondPool", (string)sites.Element("applicationDefaults").Attribute("applicationPool"));
        Assert.Equal("http,net.tcp", (string)sites.Element("applicationDefaults").Attribute("enabledProtocols"));
        Assert.Equal("Batch", (string)sites.Element("virtualDirectoryDefaults").Attribute("logonMethod"));
        browser.Get("SiteViewApps.aspx?siteID=1");
        Assert.Equal("SecondPool", Value(browser, "tbApplicationDefaultsAppPool"));
        Assert.Equal("Batch", Selected(browser, "ApplicationDefaults$ddlLogonType"));
    }

    [Fact]
    public void AVirtualDirectoryIsAddedWithAPhysicalPath()
    {
        var browser = new Browser(_site).LogIn();
        string folder = Folder("vd1");

        AddVirtualDirectory(browser, 2, "vd1", folder);

        Assert.Empty(browser.Messages);
        Assert.Equal(folder, (string)VirtualDirectory(2, "/vd1").Attribute("physicalPath"));
        browser.PostBack("");
        // A virtual directory's data-name ends in |/, the path of the application it belongs to.
        Assert.Contains($"data-name=\"/vd1|{folder}|/\"", browser.Html);
    }

    [Fact]
    public void AVirtualDirectorysBasicAndAdvancedSettingsChangeAndShowAgain()
    {
        var browser = new Browser(_site).LogIn();
        AddVirtualDirectory(browser, 2, "vdedit", Folder("vdedit"));
        string other = Folder("vdedit-moved");

        Open(browser, "/vdedit|", "linkBtnBasicSettings");
        Assert.Equal("vdedit", Value(browser, "BasicSettings$tbAlias"));
        // Virtual directory dialogs use their own physical path field name, distinct from the
        // application dialog's.
        browser.PostBack("", "", ("BasicSettings$btnOK", "OK"), ("tbVirDirBasicSettingsPhysicalPath", other));
        Assert.Equal(other, (string)VirtualDirectory(2, "/vdedit").Attribute("physicalPath"));
        Open(browser, "/vdedit|", "linkBtnBasicSettings");
        Assert.Equal(other, Value(browser, "tbVirDirBasicSettingsPhysicalPath"));

        Open(browser, "/vdedit|", "linkBtnAdvancedSettings");
        // The advanced dialog shows the virtual path with its leading slash, while the basic
        // dialog shows the bare alias.
        Assert.Equal("/vdedit", Value(browser, "AdvancedSettings$tbVirtualPath"));
        browser.PostBack("", "", ("AdvancedSettings$btnOK", "OK"), ("AdvancedSettings$ddlLogonType", "Interactive"));
        Assert.Equal("Interactive", (string)VirtualDirectory(2, "/vdedit").Attribute("logonMethod"));
        Open(browser, "/vdedit|", "linkBtnAdvancedSettings");
        Assert.Equal("Interactive", Selected(browser, "AdvancedSettings$ddlLogonType"));
    }

    [Fact]
    public void VirtualDirectoryDefaultsOfASiteChange()
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("SiteViewVirtualDirs.aspx?siteID=2");

        // The defaults dialog is opened through its action link before OK is posted; the value
        // goes to site 2's own virtualDirectoryDefaults element.
        browser.PostBack(Actions + "linkBtnVirDirDefaults");
        browser.PostBack("", "", ("VirtualDirectoryDefaults$btnOK", "OK"), ("VirtualDirectoryDefaults$ddlLogonType", "Network"));

        var site = _site.AppHost.Descendants("site").Single(s => (string)s.Attribute("id") == "2");
        Assert.Equal("Network", (string)site.Element("virtualDirectoryDefaults").Attribute("logonMethod"));
        browser.PostBack(Actions + "linkBtnVirDirDefaults");
        Assert.Equal("Network", Selected(browser, "VirtualDirectoryDefaults$ddlLogonType"));
    }

    [Fact]
    public void AVirtualDirectoryIsRemoved()
    {
        var browser = new Browser(_site).LogIn();
        AddVirtualDirectory(browser, 2, "vdgone", Folder("vdgone"));

        Select(browser, "/vdgone|");
        browser.PostBack("action", "remove-virdir");

        Assert.Null(VirtualDirectory(2, "/vdgone"));
        Assert.DoesNotContain("data-name=\"/vdgone|", browser.Html);
    }

    [Theory]
    [InlineData("SiteViewApps.aspx", "AddApplication", "tbAddApplicationPhysicalPath", "", "Application Alias is missing")]
    [InlineData("SiteViewApps.aspx", "AddApplication", "tbAddApplicationPhysicalPath", "a?b", "The application alias cannot contain the following characters:")]
    [InlineData("SiteViewApps.aspx", "AddApplication", "tbAddApplicationPhysicalPath", "app1", "Cannot add duplicate collection entry of type &#39;application&#39;")]
    [InlineData("SiteViewVirtualDirs.aspx", "AddVirtualDirectory", "tbAddVirDirPhysicalPath", "", "Application Alias is missing")]
    [InlineData("SiteViewVirtualDirs.aspx", "AddVirtualDirectory", "tbAddVirDirPhysicalPath", "a?b", "The virtual directory alias cannot contain the following characters:")]
    [InlineData("SiteViewVirtualDirs.aspx", "AddVirtualDirectory", "tbAddVirDirPhysicalPath", "vdir1", "Cannot add duplicate collection entry of type &#39;virtualDirectory&#39;")]
    public void AnAliasThatIsEmptyInvalidOrTakenIsRefused(string page, string dialog, string pathField, string alias, string message)
    {
        // Each page gets an empty alias, one containing ?, and one already used on site 1 (app1 or
        // vdir1); the duplicate message arrives HTML-encoded, with &#39; for the quotes.
        var browser = new Browser(_site).LogIn();
        browser.Get(page + "?siteID=1");
        // The whole applicationHost.config file is compared as text, so the refusal must leave the
        // file unchanged.
        string before = File.ReadAllText(Path.Combine(_site.WorkDir, "applicationHost.config"));

        browser.PostBack("", "", (dialog + "$btnOK", "OK"), (dialog + "$tbAlias", alias), (pathField, Folder("refused")));

        // StartsWith is enough because the character message continues after its colon;
        // Assert.Single also requires exactly one message.
        Assert.StartsWith(message, Assert.Single(browser.Messages));
        Assert.Equal(before, File.ReadAllText(Path.Combine(_site.WorkDir, "applicationHost.config")));
    }

    [Theory]
    [InlineData("SiteViewApps.aspx")]
    [InlineData("SiteViewApps.aspx?siteID=abc")]
    [InlineData("SiteViewVirtualDirs.aspx")]
    [InlineData("SiteViewVirtualDirs.aspx?siteID=abc")]
    public void AMissingOrNonNumericSiteIDSendsBackToDefault(string url)
    {
        // Redirects are not followed, so the 302 and its Location header can be checked; no login
        // is done.
        using var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(_site.BaseUrl) };

        var response = client.GetAsync(url).Result;

        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        Assert.EndsWith("/Default.aspx", response.Headers.Location.ToString());
    }

    /// <summary>A new folder of this test run for a physical path.</summary>
    private string Folder(string name)
    {
        // CreateDirectory also succeeds when the folder already exists and returns it, so a name
        // can be used again.
        return Directory.CreateDirectory(Path.Combine(_site.WorkDir, "www", name)).FullName;
    }

    private static void AddApplication(Browser browser, int siteID, string alias, string folder, bool preload)
    {
        browser.Get($"SiteViewApps.aspx?siteID={siteID}");
        // Posting the OK button's name with an empty event target makes the page treat it as that
        // button's click; preload sends on to check the box or an empty value to leave it
        // unchecked.
        browser.PostBack("", "", ("AddApplication$btnOK", "OK"), ("AddApplication$tbAlias", alias),
            ("tbAddApplicationApplicationPool", "SecondPool"), ("tbAddApplicationPhysicalPath", folder),
            ("AddApplication$cbEnabledPreload", preload ? "on" : ""));
    }

    private static void AddVirtualDirectory(Browser browser, int siteID, string alias, string folder)
    {
        browser.Get($"SiteViewVirtualDirs.aspx?siteID={siteID}");
        browser.PostBack("", "", ("AddVirtualDirectory$btnOK", "OK"), ("AddVirtualDirectory$tbAlias", alias), ("tbAddVirDirPhysicalPath", folder));
    }

    /// <summary>Reloads the list (as the dialogs' full postback does) and clicks the row whose data-name starts so.</summary>
    private static void Select(Browser browser, string rowStart)
    {
        browser.PostBack("");
        // If no row starts so, the match fails, and rowClick is posted with an empty string.
        string row = Regex.Match(browser.Html, "data-name=\"(" + Regex.Escape(rowStart) + "[^\"]*)\"").Groups[1].Value;
        browser.PostBack("rowClick", row);
    }

    private static void Open(Browser browser, string rowStart, string link)
    {
        // Action links act on the selected row, so the row is selected first.
        Select(browser, rowStart);
        browser.PostBack(Actions + link);
    }

    private static string Value(Browser browser, string nameSuffix)
    {
        // The name only has to end with the suffix, so when two fields share a suffix the first
        // one in the page wins.
        string input = Regex.Match(browser.Html, "<input[^>]*name=\"[^\"]*" + Regex.Escape(nameSuffix) + "\"[^>]*>").Value;
        return WebUtility.HtmlDecode(Regex.Match(input, "value=\"([^\"]*)\"").Groups[1].Value);
    }

    private static string Selected(Browser browser, string nameSuffix)
    {
        // Unlike Value, the selected option's value is returned without HTML decoding.
        string select = Regex.Match(browser.Html, "<select[^>]*name=\"[^\"]*" + Regex.Escape(nameSuffix) + "\".*?</select>", RegexOptions.Singleline).Value;
        return Regex.Match(select, "<option selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
    }

    private XElement Application(int siteID, string path)
    {
        // Single throws for an unknown site id, while SingleOrDefault gives null for a missing
        // application.
        return _site.AppHost.Descendants("site").Single(s => (string)s.Attribute("id") == siteID.ToString())
            .Elements("application").SingleOrDefault(a => (string)a.Attribute("path") == path);
    }

    private XElement VirtualDirectory(int siteID, string path)
    {
        // Virtual directories are looked up in the site's root application only, so null means no
        // such path there.
        return Application(siteID, "/").Elements("virtualDirectory").SingleOrDefault(v => (string)v.Attribute("path") == path);
    }
}
