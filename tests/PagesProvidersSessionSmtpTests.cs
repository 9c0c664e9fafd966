/*
 * Drives the admin site through a logged-in Browser to check four ManageModules settings pages.
 * Each test loads a page, posts changes with Click or PostBack, and reloads to see the values
 * shown again. It then reads the saved XML, either the applicationHost configuration held by
 * Site.AppHost or an application's web.config found through WebConfig. Value, Link and Rows scrape
 * the returned HTML with regular expressions, so they depend on the exact markup the pages render.
 * All tests share one Site fixture through the "site" collection, and names that must not already
 * exist are built from a GUID fragment.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// Jobs 15-18: Pages and Controls (with its Controls page), Providers, Session State and SMTP
/// E-mail on ManageModules.aspx?module=..., at server, site and application scope.
/// </summary>
[Collection("site")]
public class PagesProvidersSessionSmtpTests
{
    /// <summary>
    /// Shared fixture that xUnit injects for the "site" collection; every configuration check reads
    /// through it.
    /// </summary>
    private readonly Site _site;

    public PagesProvidersSessionSmtpTests(Site site)
    {
        _site = site;
    }

    [Fact]
    public void PagesAndControlsSettingsChangeAndShowAgain()
    {
        var browser = new Browser(_site).LogIn();
        // With no siteID or app in the query the page edits server scope, so these are the
        // server-level values.
        browser.Get("ManageModules.aspx?module=pagesandcontrols");
        Assert.Equal("System.Web.UI.Page", Value(browser, "tbBaseTypeForPages"));
        Assert.Equal("Always", Value(browser, "ddlCompilationMode"));
        // app carries the URL-encoded application path /app1 of site 1, and the page must link to
        // its Controls page with the same siteID and app.
        browser.Get("ManageModules.aspx?module=pagesandcontrols&siteID=1&app=%2fapp1");
        Assert.Contains("module=pagesandcontrols_controls&siteID=1&app=%2fapp1", browser.Html);

        // Click posts the named button with the listed fields replacing the form's values; the
        // namespace box takes one name per line, separated here by CRLF.
        browser.Click("Apply Changes", ("ddlCompilationMode", "Never"), ("ddlEnableSessionState", "ReadOnly"),
            ("tbMaxPageStateFieldLength", "200"), ("tbNamespaces", "System.Linq\r\nMy.Pages"));

        Assert.Equal(new[] { "Pages and Controls configuration changes saved" }, browser.Messages);
        browser.Get("ManageModules.aspx?module=pagesandcontrols&siteID=1&app=%2fapp1");
        Assert.Equal("Never", Value(browser, "ddlCompilationMode"));
        Assert.Equal("ReadOnly", Value(browser, "ddlEnableSessionState"));
        // Splitting on CR and LF separately leaves empty strings between the two characters, so
        // the filter keeps only the real names.
        Assert.Equal(new[] { "System.Linq", "My.Pages" }, Value(browser, "tbNamespaces").Split('\r', '\n').Where(l => l.Length > 0));
        // Application-scope settings are written to the application's own web.config, not to
        // applicationHost, so they are read through WebConfig.
        var pages = WebConfig("Default Web Site", "/app1").Descendants("pages").Single();
        Assert.Equal("Never", (string)pages.Attribute("compilationMode"));
        Assert.Equal("200", (string)pages.Attribute("maxPageStateFieldLength"));
        Assert.Equal(new[] { "System.Linq", "My.Pages" }, pages.Element("namespaces").Elements("add").Select(a => (string)a.Attribute("namespace")));
    }

    [Fact]
    public void PagesAndControlsRefuseAPageStateLengthThatIsNotANumber()
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("ManageModules.aspx?module=pagesandcontrols");

        // Only the length field is changed, so the one refusal message can only come from its
        // non-numeric value.
        browser.Click("Apply Changes", ("tbMaxPageStateFieldLength", "many"));

        Assert.Equal(new[] { "Enter valid numeric value for [Maximum Page State Field Length]" }, browser.Messages);
        // The null-conditional covers a configuration with no pages element at all; either way the
        // attribute must be absent, so nothing was written.
        Assert.Null(_site.AppHost.Root.Element("system.web").Element("pages")?.Attribute("maxPageStateFieldLength"));
    }

    [Fact]
    public void ARegisteredControlIsAddedEditedAndRemoved()
    {
        // The control gets a new six-character prefix from a GUID, so it cannot match a control
        // that another test on the shared site left behind.
        string prefix = "uc" + Guid.NewGuid().ToString("N").Substring(0, 6);
        var browser = new Browser(_site).LogIn();
        browser.Get("ManageModules.aspx?module=pagesandcontrols_controls");

        // Posting the link's target opens the add dialog, which the page confirms by emitting the
        // script that shows the modal.
        browser.PostBack(Link(browser, "Add User Control..."));
        Assert.Contains("$('#modal-pagescontrols-addcontrol').modal('show');", browser.Html);
        browser.Click("OK", ("tbTagPrefix", prefix), ("tbTagName", "Header"), ("tbSrc", "~/Header.ascx"));
        // The list is fetched again so the row index comes from a fresh page; FindIndex gives -1
        // when no row matches, and indexing Rows with -1 then throws.
        browser.Get("ManageModules.aspx?module=pagesandcontrols_controls");
        int row = Rows(browser).FindIndex(r => r.Contains(prefix + ":Header"));
        Assert.Contains("~/Header.ascx", Rows(browser)[row]);
        Assert.Contains("Local", Rows(browser)[row]);
        // Controls added at server scope are stored in applicationHost under
        // system.web/pages/controls.
        Assert.Contains(Controls(), c => (string)c.Attribute("tagPrefix") == prefix && (string)c.Attribute("src") == "~/Header.ascx");

        // The index found through Rows is posted as the rowClick argument, so the grid's row order
        // and the scraped order must agree.
        browser.PostBack("rowClick", row.ToString());
        browser.PostBack(Link(browser, "Edit..."));
        Assert.Equal("~/Header.ascx", Value(browser, "tbSrc"));
        browser.Click("OK", ("tbSrc", "~/Top.ascx"));
        browser.Get("ManageModules.aspx?module=pagesandcontrols_controls");
        Assert.Contains("~/Top.ascx", Rows(browser)[row]);
        Assert.Contains(Controls(), c => (string)c.Attribute("tagPrefix") == prefix && (string)c.Attribute("src") == "~/Top.ascx");
        // At site 2 the control added at server scope is listed too, but marked Inherited instead
        // of Local.
        browser.Get("ManageModules.aspx?module=pagesandcontrols_controls&siteID=2");
        Assert.Contains(Rows(browser), r => r.Contains(prefix + ":Header") && r.Contains("Inherited"));

        browser.Get("ManageModules.aspx?module=pagesandcontrols_controls");
        // The row is selected again on the freshly loaded page before the remove action is posted.
        browser.PostBack("rowClick", row.ToString());
        browser.PostBack("pagescontrols-action", "remove");
        browser.Get("ManageModules.aspx?module=pagesandcontrols_controls");
        Assert.DoesNotContain(Rows(browser), r => r.Contains(prefix));
        Assert.DoesNotContain(Controls(), c => (string)c.Attribute("tagPrefix") == prefix);
    }

    [Theory]
    [InlineData("Add Custom Control...", "", "My.Controls", "", "", "Enter value for [Tag prefix]")]
    [InlineData("Add Custom Control...", "my", "", "", "", "Enter value for [Namespace]")]
    [InlineData("Add User Control...", "my", "", "", "~/a.ascx", "Enter value for [Tag name]")]
    [InlineData("Add User Control...", "my", "", "A", "", "Enter value for [User Control Path]")]
    public void AControlNeedsItsFields(string action, string prefix, string nmspc, string tagName, string src, string message)
    {
        // All four fields are posted in every case; each row leaves empty the one field its
        // message names.
        var browser = new Browser(_site).LogIn();
        browser.Get("ManageModules.aspx?module=pagesandcontrols_controls");
        browser.PostBack(Link(browser, action));

        browser.Click("OK", ("tbTagPrefix", prefix), ("tbNamespace", nmspc), ("tbTagName", tagName), ("tbSrc", src));

        Assert.Equal(new[] { message }, browser.Messages);
        // Rows two to four use the prefix "my", so this checks that a refused dialog stored no
        // control under it.
        Assert.DoesNotContain(Controls(), c => (string)c.Attribute("tagPrefix") == "my");
    }

    [Theory]
    [InlineData("0", "roleManager", "tbDescription", "ddlConnectionString")]
    [InlineData("1", "membership", "tbDescription2", "ddlConnectionString2")]
    [InlineData("2", "profile", "tbDescription3", "ddlConnectionString3")]
    public void AProviderIsAddedEditedAndRemovedForEachFeature(string feature, string section, string description, string connStr)
    {
        // feature is the ddlFeature option value; each feature's dialog has its own description
        // and connection string field names, and saves into the matching system.web section.
        string name = "p" + Guid.NewGuid().ToString("N").Substring(0, 6);
        var browser = new Browser(_site).LogIn();
        browser.Get("ManageModules.aspx?module=providers");
        // Changing ddlFeature posts back with the dropdown as event target, which rebuilds the
        // grid for that feature; each feature starts with exactly one provider.
        browser.PostBack(browser.FieldName("ddlFeature"), "", ("ddlFeature", feature));
        Assert.Single(Rows(browser));

        browser.PostBack(Link(browser, "Add..."));
        Assert.Contains("$('#modal-providers-add').modal('show');", browser.Html);
        // The OK postback returns the refreshed grid, so the rows are checked without loading the
        // page again.
        browser.Click("OK", ("tbName", name), (connStr, "LocalSqlServer"), (description, "first"));
        Assert.Contains(Rows(browser), r => r.Contains(name) && r.Contains("Local"));
        Assert.Equal("first", (string)Provider(section, name).Attribute("description"));

        // The new provider is expected at index 1, after the single provider the feature already
        // had.
        browser.PostBack("rowClick", "1");
        browser.PostBack(Link(browser, "Edit..."));
        Assert.Equal("first", Value(browser, description));
        browser.Click("OK", (description, "second"));
        Assert.Equal("second", (string)Provider(section, name).Attribute("description"));

        browser.PostBack("rowClick", "1");
        browser.PostBack("provider-action", "remove");
        Assert.DoesNotContain(Rows(browser), r => r.Contains(name));
        // Provider uses SingleOrDefault, so null means no add element with this name remains, and
        // two with the name would throw.
        Assert.Null(Provider(section, name));
    }

    [Theory]
    [InlineData("", "LocalSqlServer", "Enter provider name")]
    [InlineData("p", "", "Enter connection string name")]
    public void AProviderNeedsANameAndAConnectionString(string name, string connStr, string message)
    {
        var browser = new Browser(_site).LogIn();
        // Site 2 scope; each case fills one of the two required fields and leaves the other empty.
        browser.Get("ManageModules.aspx?module=providers&siteID=2");
        browser.PostBack(Link(browser, "Add..."));

        browser.Click("OK", ("tbName", name), ("ddlConnectionString", connStr));

        Assert.Equal(new[] { message }, browser.Messages);
        // The grid still holds only the one provider it started with, so the refused dialog added
        // nothing.
        Assert.Single(Rows(browser));
    }

    [Fact]
    public void SessionStateModeTimeoutAndPickedConnectionStringAreSaved()
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("ManageModules.aspx?module=sessionstate&siteID=2");
        // Changing ddlMode posts back with the dropdown as event target, and the timeout is posted
        // in the same request.
        browser.PostBack(browser.FieldName("ddlMode"), "", ("ddlMode", "InProc"), ("tbTimeoutCookie", "20"));
        browser.Click("Apply Changes");
        browser.Get("ManageModules.aspx?module=sessionstate&siteID=2");
        Assert.Equal("InProc", Value(browser, "ddlMode"));
        Assert.Equal("20", Value(browser, "tbTimeoutCookie"));

        // Switching to SQLServer makes the page render the SQL Server connection string box and
        // the link that opens the select dialog.
        browser.PostBack(browser.FieldName("ddlMode"), "", ("ddlMode", "SQLServer"));
        // The select link's postback target is read from its __doPostBack call, where the page
        // encodes the quotes as &#39;.
        browser.PostBack(Regex.Match(browser.Html, @"__doPostBack\(&#39;([^&]*lbSelectConnStrtbConnStrSqlServer)&#39;").Groups[1].Value);
        Assert.Contains("$('#modal-connstr-select').modal('show');", browser.Html);
        // The hidden field holds the id of the text box that the chosen connection string name is
        // meant for.
        Assert.Equal("tbConnStrSqlServer", Value(browser, "hfModalConnStrCallerType"));
        Assert.Contains("function setConnStrControlValue(value)", browser.Html);
        browser.Click("OK", ("ddlConnStr", "LocalSqlServer"));
        Assert.Contains("setConnStrControlValue(\"LocalSqlServer\"); $('#modal-connstr-select').modal('hide');", browser.Html);
        // What setConnStrControlValue does in the browser: the name goes into the box.
        browser.Click("Apply Changes", ("tbConnStrSqlServer", "LocalSqlServer"), ("tbConnectionRetry", "5"), ("tbTimeoutCookie", "45"));

        Assert.Equal(new[] { "Session State configuration changes saved" }, browser.Messages);
        browser.Get("ManageModules.aspx?module=sessionstate&siteID=2");
        Assert.Equal("SQLServer", Value(browser, "ddlMode"));
        Assert.Equal("45", Value(browser, "tbTimeoutCookie"));
        Assert.Equal("LocalSqlServer", Value(browser, "tbConnStrSqlServer"));
        // Settings for Second Site at its root path are written to the web.config of that site's
        // root application.
        var state = WebConfig("Second Site", "/").Descendants("sessionState").Single();
        Assert.Equal("SQLServer", (string)state.Attribute("mode"));
        Assert.Equal("45", (string)state.Attribute("timeout"));
        Assert.Equal("LocalSqlServer", (string)state.Attribute("sqlConnectionString"));
    }

    /// <summary>
    /// 0 is below the range the message states, 35791395 is one above its upper bound, and "twenty"
    /// is not a number.
    /// </summary>
    [Theory]
    [InlineData("0")]
    [InlineData("35791395")]
    [InlineData("twenty")]
    public void SessionTimeoutOutOfRangeIsRefused(string timeout)
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("ManageModules.aspx?module=sessionstate");

        browser.Click("Apply Changes", ("tbTimeoutCookie", timeout));

        Assert.Equal(new[] { "Invalid value for cookie-timeout. The value must be a positive integer between 1 and 35791394" }, browser.Messages);
        // The server-level timeout still holds 20, so the refused value was never written.
        Assert.Equal("20", (string)_site.AppHost.Root.Element("system.web").Element("sessionState").Attribute("timeout"));
    }

    [Fact]
    public void SmtpSettingsChangeAndShowAgain()
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("ManageModules.aspx?module=smtpemail&siteID=2");
        // Site 2 shows a default sender address before anything is changed there.
        Assert.Equal("iisadmin@localhost", Value(browser, "tbEmail"));
        browser.Get("ManageModules.aspx?module=smtpemail");
        Assert.Equal("25", Value(browser, "tbPort"));
        // Authentication option 2 is chosen in its own postback first; the checks below show it
        // saves the user name and password with defaultCredentials false.
        browser.PostBack(browser.FieldName("ddlAuthentication"), "", ("ddlAuthentication", "2"));

        browser.Click("Apply Changes", ("tbEmail", "admin@example.org"), ("tbPort", "2525"), ("tbUsername", "mailer"), ("tbPassword", "mail-pass"));

        Assert.Equal(new[] { "SMTP E-mail configuration changes saved" }, browser.Messages);
        browser.Get("ManageModules.aspx?module=smtpemail");
        Assert.Equal("admin@example.org", Value(browser, "tbEmail"));
        Assert.Equal("2525", Value(browser, "tbPort"));
        Assert.Equal("2", Value(browser, "ddlAuthentication"));
        Assert.Equal("mailer", Value(browser, "tbUsername"));
        // Server-scope SMTP settings are stored in applicationHost, and Single requires exactly
        // one smtp element there.
        var smtp = _site.AppHost.Descendants("smtp").Single();
        Assert.Equal("admin@example.org", (string)smtp.Attribute("from"));
        Assert.Equal("2525", (string)smtp.Element("network").Attribute("port"));
        Assert.Equal("mail-pass", (string)smtp.Element("network").Attribute("password"));
        Assert.Equal("false", (string)smtp.Element("network").Attribute("defaultCredentials"));
    }

    [Theory]
    [InlineData("smtp")]
    [InlineData("0")]
    [InlineData("65536")]
    public void SmtpPortMustBeANumberInRange(string port)
    {
        // The cases are not a number, zero, and one past 65535.
        var browser = new Browser(_site).LogIn();
        browser.Get("ManageModules.aspx?module=smtpemail&siteID=1");

        browser.Click("Apply Changes", ("tbPort", port));

        Assert.Equal(new[] { "The server port must be positive integer between 1 and 65535" }, browser.Messages);
    }

    /// <summary>The value a field shows: a text box's, a text area's or the selected option's.</summary>
    private static string Value(Browser browser, string suffix)
    {
        // The name is escaped because generated field names contain $ and other regex characters.
        // An input is tried first, then a textarea, then a select, each matched by the exact name
        // FieldName returns. A textarea's body is also trimmed, and a select gives the value of
        // the option rendered as selected="selected" before its value attribute. When nothing
        // matches, the result is an empty string rather than an exception, because a failed
        // match's group value is empty.
        string name = Regex.Escape(browser.FieldName(suffix));
        var input = Regex.Match(browser.Html, "<input[^>]*name=\"" + name + "\"[^>]*>");
        if (input.Success)
            return WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
        var area = Regex.Match(browser.Html, "<textarea[^>]*name=\"" + name + "\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline);
        if (area.Success)
            return WebUtility.HtmlDecode(area.Groups[1].Value).Trim();
        var select = Regex.Match(browser.Html, "<select[^>]*name=\"" + name + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
        return WebUtility.HtmlDecode(Regex.Match(select, "<option selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value);
    }

    /// <summary>The postback target of the link button with the given caption.</summary>
    private static string Link(Browser browser, string caption)
    {
        // Matches a __doPostBack call with an empty argument that is directly followed by the
        // caption, so the caption must start the anchor's text; with no match the target is an
        // empty string.
        return Regex.Match(browser.Html, @"__doPostBack\(&#39;([^&]*)&#39;,&#39;&#39;\)"">" + Regex.Escape(caption)).Groups[1].Value;
    }

    private static List<string> Rows(Browser browser)
    {
        // Every tr with a data-index attribute counts as a grid row; the lazy match ends at the
        // first closing tr, and Singleline lets it span lines.
        return Regex.Matches(browser.Html, "<tr data-index.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).ToList();
    }

    private IEnumerable<XElement> Controls()
    {
        // Elements chained on sequences yields an empty sequence when pages or controls is
        // missing, so the DoesNotContain checks also pass on an absent section.
        return _site.AppHost.Root.Element("system.web").Elements("pages").Elements("controls").Elements("add");
    }

    private XElement Provider(string section, string name)
    {
        // Element chaining throws NullReferenceException if the section or its providers element
        // is missing; a missing provider gives null.
        return _site.AppHost.Root.Element("system.web").Element(section).Element("providers").Elements("add")
            .SingleOrDefault(a => (string)a.Attribute("name") == name);
    }

    /// <summary>The web.config of a site's application, where IIS keeps its sections.</summary>
    private XDocument WebConfig(string site, string app)
    {
        // Follows the site name to the application path, then to that application's root virtual
        // directory, and takes its physicalPath. Single throws if any step finds no match or
        // several.
        string folder = _site.AppHost.Descendants("site").Single(s => (string)s.Attribute("name") == site)
            .Elements("application").Single(a => (string)a.Attribute("path") == app)
            .Elements("virtualDirectory").Single(v => (string)v.Attribute("path") == "/").Attribute("physicalPath").Value;
        return XDocument.Load(Path.Combine(folder, "web.config"));
    }
}
