/*
 * Exercises each IIS feature page of ManageModules.aspx end to end. A freshly logged-in Browser
 * opens a module and posts link buttons, row clicks and dialog OK buttons, and each test then
 * checks both the rendered table or form and the XML stored under system.webServer. The helpers
 * share nothing but the injected Site: Link and IsChecked find controls by the end of their
 * generated names in the raw HTML, and Rows flattens the module's table into strings. Every test
 * edits the same server configuration, so the list tests remove what they add.
 */
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// The IIS modules of ManageModules.aspx (Authorization, CGI, Compression, Directory Browsing, HTTP
/// Redirect, Default Document, Error Pages, MIME Types), driven through their pages. Changes are
/// made at server level (the test server's own applicationHost.config) or, for CGI, at an
/// application's location there, and one MIME type at a site (its web.config in the working copy).
/// </summary>
[Collection("site")]
public class IISModulesTests
{
    /// <summary>
    /// The fixture of the "site" collection; tests read its AppHost, WorkDir and Www to check what
    /// the pages wrote.
    /// </summary>
    private readonly Site _site;

    /// <summary>
    /// xUnit hands the same Site instance to every test in the collection, so a server-level change
    /// made by one test is still there for the next.
    /// </summary>
    public IISModulesTests(Site site)
    {
        _site = site;
    }

    /// <summary>
    /// Each call logs in again and then loads the module page. The module argument may carry extra
    /// query parameters: "cgi&amp;siteID=1&amp;app=/app1" requests
    /// ManageModules.aspx?module=cgi&amp;siteID=1&amp;app=/app1.
    /// </summary>
    private Browser Open(string module)
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("ManageModules.aspx?module=" + module);
        return browser;
    }

    /// <summary>Clicks the link button whose control name ends with the given one.</summary>
    private static string Link(Browser browser, string suffix, params (string, string)[] values)
    {
        // Link buttons render as __doPostBack calls with HTML-encoded quotes (&#39;), so the
        // pattern captures the whole control name up to the closing quote, and [^&]* keeps the
        // match inside one call. Because &#39; must follow the suffix directly, "linkBtnAdd" does
        // not match a name ending in linkBtnAddDenyRule. If nothing matches, the posted target is
        // the empty string.
        string target = Regex.Match(browser.Html, @"__doPostBack\(&#39;([^&]*" + Regex.Escape(suffix) + ")&#39;").Groups[1].Value;
        return browser.PostBack(target, "", values);
    }

    /// <summary>The text of each row of the module's table, cells joined by " | ".</summary>
    private static string[] Rows(Browser browser)
    {
        // Only rows with a data-index attribute are taken, so header rows are skipped, and
        // Singleline lets a row span several lines. Cell text is HTML-decoded and empty cells stay
        // empty, which is why a row reads "Allow | All Users |  | " with blank columns kept.
        return Regex.Matches(browser.Html, "<tr data-index=\"\\d+\"[^>]*>(.*?)</tr>", RegexOptions.Singleline)
            .Select(r => string.Join(" | ", Regex.Matches(r.Groups[1].Value, "<td>(.*?)</td>").Select(c => System.Net.WebUtility.HtmlDecode(c.Groups[1].Value))))
            .ToArray();
    }

    /// <summary>
    /// Evaluated on every access. It starts from the current root of _site.AppHost and takes the
    /// server-level system.webServer, outside any location element.
    /// </summary>
    private XElement WebServer => _site.AppHost.Root.Element("system.webServer");

    private static bool IsChecked(Browser browser, string suffix)
    {
        // The name must come before checked="checked" inside the same input tag. An input that
        // writes its attributes in the other order counts as unchecked.
        return Regex.IsMatch(browser.Html, "<input[^>]*name=\"[^\"]*" + Regex.Escape(suffix) + "\"[^>]*checked=\"checked\"");
    }

    /// <summary>
    /// Each case gives a module, an optional site scope, the breadcrumb title and an expected
    /// marker. A "checked:" marker names a checkbox for IsChecked; any other marker must appear in
    /// the raw HTML or equal a whole row. Rows at siteID=2 read Inherited, and the server's own
    /// rows read Local.
    /// </summary>
    [Theory]
    [InlineData("authorization", "", "Authorization Rules", "Allow | All Users |  | ")]
    [InlineData("authorization", "&siteID=2", "Authorization Rules", "Allow | All Users |  | ")]
    [InlineData("cgi", "&siteID=2", "CGI", "value=\"00:15:00\"")]
    [InlineData("compression", "&siteID=2", "Compression", "checked:cbEnableStatic")]
    [InlineData("directorybrowsing", "&siteID=2", "Directory Browsing", "checked:cbSize")]
    [InlineData("httpredirect", "&siteID=2", "Http Redirect", "Redirect requests to this destination")]
    [InlineData("defaultdocument", "&siteID=2", "Default Document", "index.html | Inherited")]
    [InlineData("errorpages", "&siteID=2", "Error Pages", "403 | %SystemDrive%\\inetpub\\custerr\\<LANGUAGE-TAG>\\403.htm | File | Inherited")]
    [InlineData("mimetypes", "", "MIME Types", ".png | image/png | Local")]
    [InlineData("mimetypes", "&siteID=2", "MIME Types", ".png | image/png | Inherited")]
    public void EachModuleOpensWithTheStandInsValues(string module, string scope, string title, string shown)
    {
        var browser = Open(module + scope);

        // The active breadcrumb item must be the module's title, which shows that the requested
        // module was the one opened.
        Assert.Contains("<li class='active'>" + title + "</li>", browser.Html);
        // A non-empty scope is always siteID=2, so the breadcrumb must also link back to that site
        // by name. For the checkbox case, Substring(8) drops the eight characters of "checked:",
        // so "checked:cbEnableStatic" becomes "cbEnableStatic".
        if (scope.Length > 0)
            Assert.Contains("ManageModules.aspx?siteID=2'>Second Site</a>", browser.Html);
        // The site inherits the server's values, which the other tests of this class change.
        if (shown.StartsWith("checked:"))
            Assert.True(IsChecked(browser, shown.Substring(8)), shown);
        else
            Assert.True(browser.Html.Contains(shown) || Rows(browser).Contains(shown), shown);
    }

    /// <summary>
    /// Starts from the single Allow All Users rule and ends with only that rule again, so the
    /// inherited row the first theory expects is unchanged afterwards.
    /// </summary>
    [Fact]
    public void AuthorizationRuleIsAddedEditedAndRemoved()
    {
        var browser = Open("authorization");

        // Opens the Add Deny dialog. The OK click then posts the user choice, the user name and
        // the verb restriction together.
        Link(browser, "linkBtnAddDenyRule");
        Assert.Contains("Add Deny Authorization Rule", browser.Html);
        browser.Click("OK", ("AddRule$users", "rbSpecifiedUsers"), ("tbSpecifiedUsers", "bob"), ("cbVerbs", "on"), ("tbVerbs", "POST"));
        // The table is checked on a fresh GET of the same URL, not on the response to the OK
        // postback.
        browser.Get(browser.Url.PathAndQuery);
        // The new deny rule follows the existing allow rule at data-index 1, and the row clicks
        // below rely on that position.
        Assert.Equal(new[] { "Allow | All Users |  | ", "Deny | bob |  | POST" }, Rows(browser));
        // The stored element must carry the access type, the users and the verbs exactly as they
        // were entered.
        Assert.Contains(WebServer.Element("security").Element("authorization").Elements("add"),
            e => (string)e.Attribute("accessType") == "Deny" && (string)e.Attribute("users") == "bob" && (string)e.Attribute("verbs") == "POST");

        // Row 1 is selected before the Edit link so that the dialog opens on the deny rule.
        browser.PostBack("rowClick", "1");
        Link(browser, "linkBtnEdit");
        Assert.Contains("Edit Deny Authorization Rule", browser.Html);
        // Only the users box is posted; the rule keeps POST as its verbs, as the next assertion
        // shows.
        browser.Click("OK", ("tbSpecifiedUsers", "bob, eve"));
        browser.Get(browser.Url.PathAndQuery);
        Assert.Equal("Deny | bob, eve |  | POST", Rows(browser)[1]);

        browser.PostBack("rowClick", "1");
        // Removal posts the action name with the argument "remove" for the selected row. Its
        // response already lists only the default rule, without a reload.
        browser.PostBack("authorizationrule-action", "remove");
        Assert.Equal(new[] { "Allow | All Users |  | " }, Rows(browser));
        // Exactly one add element must remain in the server's authorization section.
        Assert.Single(WebServer.Element("security").Element("authorization").Elements("add"));
    }

    [Fact]
    public void CgiSettingsAreSavedForAnApplication()
    {
        // At application scope the values go to the location for Default Web Site/app1. The
        // server's own cgi timeout must stay 00:15:00, the value the first theory expects.
        var browser = Open("cgi&siteID=1&app=/app1");

        // The dropdowns post "True" and "False", and the assertions below expect the attributes
        // stored in lowercase.
        browser.Click("Appy Changes", ("tbTimeout", "00:05:00"), ("ddlUseNewConsole", "True"), ("ddlImpersonateUser", "False"));

        Assert.Equal(new[] { "CGI configuration changes saved" }, browser.Messages);
        // First() throws if no location matches the application path, which fails the test before
        // the attribute checks.
        var cgi = _site.AppHost.Root.Elements("location").First(l => (string)l.Attribute("path") == "Default Web Site/app1")
            .Element("system.webServer").Element("cgi");
        Assert.Equal("00:05:00", (string)cgi.Attribute("timeout"));
        Assert.Equal("true", (string)cgi.Attribute("createCGIWithNewConsole"));
        Assert.Equal("false", (string)cgi.Attribute("createProcessAsUser"));
        browser.Get(browser.Url.PathAndQuery);
        Assert.Contains("value=\"00:05:00\"", browser.Html);
        Assert.Equal("00:15:00", (string)WebServer.Element("cgi").Attribute("timeout"));
    }

    [Fact]
    public void CompressionSettingsAreSavedAtServerLevel()
    {
        var browser = Open("compression");

        // Dynamic compression is stored on urlCompression, while the size, disk-space and
        // directory values go on httpCompression, so both sections are checked. These server-level
        // values are left in place after the test.
        browser.Click("Appy Changes", ("cbEnableDynamic", "on"), ("tbCompressLargerThan", "4000"), ("tbAppPoolLimit", "200"),
            ("tbCacheDirectory", "/srv/iisadmin/temp/compressed"));

        Assert.Equal(new[] { "Compression configuration changes saved" }, browser.Messages);
        Assert.Equal("true", (string)WebServer.Element("urlCompression").Attribute("doDynamicCompression"));
        var http = WebServer.Element("httpCompression");
        Assert.Equal(new[] { "4000", "200", "/srv/iisadmin/temp/compressed" },
            new[] { (string)http.Attribute("minFileSizeForComp"), (string)http.Attribute("maxDiskSpaceUsage"), (string)http.Attribute("directory") });
        browser.Get(browser.Url.PathAndQuery);
        Assert.True(IsChecked(browser, "cbEnableDynamic"));
        Assert.Contains("value=\"4000\"", browser.Html);
    }

    [Fact]
    public void DirectoryBrowsingIsEnabledWithTheChosenFields()
    {
        var browser = Open("directorybrowsing");

        // cbEnabled is posted on its own first, with an empty event target. Apply Changes is then
        // clicked with Time cleared and LongDate set.
        browser.PostBack("", "", ("cbEnabled", "on"));
        browser.Click("Apply Changes", ("cbTime", ""), ("cbLongDate", "on"));

        Assert.Equal(new[] { "Directory Browsing configuration changes saved" }, browser.Messages);
        var browse = WebServer.Element("directoryBrowse");
        Assert.Equal("true", (string)browse.Attribute("enabled"));
        // showFlags is a comma-separated list. With Time cleared and LongDate added, the expected
        // value is "Date, Size, Extension, LongDate", so Date, Size and Extension stay set from
        // before.
        Assert.Equal("Date, Size, Extension, LongDate", (string)browse.Attribute("showFlags"));
        browser.Get(browser.Url.PathAndQuery);
        Assert.True(IsChecked(browser, "cbLongDate"));
        Assert.False(IsChecked(browser, "cbTime"));
    }

    [Fact]
    public void HttpRedirectIsSaved()
    {
        var browser = Open("httpredirect");

        // As with directory browsing, the enable checkbox is posted before the other fields.
        browser.PostBack("", "", ("cbEnabled", "on"));
        browser.Click("Appy Changes", ("tbDestination", "http://example.org/sales"), ("cbChildOnly", "on"), ("ddlStatusCode", "MovedPermanently"));

        Assert.Equal(new[] { "HTTP Redirect configuration changes saved" }, browser.Messages);
        var redirect = WebServer.Element("httpRedirect");
        // The dropdown posts MovedPermanently, but the attribute stores Permanent. On reload that
        // dropdown option must be the selected one again.
        Assert.Equal(new[] { "true", "http://example.org/sales", "true", "Permanent" },
            new[] { "enabled", "destination", "childOnly", "httpResponseStatus" }.Select(a => (string)redirect.Attribute(a)));
        browser.Get(browser.Url.PathAndQuery);
        Assert.Contains("value=\"http://example.org/sales\"", browser.Html);
        Assert.Contains("<option selected=\"selected\" value=\"MovedPermanently\">", browser.Html);
    }

    [Fact]
    public void DefaultDocumentIsAddedMovedDisabledAndRemoved()
    {
        var browser = Open("defaultdocument");
        // Reads the server's default-document list in stored order. The index checks below require
        // the table order to match it.
        string[] Files() => WebServer.Element("defaultDocument").Element("files").Elements("add").Select(e => (string)e.Attribute("value")).ToArray();

        Link(browser, "linkBtnAdd");
        browser.Click("OK", ("tbName", "start.htm"));
        browser.Get(browser.Url.PathAndQuery);
        // A newly added document goes first, both in the table and in the files list.
        Assert.Equal("start.htm | Local", Rows(browser)[0]);
        Assert.Equal("start.htm", Files()[0]);

        browser.PostBack("rowClick", "0");
        // Moving down puts it at index 1; moving it up again restores it to index 0.
        Link(browser, "linkBtnMoveDown");
        Assert.Equal("start.htm | Local", Rows(browser)[1]);
        Assert.Equal("start.htm", Files()[1]);
        browser.PostBack("rowClick", "1");
        Link(browser, "linkBtnMoveUp");
        Assert.Equal("start.htm", Files()[0]);

        // The toggle acts on the whole feature, not the selected row: it writes enabled on
        // defaultDocument, and the link then reads Enable. The second toggle sets it back to true,
        // so the other tests see the feature enabled.
        Link(browser, "linkBtnToggleEnabled");
        Assert.Equal("false", (string)WebServer.Element("defaultDocument").Attribute("enabled"));
        Assert.Contains(">Enable</a>", browser.Html);
        Link(browser, "linkBtnToggleEnabled");
        Assert.Equal("true", (string)WebServer.Element("defaultDocument").Attribute("enabled"));

        browser.PostBack("rowClick", "0");
        // Row 0 is selected again because the toggles came in between; removal then drops the
        // document from both the list and the table.
        browser.PostBack("defdocum-action", "remove");
        Assert.DoesNotContain("start.htm", Files());
        Assert.DoesNotContain("start.htm | Local", Rows(browser));
    }

    [Fact]
    public void ErrorPageIsAddedEditedRemovedAndFeatureSettingsChange()
    {
        var browser = Open("errorpages");
        XElement Error418() => WebServer.Element("httpErrors").Elements("error").SingleOrDefault(e => (string)e.Attribute("statusCode") == "418");
        // 418.htm is written in WorkDir, and its full path becomes the static-file path entered
        // below. The table and the path attribute must then show that path.
        string file = Path.Combine(_site.WorkDir, "418.htm");
        File.WriteAllText(file, "teapot");

        Link(browser, "linkBtnAdd");
        // The Execute URL radio is posted first, and then OK is clicked with the status code and
        // URL.
        browser.PostBack("", "", ("AddCustomError$responseAction", "rbExecuteUrl"));
        browser.Click("OK", ("tbStatusCode", "418"), ("tbUrl", "/teapot.aspx"));
        browser.Get(browser.Url.PathAndQuery);
        // A new error appears after the inherited ones, so it is the last row. The table reads
        // "Execute URL" while the stored responseMode is "ExecuteURL".
        Assert.Equal("418 | /teapot.aspx | Execute URL | Local", Rows(browser).Last());
        Assert.Equal("ExecuteURL", (string)Error418().Attribute("responseMode"));

        // Length - 1 is the index of the last row, the 418 entry.
        browser.PostBack("rowClick", (Rows(browser).Length - 1).ToString());
        Link(browser, "linkBtnEdit");
        Assert.Contains("value=\"/teapot.aspx\"", browser.Html);
        // Switching to a static file during the edit replaces the URL with the file path, and the
        // row then reads File.
        browser.PostBack("", "", ("AddCustomError$responseAction", "rbStaticFile"));
        browser.Click("OK", ("tbCustomErrorFilePath", file));
        browser.Get(browser.Url.PathAndQuery);
        Assert.Equal("418 | " + file + " | File | Local", Rows(browser).Last());
        Assert.Equal(file, (string)Error418().Attribute("path"));

        browser.PostBack("rowClick", (Rows(browser).Length - 1).ToString());
        browser.PostBack("error-pages-action", "remove");
        Assert.Null(Error418());
        Assert.DoesNotContain(Rows(browser), r => r.StartsWith("418"));

        // The feature settings are saved by posting the dialog's OK button as a form field with an
        // empty event target, rather than through Click.
        Link(browser, "linkBtnEditFeature");
        browser.PostBack("", "", ("FeatureSettings$btnOK", "OK"), ("FeatureSettings$errorResponses", "rbDetailedErrors"),
            ("tbErrorPagesFeatureSettingsPath", "/error.aspx"), ("ddlPathType", "Execute URL"));
        var errors = WebServer.Element("httpErrors");
        // The display text "Execute URL" is stored as ExecuteURL, and the detailed-errors choice
        // is stored as errorMode Detailed.
        Assert.Equal(new[] { "Detailed", "/error.aspx", "ExecuteURL" },
            new[] { "errorMode", "defaultPath", "defaultResponseMode" }.Select(a => (string)errors.Attribute(a)));
        browser.Get(browser.Url.PathAndQuery);
        Link(browser, "linkBtnEditFeature");
        // Either IsChecked finds it by name, or the radio's value attribute is directly followed
        // by checked.
        Assert.True(IsChecked(browser, "rbDetailedErrors") || browser.Html.Contains("value=\"rbDetailedErrors\" checked=\"checked\""));
        Assert.Contains("value=\"/error.aspx\"", browser.Html);
    }

    /// <summary>
    /// For the Execute URL and 302 redirect modes, ticking client language first must not set
    /// prefixLanguageFilePath or change the URL stored in path.
    /// </summary>
    [Theory]
    [InlineData("rbExecuteUrl", "tbUrl", "/conflict.aspx", "ExecuteURL")]
    [InlineData("rbRespond302", "tbAbsoluteUrl", "http://www.example.org/conflict.htm", "Redirect")]
    public void AnErrorPageKeepsItsUrlWhenClientLanguageWasCheckedForAFileFirst(string mode, string box, string url, string responseMode)
    {
        var browser = Open("errorpages");
        XElement Error409() => WebServer.Element("httpErrors").Elements("error").SingleOrDefault(e => (string)e.Attribute("statusCode") == "409");

        Link(browser, "linkBtnAdd");
        // The name that FieldName returns for cbClientLanguage is the event target, so this
        // postback is the checkbox's own.
        browser.PostBack(browser.FieldName("cbClientLanguage"), "", ("cbClientLanguage", "on"));
        browser.PostBack("", "", ("AddCustomError$responseAction", mode));
        browser.Click("OK", ("tbStatusCode", "409"), (box, url));

        // A missing attribute reads as null and ?? turns it into "", so the expected empty string
        // accepts an absent prefixLanguageFilePath.
        Assert.Equal(new[] { url, responseMode, "" }, new[] { "path", "responseMode", "prefixLanguageFilePath" }.Select(a => (string)Error409().Attribute(a) ?? ""));
        browser.Get(browser.Url.PathAndQuery);
        // FindIndex returns -1 when no row starts with "409 |", and then "-1" would be posted as
        // the row.
        browser.PostBack("rowClick", Array.FindIndex(Rows(browser), r => r.StartsWith("409 |")).ToString());
        browser.PostBack("error-pages-action", "remove");
        Assert.Null(Error409());
    }

    [Fact]
    public void MimeTypeIsAddedEditedAndRemoved()
    {
        var browser = Open("mimetypes");
        XElement Markdown() => WebServer.Element("staticContent").Elements("mimeMap").SingleOrDefault(e => (string)e.Attribute("fileExtension") == ".md");

        Link(browser, "linkBtnAdd");
        browser.Click("OK", ("tbExtension", ".md"), ("tbMimeType", "text/markdown"));
        browser.Get(browser.Url.PathAndQuery);
        // A new MIME map is listed last and marked Local at server scope.
        Assert.Equal(".md | text/markdown | Local", Rows(browser).Last());
        Assert.Equal("text/markdown", (string)Markdown().Attribute("mimeType"));

        browser.PostBack("rowClick", (Rows(browser).Length - 1).ToString());
        Link(browser, "linkBtnEdit");
        // The edit dialog opens with the extension filled in, and only the MIME type is posted on
        // OK.
        Assert.Contains("value=\".md\"", browser.Html);
        browser.Click("OK", ("tbMimeType", "text/x-markdown"));
        browser.Get(browser.Url.PathAndQuery);
        Assert.Equal(".md | text/x-markdown | Local", Rows(browser).Last());
        Assert.Equal("text/x-markdown", (string)Markdown().Attribute("mimeType"));

        browser.PostBack("rowClick", (Rows(browser).Length - 1).ToString());
        browser.PostBack("mimetypes-action", "remove");
        Assert.Null(Markdown());
        // The mimeMap element and the table row must both be gone after the remove action.
        Assert.DoesNotContain(Rows(browser), r => r.StartsWith(".md"));
    }

    [Fact]
    public void AnInheritedMimeTypeEditedAtASiteBecomesTheSitesOwnAndTheServersStays()
    {
        var browser = Open("mimetypes&siteID=2");
        // The server file's full text is captured first, so the test can show that the site edit
        // left it unchanged character for character.
        string server = File.ReadAllText(Path.Combine(_site.WorkDir, "applicationHost.config"));

        browser.PostBack("rowClick", Array.FindIndex(Rows(browser), r => r.StartsWith(".css |")).ToString());
        Link(browser, "linkBtnEdit");
        browser.Click("OK", ("tbMimeType", "text/x-css"));

        Assert.Equal(server, File.ReadAllText(Path.Combine(_site.WorkDir, "applicationHost.config")));
        // The site's web.config under Www/site2 now holds the override.
        var site = XDocument.Load(Path.Combine(_site.Www, "site2", "web.config")).Root.Element("system.webServer").Element("staticContent");
        // Each child is rendered as name, extension and type, then trimmed; remove has no
        // mimeType, so "remove .css " becomes "remove .css". The order shows the remove coming
        // before the new mimeMap.
        Assert.Equal(new[] { "remove .css", "mimeMap .css text/x-css" },
            site.Elements().Select(e => (e.Name.LocalName + " " + e.Attribute("fileExtension")?.Value + " " + e.Attribute("mimeType")?.Value).Trim()));
        browser.Get(browser.Url.PathAndQuery);
        // On reload the site's .css row reads Local instead of Inherited.
        Assert.Contains(".css | text/x-css | Local", Rows(browser));
    }

    /// <summary>
    /// The values are name=value pairs separated by ';'. Each case expects exactly one message and
    /// an unchanged applicationHost.config. "tbName= " shows that a lone space counts as empty.
    /// ".CSS" shows that the duplicate check ignores case. 4294967296 is one above the stated
    /// maximum of 4294967295. The duplicate-entry message is matched with its &amp;#39; entities.
    /// </summary>
    [Theory]
    [InlineData("defaultdocument", "linkBtnAdd", "OK", "tbName= ", "Enter Document Name")]
    [InlineData("defaultdocument", "linkBtnAdd", "OK", "tbName=index.htm",
        "Cannot add duplicate collection entry of type &#39;add&#39; with unique key attribute(s) &#39;value&#39; set to &#39;index.htm&#39;")]
    [InlineData("errorpages", "linkBtnAdd", "OK", "tbStatusCode=1000", "Enter valid status code between 400 and 999")]
    [InlineData("errorpages", "linkBtnAdd", "OK", "tbStatusCode=404.1000", "Enter valid sub-status code between 0 and 999")]
    [InlineData("errorpages", "linkBtnAdd", "OK", "tbStatusCode=404", "An error with this status code already exists")]
    [InlineData("mimetypes", "linkBtnAdd", "OK", "tbExtension=md;tbMimeType=text/markdown", "Enter a file name extension that begins with a dot, such as .txt")]
    [InlineData("mimetypes", "linkBtnAdd", "OK", "tbExtension=.CSS;tbMimeType=text/plain", "A MIME type for this file name extension already exists")]
    [InlineData("httpredirect", null, "Appy Changes", "cbEnabled=on;tbDestination=", "Enter destination path")]
    [InlineData("authorization", "linkBtnAddAllowRule", "OK", "AddRule$users=rbAllUsers", "This authorization rule already exists.")]
    [InlineData("authorization", "linkBtnAddAllowRule", "OK", "AddRule$users=rbSpecifiedUsers;tbSpecifiedUsers= ", "Enter specified users")]
    [InlineData("compression", null, "Appy Changes", "tbCompressLargerThan=4294967296", "Value for [Only compress files larger than...] must be between 0 and 4294967295")]
    [InlineData("cgi", null, "Appy Changes", "tbTimeout=soon", "Enter valid TimeSpan value for [Timeout]")]
    public void EachCheckShowsItsMessageAndSavesNothing(string module, string opener, string button, string values, string message)
    {
        var browser = Open(module);
        string before = File.ReadAllText(Path.Combine(_site.WorkDir, "applicationHost.config"));
        // A null opener means the module's form is on the page itself, so only the button is
        // clicked.
        if (opener != null)
            Link(browser, opener);

        // Splitting "AddRule$users=rbSpecifiedUsers" on '=' gives the pair (AddRule$users,
        // rbSpecifiedUsers). "tbDestination=" yields an empty value.
        browser.Click(button, values.Split(';').Select(v => (v.Split('=')[0], v.Split('=')[1])).ToArray());

        Assert.Equal(new[] { message }, browser.Messages);
        // Comparing the whole file text shows that the refused input wrote nothing at server
        // level.
        Assert.Equal(before, File.ReadAllText(Path.Combine(_site.WorkDir, "applicationHost.config")));
    }
}
