/*
 * Drives the ASP.NET configuration pages of ManageModules.aspx at three scopes. Server level is
 * read back from applicationHost.config through ServerSection; site 2 and the /app1 application of
 * site 1 are read back as raw web.config text through WebConfig. Each test logs in again, opens a
 * module, posts dialog fields with the OK button included as a form field, and checks both the
 * page and the stored configuration. Names, keys and status codes are randomised, so repeated runs
 * against the shared Site do not collide, and the list tests remove what they add.
 */
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// The .NET modules of ManageModules.aspx (jobs 7-14): each one opened at server scope (kept in
/// the stand-in's applicationHost.config) or at a site's or application's scope (its web.config
/// under the working copy's www/), changed through its page and dialogs, and read again.
/// </summary>
[Collection("site")]
public class NetModulesTests
{
    /// <summary>
    /// Site2 selects the second site, and App1 the /app1 application of site 1 with its slash
    /// URL-encoded as %2f.
    /// </summary>
    private const string Site2 = "&siteID=2";
    private const string App1 = "&siteID=1&app=%2fapp1";
    private readonly Site _site;

    public NetModulesTests(Site site)
    {
        _site = site;
    }

    private Browser Open(string module, string scope = "")
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("ManageModules.aspx?module=" + module + scope);
        return browser;
    }

    /// <summary>Posts back the Actions link (LinkButton) whose ID is given, as clicking it does.</summary>
    private static string ClickLink(Browser browser, string id)
    {
        // The id must come right after a '$', so "linkBtnAdd" matches a name ending in $linkBtnAdd
        // and nothing longer; id is not regex-escaped. The empty-target assertion fails at once
        // when the link is not on the page.
        string target = Regex.Match(browser.Html, @"__doPostBack\(&#39;([^&]*\$" + id + ")&#39;").Groups[1].Value;
        Assert.NotEqual("", target);
        return browser.PostBack(target);
    }

    /// <summary>Selects the row of the Details table that holds the given cell, as clicking it does.</summary>
    private static string SelectRow(Browser browser, string cell)
    {
        // (?:(?!</tr>).)* keeps the search inside one row, so the captured data-index belongs to
        // the row that has a cell exactly equal to the given text.
        var row = Regex.Match(browser.Html, "<tr data-index=\"(\\d+)\"[^>]*>(?:(?!</tr>).)*<td>" + Regex.Escape(cell) + "</td>", RegexOptions.Singleline);
        Assert.True(row.Success, cell + " is not listed");
        return browser.PostBack("rowClick", row.Groups[1].Value);
    }

    private string WebConfig(string folder)
    {
        string path = Path.Combine(_site.WorkDir, "www", folder, "web.config");
        // A scope with no web.config yet reads as "", so its Contains checks fail and its
        // DoesNotContain checks pass.
        return File.Exists(path) ? File.ReadAllText(path) : "";
    }

    /// <summary>
    /// Walks the path segments from the root: "system.web/compilation" goes from the root to
    /// system.web and then to compilation. ?. yields null as soon as a segment is missing, instead
    /// of throwing.
    /// </summary>
    private XElement ServerSection(string path)
    {
        XElement e = _site.AppHost.Root;
        foreach (string name in path.Split('/'))
            e = e?.Element(name);
        return e;
    }

    /// <summary>
    /// The "N" format gives 32 hex digits with no dashes, and the first 8 are appended: "user" plus
    /// 8 hex characters.
    /// </summary>
    private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

    [Fact]
    public void AnAuthorizationRuleIsAddedEditedAndRemovedAtSiteScope()
    {
        string user = Unique("user");
        var browser = Open("netauthorization", Site2);
        Assert.Contains("<li class='active'>.NET Authorization Rules</li>", browser.Html);
        Assert.Contains("<td>All Users</td>", browser.Html);

        ClickLink(browser, "linkBtnAddAllowRule");
        Assert.Contains("Add Allow Authorization Rule", browser.Html);
        // The OK button is posted as a field with an empty event target. The rule must then appear
        // as an allow element in site2's web.config.
        browser.PostBack("", "", ("AddRule$UserControl", "rbSpecifiedUsers"), ("tbSpecifiedUsers", user), ("AddRule$btnOK", "OK"));
        Assert.Contains("allow users=\"" + user + "\"", WebConfig("site2"));

        // The module page is reloaded before each step, so selection and edit act on freshly
        // rendered rows.
        browser.Get("ManageModules.aspx?module=netauthorization" + Site2);
        SelectRow(browser, user);
        ClickLink(browser, "linkBtnEdit");
        Assert.Contains("value=\"" + user + "\"", browser.Html);
        browser.PostBack("", "", ("cbVerbs", "on"), ("tbVerbs", "GET"), ("AddRule$btnOK", "OK"));
        // web.config is compared as text, so the attribute order, users before verbs, is part of
        // the expectation.
        Assert.Contains("allow users=\"" + user + "\" verbs=\"GET\"", WebConfig("site2"));

        browser.Get("ManageModules.aspx?module=netauthorization" + Site2);
        SelectRow(browser, user);
        browser.PostBack("netauth-action", "remove");
        Assert.DoesNotContain(user, browser.Html);
        Assert.DoesNotContain(user, WebConfig("site2"));
    }

    [Fact]
    public void TheCompilationDefaultLanguageIsSavedAtServerScope()
    {
        var browser = Open("netcompilation");
        Assert.Contains("<li class='active'>.NET Compilation</li>", browser.Html);
        Assert.Contains("System.Web, Version=4.0.0.0", browser.Html);

        // Language, batch file size and profiling are posted in one click and checked one by one
        // in the compilation section.
        browser.Click("Apply Changes", ("ddlDefaultLanguage", "c#"), ("tbMaxFileSize", "2000"), ("ddlEnableProfiling", "None"));

        Assert.Equal(new[] { ".NET Compilation configuration changes saved" }, browser.Messages);
        XElement compilation = ServerSection("system.web/compilation");
        Assert.Equal("c#", (string)compilation.Attribute("defaultLanguage"));
        Assert.Equal("2000", (string)compilation.Attribute("maxBatchGeneratedFileSize"));
        Assert.Equal("None", (string)compilation.Attribute("profileGuidedOptimizations"));
        browser.Get("ManageModules.aspx?module=netcompilation");
        Assert.Contains("<option selected=\"selected\" value=\"c#\">", browser.Html);
        Assert.Contains("<option selected=\"selected\" value=\"None\">", browser.Html);
        Assert.Matches("<input[^>]*value=\"2000\"[^>]*tbMaxFileSize", browser.Html);
    }

    [Fact]
    public void ACustomErrorIsAddedAndRemovedAtApplicationScopeAndTheModeSetAtServerScope()
    {
        // Random.Shared.Next(600, 1000) gives a code from 600 to 999, the upper bound excluded.
        string code = Random.Shared.Next(600, 1000).ToString();
        var browser = Open("neterrorpages", App1);
        Assert.Contains("<li class='active'>.NET Error Pages</li>", browser.Html);

        ClickLink(browser, "linkBtnAdd");
        browser.PostBack("", "", ("tbStatusCode", code), ("tbURL", "/teapot.aspx"), ("AddCustomError$btnOK", "OK"));
        Assert.Contains("<td>" + code + "</td><td>/teapot.aspx</td>", browser.Html);
        // The error must be written into the application's own web.config under www/default/app1.
        Assert.Contains("<error redirect=\"/teapot.aspx\" statusCode=\"" + code + "\" />", WebConfig("default/app1"));

        browser.Get("ManageModules.aspx?module=neterrorpages" + App1);
        SelectRow(browser, code);
        browser.PostBack("neterrorpages-action", "remove");
        Assert.DoesNotContain("<td>" + code + "</td>", browser.Html);
        Assert.DoesNotContain("statusCode=\"" + code + "\"", WebConfig("default/app1"));

        // The feature settings, at server scope.
        browser.Get("ManageModules.aspx?module=neterrorpages");
        ClickLink(browser, "linkBtnEditFeature");
        // These feature settings go to customErrors at server level, although the test began at
        // application scope.
        browser.PostBack("", "", ("Settings$mode", "rbModeOn"), ("tbUrl", "/oops.aspx"), ("ddlRedirectMode", "ResponseRewrite"), ("Settings$btnOK", "OK"));
        XElement customErrors = ServerSection("system.web/customErrors");
        Assert.Equal("On", (string)customErrors.Attribute("mode"));
        Assert.Equal("/oops.aspx", (string)customErrors.Attribute("defaultRedirect"));
        Assert.Equal("ResponseRewrite", (string)customErrors.Attribute("redirectMode"));
        browser.Get("ManageModules.aspx?module=neterrorpages");
        ClickLink(browser, "linkBtnEditFeature");
        Assert.Contains("<option selected=\"selected\" value=\"ResponseRewrite\">", browser.Html);
    }

    [Fact]
    public void TheCultureIsSavedAtServerScope()
    {
        var browser = Open("netglobalization");
        Assert.Contains("<li class='active'>.NET Globalization</li>", browser.Html);

        browser.Click("Apply Changes", ("ddlCulture", "cs-CZ"));

        Assert.Equal(new[] { ".NET Globalization configuration changes saved" }, browser.Messages);
        Assert.Equal("cs-CZ", (string)ServerSection("system.web/globalization").Attribute("culture"));
        browser.Get("ManageModules.aspx?module=netglobalization");
        Assert.Contains("<option selected=\"selected\" value=\"cs-CZ\">", browser.Html);
    }

    [Fact]
    public void TheTrustLevelIsSavedAtServerScope()
    {
        var browser = Open("nettrustlevels");
        Assert.Contains("<li class='active'>.NET Trust Levels</li>", browser.Html);
        Assert.Contains("<option selected=\"selected\" value=\"Full\">", browser.Html);

        browser.Click("Apply Changes", ("ddlTrustLevel", "Medium"));

        Assert.Equal(new[] { ".NET Trust Levels configuration changes saved" }, browser.Messages);
        Assert.Equal("Medium", (string)ServerSection("system.web/trust").Attribute("level"));
        browser.Get("ManageModules.aspx?module=nettrustlevels");
        Assert.Contains("<option selected=\"selected\" value=\"Medium\">", browser.Html);
    }

    [Fact]
    public void AnApplicationSettingIsAddedEditedAndRemovedAtSiteScope()
    {
        string key = Unique("key");
        var browser = Open("applicationsettings", Site2);
        Assert.Contains("<li class='active'>Application Settings</li>", browser.Html);

        ClickLink(browser, "linkBtnAddSettings");
        Assert.Contains("Add Application Setting", browser.Html);
        // The setting must be saved as an add element with key and value in site2's web.config.
        browser.PostBack("", "", ("tbKey", key), ("tbValue", "one"), ("AddSettings$btnOK", "OK"));
        Assert.Contains("<add key=\"" + key + "\" value=\"one\" />", WebConfig("site2"));

        browser.Get("ManageModules.aspx?module=applicationsettings" + Site2);
        SelectRow(browser, key);
        ClickLink(browser, "linkBtnEdit");
        // Only the value is posted, so the key stays the same; the page and the file must both
        // show "two".
        browser.PostBack("", "", ("tbValue", "two"), ("AddSettings$btnOK", "OK"));
        Assert.Contains("<td>" + key + "</td><td>two</td>", browser.Html);
        Assert.Contains("<add key=\"" + key + "\" value=\"two\" />", WebConfig("site2"));

        browser.Get("ManageModules.aspx?module=applicationsettings" + Site2);
        SelectRow(browser, key);
        browser.PostBack("appsettings-action", "remove");
        Assert.DoesNotContain(key, browser.Html);
        Assert.DoesNotContain(key, WebConfig("site2"));
    }

    [Fact]
    public void AConnectionStringIsAddedAndRemovedAtApplicationScope()
    {
        string name = Unique("db");
        var browser = Open("connectionstrings", App1);
        Assert.Contains("<li class='active'>Connection Strings</li>", browser.Html);
        Assert.Contains("<td>LocalSqlServer</td>", browser.Html);

        ClickLink(browser, "linkBtnAdd");
        browser.PostBack("", "", ("tbName", name), ("tbServer", "sql1"), ("tbDatabase", "shop"), ("AddConnStr$btnOK", "OK"));
        // With a server and a database given, the page composes the string and appends Integrated
        // Security=true.
        Assert.Contains("<td>" + name + "</td><td>Server=sql1;Database=shop;Integrated Security=true</td>", browser.Html);
        Assert.Contains("<add name=\"" + name + "\" connectionString=\"Server=sql1;Database=shop;Integrated Security=true\" />", WebConfig("default/app1"));

        browser.Get("ManageModules.aspx?module=connectionstrings" + App1);
        SelectRow(browser, name);
        browser.PostBack("connstr-action", "remove");
        Assert.DoesNotContain(name, browser.Html);
        Assert.DoesNotContain(name, WebConfig("default/app1"));
    }

    [Theory]
    [InlineData("Data Source=sql1;Initial Catalog=shop;User ID=sa;Password=secret1")]
    [InlineData("Server=sql1;Database=shop;User ID=sa;Pwd=secret1")]
    public void ACustomConnectionStringIsListedWithItsPasswordHidden(string connStr)
    {
        string name = Unique("db");
        var browser = Open("connectionstrings", App1);

        ClickLink(browser, "linkBtnAdd");
        // Choosing rbCustom makes tbConnStr the value that is stored.
        browser.PostBack("", "", ("tbName", name), ("connStrType", "rbCustom"), ("tbConnStr", connStr), ("AddConnStr$btnOK", "OK"));
        browser.Get("ManageModules.aspx?module=connectionstrings" + App1);
        Assert.Contains("<td>" + name + "</td><td>Server=sql1;Database=shop;User ID=sa;Password=\u25cf\u25cf\u25cf\u25cf\u25cf\u25cf\u25cf</td>", browser.Html);
        Assert.DoesNotContain("secret1", browser.Html);

        SelectRow(browser, name);
        browser.PostBack("connstr-action", "remove");
        Assert.DoesNotContain(name, WebConfig("default/app1"));
    }

    [Fact]
    public void GeneratedMachineKeysAreSavedAtServerScope()
    {
        var browser = Open("machinekey");
        Assert.Contains("<li class='active'>Machine Key</li>", browser.Html);
        Assert.Contains("value=\"AutoGenerate,IsolateApps\"", browser.Html);

        browser.Click("Generate Keys");
        // The validation box shows 128 hex digits followed by ",IsolateApps", and the capture
        // keeps only the digits.
        string validationKey = Regex.Match(browser.Html, "value=\"([0-9A-F]{128}),IsolateApps\"").Groups[1].Value;
        Assert.Equal(128, validationKey.Length);
        browser.Click("Appy Changes");

        Assert.Equal(new[] { "Machine Key configuration changes saved" }, browser.Messages);
        XElement machineKey = ServerSection("system.web/machineKey");
        Assert.Equal(validationKey + ",IsolateApps", (string)machineKey.Attribute("validationKey"));
        // The generated decryption key has 48 hex digits and keeps the IsolateApps suffix.
        Assert.Matches("^[0-9A-F]{48},IsolateApps$", (string)machineKey.Attribute("decryptionKey"));
        browser.Get("ManageModules.aspx?module=machinekey");
        Assert.Contains(validationKey, browser.Html);
    }

    [Theory]
    [InlineData("tbValidationKey", "cbValidation", "Enter validation key")]
    [InlineData("tbDecryptionKey", "cbDecryption", "Enter decryption key")]
    public void AnEmptyMachineKeyIsRefused(string keyBox, string checkBoxes, string message)
    {
        var browser = Open("machinekey", Site2);
        string before = WebConfig("site2");

        // Clears one key box and its two checkboxes, whose names are the prefix plus AutoGenerate
        // or UniqueApp, for example cbValidationAutoGenerate. The page must refuse the change and
        // leave site2's web.config as it was.
        browser.Click("Appy Changes", (keyBox, ""), (checkBoxes + "AutoGenerate", ""), (checkBoxes + "UniqueApp", ""));

        Assert.Equal(new[] { message }, browser.Messages);
        Assert.Equal(before, WebConfig("site2"));
    }

    /// <summary>
    /// Every case runs at server scope. When existing is set, that name is added first if it is not
    /// already listed, so a name that differs only in case is a duplicate: "SHARED-KEY" against
    /// "shared-key". "localsqlserver" clashes with the listed LocalSqlServer.
    /// </summary>
    [Theory]
    [InlineData("applicationsettings", "linkBtnAddSettings", "tbKey", null, "", "Enter Setting Name")]
    [InlineData("applicationsettings", "linkBtnAddSettings", "tbKey", "shared-key", "SHARED-KEY", "An application setting with this name already exists")]
    [InlineData("connectionstrings", "linkBtnAdd", "tbName", null, "", "Enter connection string name")]
    [InlineData("connectionstrings", "linkBtnAdd", "tbName", null, "localsqlserver", "A connection string with this name already exists.")]
    public void AnEmptyOrDuplicateNameIsRefused(string module, string addLink, string nameBox, string existing, string name, string message)
    {
        var browser = Open(module);
        // The OK button's name comes from the name box's full name with the id replaced, so a name
        // ending in tbKey becomes one ending in btnOK.
        string button = browser.FieldName(nameBox).Replace(nameBox, "btnOK");
        if (existing != null && !browser.Html.Contains("<td>" + existing + "</td>"))
        {
            ClickLink(browser, addLink);
            // shared-key is left in place after the test, and on later runs the containment check
            // skips adding it again.
            browser.PostBack("", "", (nameBox, existing), (button, "OK"));
            Assert.Contains("<td>" + existing + "</td>", browser.Html);
            browser.Get("ManageModules.aspx?module=" + module);
        }
        // The snapshot is taken after any setup add, so only the refused post is compared.
        string before = _site.AppHost.ToString();

        ClickLink(browser, addLink);
        // One post serves both modules: tbValue, tbServer and tbDatabase are sent whatever the
        // module is.
        browser.PostBack("", "", (nameBox, name), ("tbValue", "x"), ("tbServer", "sql1"), ("tbDatabase", "shop"), (button, "OK"));

        Assert.Equal(new[] { message }, browser.Messages);
        Assert.Equal(before, _site.AppHost.ToString());
    }
}
