/*
 * Drives the sites page of the admin web app through a logged-in Browser and checks both the
 * returned HTML and the configuration read through _site.AppHost. Every test shares one Site from
 * the "site" collection, so sites added by one test stay for the others. Each test therefore uses
 * its own site name, and theories that add sites give each row its own suffix. AddSite logs in,
 * posts the AddWebsite dialog through Ok with a folder from Folder, and reloads the list.
 * SiteConfig, SiteID and Row then find that site in the configuration and its row in the HTML, and
 * TestCertificate supplies a certificate for the https test.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

[Collection("site")]
public class SitesTests
{
    /// <summary>
    /// Shared fixture: WorkDir holds the folders and config file the tests use, and AppHost is the
    /// parsed configuration the assertions read.
    /// </summary>
    private readonly Site _site;

    /// <summary>
    /// xUnit passes in the Site shared by the "site" collection, so no test here starts from a
    /// fresh server or configuration.
    /// </summary>
    public SitesTests(Site site)
    {
        _site = site;
    }

    /// <summary>A folder of this name in the working copy, made if missing.</summary>
    private string Folder(string name) => Directory.CreateDirectory(Path.Combine(_site.WorkDir, name)).FullName;

    /// <summary>Clicks the OK button of the dialog whose control ID is given.</summary>
    private static string Ok(Browser browser, string dialog, params (string Name, string Value)[] values) =>
        browser.PostBack("", "", values.Append((browser.FieldName(dialog + "$btnOK"), "OK")).ToArray());

    /// <summary>Logs in, opens the sites page and adds a site on an http binding of that port.</summary>
    private Browser AddSite(string name, int port)
    {
        var browser = new Browser(_site).LogIn();
        // Ok posts back against the page loaded last, so the list is fetched first.
        browser.Get("SitesOverview.aspx");
        // The folder is created under WorkDir and named after the site, so a later Folder(name)
        // returns the same path the site was given.
        Ok(browser, "AddWebsite", ("AddWebsite$tbSiteName", name), ("tbAddWebsitePhysicalPath", Folder(name)), ("AddWebsite$tbPort", port.ToString()));
        // Reloaded so the returned browser holds the list with the new site, which Row and
        // rowClick postbacks then use.
        browser.Get("SitesOverview.aspx");
        return browser;
    }

    /// <summary>
    /// Single throws if no site, or more than one site, has this name, so a refused add or a
    /// duplicate fails the test here.
    /// </summary>
    private XElement SiteConfig(string name) =>
        _site.AppHost.Descendants("site").Single(s => (string)s.Attribute("name") == name);

    /// <summary>
    /// The id attribute is the key that list rows carry in data-name and that rowClick posts.
    /// </summary>
    private string SiteID(string name) => (string)SiteConfig(name).Attribute("id");

    /// <summary>
    /// Lazy match from this row's opening tag to its first &lt;/tr&gt;, with Singleline letting .
    /// span line breaks. The closing quote keeps "1" from matching row "10". The id is inserted
    /// without escaping, so it must be plain digits. With no such row the result is an empty
    /// string, which the removal test asserts.
    /// </summary>
    private static string Row(Browser browser, string id) =>
        Regex.Match(browser.Html, "<tr data-name=\"" + id + "\".*?</tr>", RegexOptions.Singleline).Value;

    [Fact]
    public void TheSitesListShowsTheSampleWithBindingsAndStateAndASelectedSiteGetsItsActions()
    {
        var browser = new Browser(_site).LogIn();

        // The sample configuration holds sites 1 and 2. A site with two bindings lists them joined
        // by ";" and shows its state once per binding.
        browser.Get("SitesOverview.aspx");
        Assert.Contains("<td>Default Web Site</td>", Row(browser, "1"));
        Assert.Contains("<td>*:8081 (http);site2.local on *:8082 (http)</td>", Row(browser, "2"));
        Assert.Contains("<td>Started (http), Started (http)</td>", Row(browser, "2"));
        // Pool options carry a value of three parts split by "|", ending in the pool name.
        Assert.Contains("value=\"v2.0|Classic|SecondPool\">SecondPool</option>", browser.Html);

        // Posting event target rowClick with a site id selects that row. The row is then drawn
        // with class info, and the actions and bindings panels are filled.
        browser.PostBack("rowClick", "2");

        Assert.Contains("class=\"info\"", Row(browser, "2"));
        Assert.Contains("href=\"SiteViewApps.aspx?siteID=2\">View Applications", browser.Html);
        Assert.Contains("href=\"SiteViewVirtualDirs.aspx?siteID=2\">View Virtual Directories", browser.Html);
        // Each binding is keyed as protocol|bindingInformation, and the binding tests post this
        // same key to select one.
        Assert.Contains("sitebindings-data-name=\"http|*:8082:site2.local\"", browser.Html);
    }

    [Fact]
    public void AddWebsiteAddsTheSiteAndASecondSiteOnItsBindingDoesNotStart()
    {
        // The first site gets the binding *:25101:, with no host name, and starts.
        var browser = AddSite("s1", 25101);

        var site = SiteConfig("s1");
        Assert.Equal(Folder("s1"), site.Descendants("virtualDirectory").Single().Attribute("physicalPath").Value);
        Assert.Equal("*:25101:", site.Descendants("binding").Single().Attribute("bindingInformation").Value);
        Assert.Contains("<td>Started (http)</td>", Row(browser, SiteID("s1")));

        // The same port with no host name gives an identical binding. The & in the name checks
        // that the list HTML-encodes it.
        browser = AddSite("s1 & twin", 25101);

        string twin = SiteID("s1 & twin");
        Assert.Contains("<td>s1 &amp; twin</td>", Row(browser, twin));
        Assert.Contains("<td>Stopped (http)</td>", Row(browser, twin));
        browser.PostBack("rowClick", twin);
        // Starting the twin is refused, and the server's error text comes back as the only
        // message.
        browser.PostBack("site-action", "start");
        Assert.Equal(new[] { "Cannot create a file when that file already exists. (Exception from HRESULT: 0x800700B7)" }, browser.Messages);
    }

    [Theory]
    [InlineData("", "s-check", "80", "", "Enter Website name")]
    [InlineData("Default Web Site", "s-check", "25102", "", "A site with this name already exists.")]
    [InlineData("s-check", "missing", "80", "", "Enter valid physical path")]
    [InlineData("s-check", "s-check", "eighty", "", "Enter valid port number")]
    [InlineData("s-check", "s-check", "70000", "", "Port number must be valid integer between 1 and 65535")]
    [InlineData("s-check", "s-check", "80", "10.0.0.300", "The specified IP address is invalid.")]
    public void AddWebsiteRefusesWithTheCodesMessage(string name, string folder, string port, string ip, string message)
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("SitesOverview.aspx");
        // The "missing" row builds a path under WorkDir without creating it. Every other row
        // creates its folder, so only the field meant to be bad is bad.
        string path = folder == "missing" ? Path.Combine(_site.WorkDir, "missing") : Folder(folder);

        Ok(browser, "AddWebsite", ("AddWebsite$tbSiteName", name), ("tbAddWebsitePhysicalPath", path), ("AddWebsite$tbPort", port), ("AddWebsite$tbIpAddress", ip));

        // Each row makes one field bad and expects that field's message alone.
        Assert.Equal(new[] { message }, browser.Messages);
        // No row ever creates s-check, so any site of that name means a refused add was written
        // anyway.
        Assert.DoesNotContain(_site.AppHost.Descendants("site"), s => (string)s.Attribute("name") == "s-check");
    }

    [Fact]
    public void ABindingIsAddedEditedAndRemoved()
    {
        var browser = AddSite("s-bindings", 25103);
        // Selecting the row fills the bindings panel, whose Add... and Edit... links the clicks
        // below use.
        browser.PostBack("rowClick", SiteID("s-bindings"));

        browser.Click("Add...");
        // Port and host name become the bindingInformation *:25104:b.local.
        Ok(browser, "AddOrEditBinding", ("AddOrEditBinding$tbPort", "25104"), ("AddOrEditBinding$tbHostName", "b.local"));
        Assert.Contains(SiteConfig("s-bindings").Descendants("binding"), b => (string)b.Attribute("bindingInformation") == "*:25104:b.local");

        // Reload and select again, then post the binding key to the bindings panel so that binding
        // is selected before Edit....
        browser.Get("SitesOverview.aspx");
        browser.PostBack("rowClick", SiteID("s-bindings"));
        browser.PostBack(browser.FieldName("updPnlSiteBindings"), "http|*:25104:b.local");
        browser.Click("Edit...");
        // The edit dialog is filled from the selected binding, so its host name shows.
        Assert.Contains("value=\"b.local\"", browser.Html);
        // Only the port is posted, and the host name from the filled dialog survives. That gives
        // *:25105:b.local after the binding AddSite made.
        Ok(browser, "AddOrEditBinding", ("AddOrEditBinding$tbPort", "25105"));
        Assert.Equal(new[] { "*:25103:", "*:25105:b.local" }, SiteConfig("s-bindings").Descendants("binding").Select(b => b.Attribute("bindingInformation").Value));

        browser.Get("SitesOverview.aspx");
        browser.PostBack("rowClick", SiteID("s-bindings"));
        browser.PostBack(browser.FieldName("updPnlSiteBindings"), "http|*:25105:b.local");
        // binding-action remove-binding deletes the selected binding, leaving only the one AddSite
        // made.
        browser.PostBack("binding-action", "remove-binding");
        Assert.Equal(new[] { "*:25103:" }, SiteConfig("s-bindings").Descendants("binding").Select(b => b.Attribute("bindingInformation").Value));
    }

    [Fact]
    public void ABadPortKeepsTheBindingDialogOpenWithItsFields()
    {
        var browser = AddSite("s-binding-check", 25113);
        browser.PostBack("rowClick", SiteID("s-binding-check"));
        browser.Click("Add...");

        // PartialClick posts as that update panel with the OK button pressed and returns the
        // response parts, each with Id, Type and Content.
        var parts = browser.PartialClick("updPnlAddEdditBinding", "AddOrEditBinding$btnOK", "OK", ("AddOrEditBinding$tbPort", "70000"), ("AddOrEditBinding$tbHostName", "kept.local"));

        // 70000 is above the port range, so the message comes back as a bootbox dialog script.
        Assert.Contains(parts, p => p.Content.Contains("bootbox.dialog({message:\"Port number must be valid integer between 1 and 65535\""));
        // The binding panel is redrawn still holding the posted host name.
        Assert.Contains("value=\"kept.local\"", parts.Single(p => p.Id.EndsWith("updPnlAddEdditBinding")).Content);
        // The dialog itself is not drawn again, which would close it.
        Assert.DoesNotContain(parts, p => p.Content.Contains("id=\"modal-addeddit-binding\""));
        // The site still has only the binding AddSite made.
        Assert.Single(SiteConfig("s-binding-check").Descendants("binding"));
    }

    [Fact]
    public void AfterACheckMessageTheChosenPoolReachesTheNewSite()
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("SitesOverview.aspx");

        // OK with no fields fails on the empty name.
        var parts = browser.PartialClick("updPnlAddWebsite", "AddWebsite$btnOK", "OK");
        Assert.Contains(parts, p => p.Content.Contains("bootbox.dialog({message:\"Enter Website name\""));
        // The pool chooser's OK gets its handler again, which fills the pool field.
        Assert.Contains(parts, p => p.Type == "scriptStartupBlock" && p.Content.Contains("addbtnChooseAppPoolOKHandler();"));

        // A full post with the pool field, after which the new site's application must use
        // SecondPool.
        Ok(browser, "AddWebsite", ("AddWebsite$tbSiteName", "s-pool"), ("tbAddWebsitePhysicalPath", Folder("s-pool")), ("AddWebsite$tbPort", "25114"), ("tbAddWebsiteApplicationPool", "SecondPool"));
        Assert.Equal("SecondPool", (string)SiteConfig("s-pool").Element("application").Attribute("applicationPool"));
    }

    [Fact]
    public void AnHttpsBindingPicksTheTestCertificateWhichTheViewDialogShows()
    {
        // using var removes the certificate files when the test ends, even when an assertion
        // fails.
        using var certificate = new TestCertificate("CN=iisadmin-sites-test");
        var browser = AddSite("s-https", 25106);
        browser.PostBack("rowClick", SiteID("s-https"));
        browser.Click("Add...");

        // OK with nothing selected gives only the prompt.
        Ok(browser, "SelectCertificate");
        Assert.Equal(new[] { "Select certificate you want to use" }, browser.Messages);
        // The thumbprint posted to the chooser panel selects that certificate.
        browser.PostBack(browser.FieldName("updPnlSelectCertificate"), certificate.Thumbprint);
        // With caller EditBinding, OK writes a script that picks the certificate in the binding
        // dialog by thumbprint.
        Ok(browser, "SelectCertificate", ("hfSelectCertificateCaller", "EditBinding"));
        Assert.Contains("editBinding_selectCertificateByThumbprint(\"" + certificate.Thumbprint + "\")", browser.Html);

        // The binding stores the thumbprint as certificateHash.
        Ok(browser, "AddOrEditBinding", ("AddOrEditBinding$ddlProtocol", "https"), ("AddOrEditBinding$tbPort", "25107"), ("AddOrEditBinding$ddlCertificate", certificate.Thumbprint));
        var binding = SiteConfig("s-https").Descendants("binding").Single(b => (string)b.Attribute("protocol") == "https");
        Assert.Equal(certificate.Thumbprint, (string)binding.Attribute("certificateHash"));

        browser.Get("SitesOverview.aspx");
        browser.PostBack("rowClick", SiteID("s-https"));
        // The https binding has no host name, so its key ends with a colon.
        browser.PostBack(browser.FieldName("updPnlSiteBindings"), "https|*:25107:");
        browser.Click("Edit...");
        browser.PostBack(browser.FieldName("AddOrEditBinding$linkBtnViewCertificate"));
        Assert.Contains("Certificate store for personal certificates", browser.Html);
        Assert.Contains("CN=iisadmin-sites-test", browser.Html);
        // The view dialog shows the thumbprint in lower case, in pairs. (..)(?!$) adds a space
        // after each pair but the last, so "AB12CD" becomes "ab 12 cd".
        Assert.Contains(Regex.Replace(certificate.Thumbprint.ToLower(), "(..)(?!$)", "$1 "), browser.Html);
    }

    [Fact]
    public void BasicAdvancedAndLimitsSettingsAreWrittenAndShowAgain()
    {
        var browser = AddSite("s-settings", 25108);
        string id = SiteID("s-settings");
        browser.PostBack("rowClick", id);

        // Basic settings change the pool and move the site to a new folder.
        browser.PostBack(browser.FieldName("linkBtnBasicSettings"));
        Ok(browser, "BasicSettings", ("tbBasicSettingsApplicationPool", "SecondPool"), ("tbBasicSettingsPhysicalPath", Folder("s-settings2")));
        browser.PostBack(browser.FieldName("linkBtnAdvancedSettings"));
        // The advanced dialog reads back the values written through basic settings.
        Assert.Contains("value=\"SecondPool\"", browser.Html);
        Assert.Contains("value=\"" + Folder("s-settings2") + "\"", browser.Html);
        // ddlPreloadEnabled "True" is stored as lower-case true on the application.
        Ok(browser, "AdvancedSettings", ("AdvancedSettings$tbTraceFilesNum", "7"), ("AdvancedSettings$tbMaxUrlSegments", "64"), ("AdvancedSettings$ddlPreloadEnabled", "True"));
        browser.Get("SitesOverview.aspx");
        browser.PostBack("rowClick", id);
        browser.PostBack(browser.FieldName("linkBtnLimits"));
        // The timeout goes in as seconds and is stored as a time span, so 90 becomes 00:01:30.
        // cbLimitConnections is posted as on together with the limit 77.
        Ok(browser, "Limits", ("Limits$tbConnectionTimeout", "90"), ("Limits$cbLimitConnections", "on"), ("Limits$tbLimitConnections", "77"));

        var site = SiteConfig("s-settings");
        Assert.Equal("SecondPool", site.Element("application").Attribute("applicationPool").Value);
        Assert.Equal("true", site.Element("application").Attribute("preloadEnabled").Value);
        Assert.Equal("7", site.Element("traceFailedRequestsLogging").Attribute("maxLogFiles").Value);
        Assert.Equal("64", site.Element("limits").Attribute("maxUrlSegments").Value);
        Assert.Equal("00:01:30", site.Element("limits").Attribute("connectionTimeout").Value);
        Assert.Equal("77", site.Element("limits").Attribute("maxConnections").Value);

        browser.PostBack(browser.FieldName("linkBtnLimits"));
        Assert.Contains("value=\"77\"", browser.Html);
        browser.PostBack(browser.FieldName("linkBtnAdvancedSettings"));
        // Full control names include the page's container prefix. Matching value and name together
        // ties the value to that field.
        Assert.Contains("value=\"7\" name=\"ctl00$cphActions$Actions$AdvancedSettings$tbTraceFilesNum\"", browser.Html);
        // Connection time-out also appears in advanced settings and shows the 90 set through
        // Limits.
        Assert.Contains("value=\"90\" name=\"ctl00$cphActions$Actions$AdvancedSettings$tbConnectionTimeout\"", browser.Html);
    }

    /// <summary>
    /// The rows use 70000, which is past 65535; 2, the ID of the sample's second site; and 100,
    /// which is under 1024.
    /// </summary>
    [Theory]
    [InlineData("Limits", "Limits$tbConnectionTimeout", "70000", "The value is not in the valid range for the property Connection Time-out (seconds). The valid range is 0 to 65535.")]
    [InlineData("AdvancedSettings", "AdvancedSettings$tbSiteID", "2", "This site ID already exists.")]
    [InlineData("AdvancedSettings", "AdvancedSettings$tbMaxBandwidth", "100", "The 'Maximum Bandwidth (Bytes/second)' property is invalid. The value must be a valid integer between 1024 and 4294967295.")]
    public void SiteSettingsRefuseWithTheCodesMessage(string dialog, string field, string value, string message)
    {
        // The site name carries the dialog name, so each row adds its own site.
        var browser = AddSite("s-refuse-" + dialog, 25109);
        browser.PostBack("rowClick", SiteID("s-refuse-" + dialog));
        browser.PostBack(browser.FieldName("linkBtn" + dialog));

        // Only one field is posted, and the row's message must be the only one.
        Ok(browser, dialog, (field, value));

        Assert.Equal(new[] { message }, browser.Messages);
    }

    [Fact]
    public void SiteDefaultsChangeAndShowAgain()
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("SitesOverview.aspx");

        // 300 seconds is stored as 00:05:00 in the siteDefaults limits, and ddlEnabled turns
        // failed-request tracing on.
        Ok(browser, "SiteDefaults", ("SiteDefaults$tbConnectionTimeout", "300"), ("SiteDefaults$ddlEnabled", "true"));

        var defaults = _site.AppHost.Descendants("siteDefaults").Single();
        Assert.Equal("00:05:00", defaults.Element("limits").Attribute("connectionTimeout").Value);
        Assert.Equal("true", defaults.Element("traceFailedRequestsLogging").Attribute("enabled").Value);
        // A fresh load shows the stored default back in seconds.
        browser.Get("SitesOverview.aspx");
        Assert.Contains("value=\"300\" name=\"ctl00$cphActions$Actions$SiteDefaults$tbConnectionTimeout\"", browser.Html);
    }

    [Fact]
    public void ASiteStopsStartsRestartsIsRenamedAndRemoved()
    {
        var browser = AddSite("s-life", 25110);
        string id = SiteID("s-life");
        browser.PostBack("rowClick", id);

        // site-action postbacks act on the selected site. stop redraws the row as Stopped and
        // marks it disabled.
        browser.PostBack("site-action", "stop");
        Assert.Contains("<td>Stopped (http)</td>", Row(browser, id));
        Assert.Contains("disabled", Row(browser, id));
        browser.PostBack("site-action", "start");
        Assert.Contains("<td>Started (http)</td>", Row(browser, id));
        browser.PostBack("site-action", "restart");
        Assert.Contains("<td>Started (http)</td>", Row(browser, id));
        // Rename keeps the id, so Row still finds the site under its new name.
        browser.PostBack("site-action-rename", "s-life-renamed");
        Assert.Contains("<td>s-life-renamed</td>", Row(browser, id));

        browser.PostBack("site-action", "remove");

        // Row returns empty once the site is gone.
        Assert.Empty(Row(browser, id));
        Assert.DoesNotContain(_site.AppHost.Descendants("site"), s => (string)s.Attribute("id") == id);
    }

    [Theory]
    [InlineData("s/x", "The site name cannot contain the following characters:<br/>\\\\, /, ?, ;, :, @, &amp;, =, +, $, ,, |, &quot;, &lt;, &gt;.")]
    [InlineData("second site", "An site with this name already exists.")]
    public void RenameRefusesWithTheCodesMessage(string newName, string message)
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("SitesOverview.aspx");
        // Selects the sample's Default Web Site, id 1.
        browser.PostBack("rowClick", "1");

        browser.PostBack("site-action-rename", newName);

        Assert.Equal(new[] { message }, browser.Messages);
        // The configuration still holds the old name, so a refused rename writes nothing.
        Assert.Equal("Default Web Site", _site.AppHost.Descendants("site").Single(s => (string)s.Attribute("id") == "1").Attribute("name").Value);
    }

    [Theory]
    [InlineData("passthrough", "", "", "", "setUsernamePassword(\"\",\"\")")]
    [InlineData("specific", "", "a", "a", "Enter user name.")]
    [InlineData("specific", "admin", "a", "b", "The specified passwords do not match.")]
    [InlineData("specific", "nosuchuser", "a", "a", "The specified username does not exist.")]
    [InlineData("specific", "Administrators", "a", "a", "The specified username does not exist.")]
    [InlineData("specific", "admin", "wrong", "wrong", "The specified password is invalid. Type a new password")]
    [InlineData("specific", "admin", "admin-pass", "admin-pass", "setUsernamePassword(\"admin\", \"")]
    public void ConnectAsChecksTheCredentials(string userType, string user, string password, string confirm, string result)
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("SitesOverview.aspx");

        // The dialog is posted from the list page without selecting a site.
        Ok(browser, "ConnectAs", ("ConnectAs$ddlSelectUserType", userType), ("ConnectAs$tbUsername", user), ("ConnectAs$tbPassword", password), ("ConnectAs$tbPasswordConfirm", confirm));

        // Refusals arrive as one message. Success instead writes a setUsernamePassword script into
        // the page, so the HTML is searched when no message came. The success row checks only the
        // prefix up to the user name.
        Assert.Contains(result, browser.Messages.Length > 0 ? browser.Messages.Single() : browser.Html);
    }

    [Theory]
    [InlineData("", "", "Test Settings Message", "Cannot verify pass-through authentication, only custom user accounts are supported.")]
    [InlineData("admin", "wrong", "Test Settings Failed", "The user name or password is incorrect.")]
    [InlineData("admin", "admin-pass", "Test Settings Message", "The specified user credentials are authorized to access the specified physical path.")]
    public void TestSettingsLogsOnWithTheSitesCredentials(string user, string password, string title, string message)
    {
        // The password makes each row's site name differ; the first row's name is "s-test-".
        var browser = AddSite("s-test-" + password, 25111);
        string id = SiteID("s-test-" + password);
        // The pass-through row leaves the directory without credentials.
        if (user.Length > 0)
        {
            var config = _site.AppHost;
            var directory = config.Descendants("site").Single(s => (string)s.Attribute("id") == id).Descendants("virtualDirectory").Single();
            directory.SetAttributeValue("userName", user);
            directory.SetAttributeValue("password", password);
            // Saved into WorkDir's applicationHost.config before the row is selected, so the basic
            // settings opened below see these credentials.
            config.Save(Path.Combine(_site.WorkDir, "applicationHost.config"));
        }
        browser.PostBack("rowClick", id);
        browser.PostBack(browser.FieldName("linkBtnBasicSettings"));

        browser.PostBack(browser.FieldName("BasicSettings$linkBtnTestSettings"));

        // Only the end of the single message is checked.
        Assert.EndsWith(message, Assert.Single(browser.Messages));
        // The dialog title tells failure from success.
        Assert.Contains("title:\"" + title + "\"", browser.Html);
    }

    /// <summary>
    /// A self-signed certificate put in Mono's LocalMachine "My" store on this machine (Mono keeps it
    /// in folders, one per store name; the code opens it as both "MY" and "My", which on Windows are
    /// one store), and taken out again.
    /// </summary>
    private sealed class TestCertificate : IDisposable
    {
        private static readonly string[] Stores = { "/usr/share/.mono/certs/MY", "/usr/share/.mono/certs/My" };
        public string Thumbprint { get; }

        public TestCertificate(string subject)
        {
            // The key only signs the certificate. Only the public certificate is written out, so
            // the key is disposed when the constructor ends.
            using var rsa = RSA.Create(2048);
            var request = new CertificateRequest(subject, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            // Valid from a day back, so it is already valid despite small clock differences, and
            // valid for 30 days.
            using var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(30));
            // Thumbprint is the upper-case hex of the certificate's SHA-1 hash and names the
            // files.
            Thumbprint = certificate.Thumbprint;
            // The same DER file goes into both store folders, which are created if needed.
            foreach (string store in Stores)
                File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(store).FullName, Thumbprint + ".cer"), certificate.Export(X509ContentType.Cert));
        }

        public void Dispose()
        {
            // Deletes both copies; the folders exist because the constructor created them.
            foreach (string store in Stores)
                File.Delete(Path.Combine(store, Thumbprint + ".cer"));
        }
    }
}
