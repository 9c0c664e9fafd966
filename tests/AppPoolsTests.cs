/*
 * Every test logs in, opens AppPools.aspx and acts as the page's own scripts would, by posting
 * back a row click, an action or a modal's fields with its OK button. It then checks two things:
 * the rendered HTML, read through the Row, Input and Select regex helpers, and the stored
 * configuration, read through _site.AppHost and Pool. The "site" collection gives all tests one
 * shared Site and one configuration. Each test therefore works on a pool of its own name, such as
 * p1 or p-settings, and relies on the existing DefaultAppPool and SecondPool only where it leaves
 * them as they were.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// Application pools (AppPools.aspx) and their applications (AppPoolViewApps.aspx), driven as a
/// browser would: a row click selects a pool, the Actions links and the modals post back.
/// </summary>
[Collection("site")]
public class AppPoolsTests
{
    /// <summary>
    /// The fixture shared by the "site" collection. It gives the work directory, the site's root
    /// path (Www), its base URL and the parsed applicationHost configuration.
    /// </summary>
    private readonly Site _site;

    public AppPoolsTests(Site site)
    {
        _site = site;
    }

    [Fact]
    public void ThePoolsListWithTheirStateAndARowClickSelectsOne()
    {
        var browser = Open();

        // Row joins a row's cells with '|': name, state, runtime, pipeline mode, identity, and
        // then a last cell.
        Assert.StartsWith("DefaultAppPool|Started|v4.0|Integrated|ApplicationPoolIdentity|", Row(browser, "DefaultAppPool"));
        Assert.StartsWith("SecondPool|Started|", Row(browser, "SecondPool"));
        // The "View Applications" action is rendered only once a pool is selected.
        Assert.DoesNotContain("View Applications", browser.Html);

        browser.PostBack("rowClick", "SecondPool");

        // The selected row is marked with the class "info".
        Assert.Contains("<tr data-name=\"SecondPool\" class=\"info\">", browser.Html);
        Assert.Contains("View Applications", browser.Html);
    }

    [Fact]
    public void AnAddedPoolIsListedStartedAndStored()
    {
        var browser = Open();

        // The extra pair goes in ahead of the name and the OK button, so the add dialog saves the
        // Classic pipeline mode.
        AddPool(browser, "p1", ("modalAddPool$ddlPipelineMode", "Classic"));

        Assert.Equal("p1|Started|v4.0|Classic|ApplicationPoolIdentity|0", Row(browser, "p1"));
        Assert.Equal("Classic", (string)Pool("p1").Attribute("managedPipelineMode"));
    }

    /// <summary>
    /// The three refusals are a forbidden character, a blank name, and a name that differs from
    /// DefaultAppPool only in case.
    /// </summary>
    [Theory]
    [InlineData("p/1", "IIS Error The application pool name cannot contain the following characters:\\\\, /, \", |, <, >, :, *, ?, [, ], +, =, ;, ,, @, &.")]
    [InlineData(" ", "Pool Name Please enter application pool name.")]
    [InlineData("defaultapppool", "Pool Name An application pool with this name already exists.")]
    public void AddRefusesANameWithTheCodesMessage(string name, string message)
    {
        var browser = Open();

        AddPool(browser, name);

        var error = Regex.Match(browser.Html, "<div class=\"alert alert-danger\">(.*?)</div>", RegexOptions.Singleline).Groups[1].Value;
        // The evaluator drops each tag and turns each run of whitespace into one space, then the
        // result is trimmed and HTML-decoded. For instance "<b>Pool Name</b>\n   Please…" becomes
        // "Pool Name Please…".
        Assert.Equal(message, WebUtility.HtmlDecode(Regex.Replace(error, "<[^>]*>|\\s+", m => m.Value.StartsWith("<") ? "" : " ").Trim()));
        // The comparison is exact, so for "defaultapppool" this checks that no second pool of that
        // spelling was stored next to DefaultAppPool.
        Assert.DoesNotContain(_site.AppHost.Descendants("applicationPools").Elements("add"), p => (string)p.Attribute("name") == name);
    }

    [Fact]
    public void BasicAndAdvancedSettingsAreStoredAndShownOnReopening()
    {
        var browser = Open();
        AddPool(browser, "p-settings");

        browser.PostBack("rowClick", "p-settings");
        // After the row click, the edit dialog's fields are posted with its OK button named as the
        // submitter, so the postback has no event target.
        browser.PostBack("", "", ("modalEditPool$ddlNetClrVersion", "v2.0"), ("modalEditPool$ddlPipelineMode", "Classic"), ("modalEditPool$btnOK", "OK"));

        Assert.StartsWith("p-settings|Started|v2.0|Classic|", Row(browser, "p-settings"));
        Assert.Equal("v2.0", (string)Pool("p-settings").Attribute("managedRuntimeVersion"));
        browser.PostBack("rowClick", "p-settings");
        // Selecting the row again re-renders the edit dialog from the stored pool, so Classic
        // comes back preselected.
        Assert.Contains("<option selected=\"selected\" value=\"Classic\">", Select(browser, "modalEditPool$ddlPipelineMode"));

        LinkClick(browser, "linkBtnAdvancedSettings");
        // Opening the dialog is a startup script that shows the modal.
        Assert.Contains("$('#modal-advancedsettingspool').modal('show');", browser.Html);
        browser.PostBack("", "", ("modalAdvancedSettings$tbQueueLength", "2000"), ("modalAdvancedSettings$ddlIdentity", "NetworkService"), ("modalAdvancedSettings$btnOk", "OK"));

        // The chosen identity appears in the fifth cell of the row.
        Assert.Equal("p-settings|Started|v2.0|Classic|NetworkService|0", Row(browser, "p-settings"));
        Assert.Equal("2000", (string)Pool("p-settings").Attribute("queueLength"));
        Assert.Equal("NetworkService", (string)Pool("p-settings").Element("processModel").Attribute("identityType"));
        OpenAdvancedSettings(browser, "p-settings");
        // Reopening the dialog reads the stored queue length back into its field.
        Assert.Contains("value=\"2000\"", Input(browser, "modalAdvancedSettings$tbQueueLength"));
    }

    [Fact]
    public void ACustomIdentityMustBeAMachineAccountAndIsStored()
    {
        var browser = Open();
        AddPool(browser, "p-identity");
        OpenAdvancedSettings(browser, "p-identity");

        // The identity sub-dialog's fields are posted under their plain IDs, without the
        // modalAdvancedSettings$ prefix. An unknown user gets the message and saves nothing.
        browser.PostBack("", "", ("tbIdentityUsername", "nosuchuser"), ("tbIdentityPassword", "x"), ("tbIdentityPassword2", "x"), ("btnOkModalIdentity", "OK"));
        Assert.Equal(new[] { "The specified username does not exist." }, browser.Messages);

        browser.PostBack("", "", ("tbIdentityUsername", "admin"), ("tbIdentityPassword", "admin-pass"), ("tbIdentityPassword2", "admin-pass"), ("btnOkModalIdentity", "OK"));
        Assert.Empty(browser.Messages);
        // An accepted account is only offered in the identity list. The configuration changes only
        // when the advanced dialog's OK is posted next.
        Assert.Contains(">Custom Account (admin)</option>", Select(browser, "modalAdvancedSettings$ddlIdentity"));
        browser.PostBack("", "", ("modalAdvancedSettings$btnOk", "OK"));

        var processModel = Pool("p-identity").Element("processModel");
        Assert.Equal("SpecificUser", (string)processModel.Attribute("identityType"));
        Assert.Equal("admin", (string)processModel.Attribute("userName"));
        // The stored password is exactly the text that was typed.
        Assert.Equal("admin-pass", (string)processModel.Attribute("password"));

        // Saving other settings later keeps the account's password.
        OpenAdvancedSettings(browser, "p-identity");
        browser.PostBack("", "", ("modalAdvancedSettings$tbQueueLength", "2000"), ("modalAdvancedSettings$btnOk", "OK"));
        Assert.Equal("admin-pass", (string)Pool("p-identity").Element("processModel").Attribute("password"));
    }

    [Fact]
    public void TextThatIsNoNumberInACpuFieldIsRefusedAndTheSettingsStillSave()
    {
        var browser = Open();
        AddPool(browser, "p-cpu");
        OpenAdvancedSettings(browser, "p-cpu");

        // Naming the CPU limit field as the event target stands in for its change event. The text
        // "ten" is refused there with the range message.
        browser.PostBack(browser.FieldName("modalAdvancedSettings$tbLimitPercent"), "", ("modalAdvancedSettings$tbLimitPercent", "ten"));
        Assert.Equal(new[] { "The value must be a valid integer between 0 and 100." }, browser.Messages);
        browser.PostBack("", "", ("modalAdvancedSettings$btnOk", "OK"));

        // The refused text is not stored, and the save writes a limit of 100000.
        Assert.Equal("100000", (string)Pool("p-cpu").Element("cpu").Attribute("limit"));
    }

    [Fact]
    public void APoolWhoseIntervalsAreNotWholeMinutesSavesItsAdvancedSettings()
    {
        var browser = Open();
        AddPool(browser, "p-minutes");
        var config = _site.AppHost;
        // The test edits the configuration directly and saves it over applicationHost.config in
        // the work directory. This gives the site intervals of 20 min 30 s and 1 min 30 s, which
        // the dialog cannot enter.
        config.Descendants("applicationPools").Elements("add").Single(p => (string)p.Attribute("name") == "p-minutes").Add(
            new XElement("processModel", new XAttribute("idleTimeout", "00:20:30")),
            new XElement("recycling", new XElement("periodicRestart", new XAttribute("time", "00:01:30"))));
        config.Save(Path.Combine(_site.WorkDir, "applicationHost.config"));

        OpenAdvancedSettings(browser, "p-minutes");
        browser.PostBack("", "", ("modalAdvancedSettings$btnOk", "OK"));

        // Saving from the dialog keeps whole minutes only: 00:20:30 becomes 00:20:00 and 00:01:30
        // becomes 00:01:00.
        Assert.Equal("00:20:00", (string)Pool("p-minutes").Element("processModel").Attribute("idleTimeout"));
        Assert.Equal("00:01:00", (string)Pool("p-minutes").Element("recycling").Element("periodicRestart").Attribute("time"));
    }

    [Fact]
    public void ARecyclingIntervalIsStoredAndShownOnReopening()
    {
        var browser = Open();
        AddPool(browser, "p-recycling");

        browser.PostBack("rowClick", "p-recycling");
        // The field is in minutes. A new pool shows 1740, which is 29 hours.
        Assert.Contains("value=\"1740\"", Input(browser, "modalRecyclingPool$tbTimeInterval"));
        browser.PostBack("", "", ("modalRecyclingPool$tbTimeInterval", "120"), ("modalRecyclingPool$btnOk", "OK"));

        // 120 minutes are stored as the time span 02:00:00.
        Assert.Equal("02:00:00", (string)Pool("p-recycling").Element("recycling").Element("periodicRestart").Attribute("time"));
        browser.PostBack("rowClick", "p-recycling");
        Assert.Contains("value=\"120\"", Input(browser, "modalRecyclingPool$tbTimeInterval"));
    }

    [Fact]
    public void StopStartAndRecycleChangeTheStateShown()
    {
        var browser = Open();
        AddPool(browser, "p-state");

        // Each entry is an action, the state the row must then show, and the message its script
        // must show. Recycle leaves the pool Started.
        foreach (var (action, state, message) in new[] { ("stop", "Stopped", "Application pool stopped."), ("start", "Started", "Application pool started."), ("recycle", "Started", "Application pool recycled.") })
        {
            // The row is selected again before each action.
            browser.PostBack("rowClick", "p-state");
            browser.PostBack("action", action);

            Assert.StartsWith("p-state|" + state + "|", Row(browser, "p-state"));
            Assert.Contains("$('#app-message-autohide').html(\"" + message + "\")", browser.Html);
        }
    }

    [Fact]
    public void ARenamedPoolTakesItsNewName()
    {
        var browser = Open();
        AddPool(browser, "p-old");

        browser.PostBack("rowClick", "p-old");
        // The new name travels as the argument of the rename postback.
        browser.PostBack("action-rename", "p-new");

        Assert.StartsWith("p-new|Started|", Row(browser, "p-new"));
        Assert.DoesNotContain("data-name=\"p-old\"", browser.Html);
        Assert.NotNull(Pool("p-new"));
    }

    [Fact]
    public void ARemovedPoolLeavesTheListAndTheConfiguration()
    {
        var browser = Open();
        AddPool(browser, "p-gone");

        browser.PostBack("rowClick", "p-gone");
        browser.PostBack("action", "remove");

        Assert.Contains("$('#app-message-autohide').html(\"Application pool removed.\")", browser.Html);
        Assert.DoesNotContain("data-name=\"p-gone\"", browser.Html);
        Assert.Null(Pool("p-gone"));
    }

    [Theory]
    [InlineData("action", "remove", "Application pool cannot be deleted because it contains \\d+ application\\(s\\)\\.")]
    [InlineData("action-rename", "p-taken", "The application pool 'DefaultAppPool' cannot be renamed because it has \\d+ application\\(s\\) assigned to it\\.")]
    public void APoolWithApplicationsIsNeitherRemovedNorRenamed(string target, string argument, string message)
    {
        var browser = Open();

        browser.PostBack("rowClick", "DefaultAppPool");
        browser.PostBack(target, argument);

        // The single message is HTML-decoded and then matched against the whole pattern, anchored
        // at both ends.
        Assert.Matches("^" + message + "$", WebUtility.HtmlDecode(Assert.Single(browser.Messages)));
        Assert.NotNull(Pool("DefaultAppPool"));
    }

    [Fact]
    public void ThePoolDefaultsAreStoredAndShownOnReopening()
    {
        var browser = Open();

        // The defaults dialog reuses the advanced settings fields (modalAdvancedSettings$…) under
        // its own heading.
        LinkClick(browser, "linkBtnAppPoolDefaults");
        Assert.Contains(">Application Pool Defaults</h4>", browser.Html);
        browser.PostBack("", "", ("modalAdvancedSettings$tbQueueLength", "1500"), ("modalAdvancedSettings$btnOk", "OK"));

        // Single fails unless the configuration holds exactly one applicationPoolDefaults element.
        var defaults = _site.AppHost.Descendants("applicationPoolDefaults").Single();
        Assert.Equal("1500", (string)defaults.Attribute("queueLength"));
        LinkClick(browser, "linkBtnAppPoolDefaults");
        Assert.Contains("value=\"1500\"", Input(browser, "modalAdvancedSettings$tbQueueLength"));
    }

    [Fact]
    public void APoolsApplicationsAreListedAndOneMovesToAnotherPool()
    {
        var browser = Open();
        // p-apps only serves as the pool that /app1 moves to.
        AddPool(browser, "p-apps");
        browser.PostBack("rowClick", "SecondPool");

        LinkClick(browser, "linkBtnViewApps");

        Assert.EndsWith("/AppPoolViewApps.aspx?poolName=SecondPool", browser.Url.PathAndQuery);
        Assert.Contains("The applications have been filtered by <em>SecondPool</em> application pool.", browser.Html);
        // The key cells are the path, the physical folder under the site's root, the site, and the
        // pool with its runtime.
        Assert.Contains($"<td>/app1</td><td>{_site.Www}/default/app1</td><td>Default Web Site</td><td>SecondPool (v2.0)</td>", browser.Html);

        // /app1 moves to p-apps and later back to SecondPool, so the shared configuration ends as
        // it began for the other tests.
        MoveApp1(browser, "p-apps");

        Assert.Equal("p-apps", App1Pool());
        browser.Get("AppPoolViewApps.aspx?poolName=p-apps");
        Assert.Contains("<td>/app1</td>", browser.Html);
        MoveApp1(browser, "SecondPool");
        Assert.Equal("SecondPool", App1Pool());
    }

    /// <summary>Selects /app1 in the list shown and changes its pool with the modal.</summary>
    private void MoveApp1(Browser browser, string pool)
    {
        // An application's row key is "path|physical path".
        browser.PostBack("rowClick", $"/app1|{_site.Www}/default/app1");
        Assert.Contains("Change Application Pool...", browser.Html);
        // The option values end in "|pool". The capture takes the whole value, which is then
        // posted as the choice.
        var option = Regex.Match(Select(browser, "modalChangeAppPool$ddlPools"), "value=\"([^\"]*\\|" + pool + ")\"").Groups[1].Value;
        browser.PostBack("", "", ("modalChangeAppPool$ddlPools", option), ("modalChangeAppPool$btnOK", "OK"));
    }

    /// <summary>
    /// Single throws when Default Web Site or its /app1 is missing, so the result is always that
    /// application's applicationPool attribute.
    /// </summary>
    private string App1Pool() => (string)_site.AppHost.Descendants("site").Single(s => (string)s.Attribute("name") == "Default Web Site")
        .Elements("application").Single(a => (string)a.Attribute("path") == "/app1").Attribute("applicationPool");

    private Browser Open()
    {
        var browser = new Browser(_site).LogIn();
        browser.Get("AppPools.aspx");
        return browser;
    }

    private static void AddPool(Browser browser, string name, params (string, string)[] values)
    {
        // The name and the OK button are appended after the caller's pairs, and ToArray turns the
        // sequence into the params array PostBack takes.
        browser.PostBack("", "", values.Append(("modalAddPool$tbPoolName", name)).Append(("modalAddPool$btnOK", "OK")).ToArray());
    }

    /// <summary>Posts back the LinkButton of the Actions panel whose ID is given.</summary>
    private static void LinkClick(Browser browser, string id)
    {
        // The links render as __doPostBack('…') with the quotes encoded as &#39;. The capture is
        // the control's full unique name ending in $id, or the empty string when no such link is
        // on the page.
        browser.PostBack(Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*\\$" + id + ")&#39;").Groups[1].Value);
    }

    /// <summary>Selects the pool's row and opens its Advanced Settings dialog.</summary>
    private static void OpenAdvancedSettings(Browser browser, string pool)
    {
        browser.PostBack("rowClick", pool);
        LinkClick(browser, "linkBtnAdvancedSettings");
    }

    /// <summary>The cells of a pool's row, joined with '|'.</summary>
    private static string Row(Browser browser, string pool)
    {
        // The data-name must match exactly, and Singleline lets the lazy match cross lines up to
        // the row's first </tr>. No row gives the empty string.
        var row = Regex.Match(browser.Html, "<tr data-name=\"" + Regex.Escape(pool) + "\"[^>]*>(.*?)</tr>", RegexOptions.Singleline).Groups[1].Value;
        // Only cells written as bare <td> on one line are taken, because this pattern has no
        // Singleline option.
        return string.Join("|", Regex.Matches(row, "<td>(.*?)</td>").Select(m => m.Groups[1].Value));
    }

    /// <summary>
    /// The name only has to end with the given text, so a naming-container prefix before it still
    /// matches.
    /// </summary>
    private static string Input(Browser browser, string name) => Regex.Match(browser.Html, "<input[^>]*name=\"[^\"]*" + Regex.Escape(name) + "\"[^>]*>").Value;

    private static string Select(Browser browser, string name) => Regex.Match(browser.Html, "<select[^>]*name=\"[^\"]*" + Regex.Escape(name) + "\".*?</select>", RegexOptions.Singleline).Value;

    /// <summary>
    /// Gives null when no pool of that exact name is stored, which the removal test relies on.
    /// </summary>
    private XElement Pool(string name) => _site.AppHost.Descendants("applicationPools").Elements("add").SingleOrDefault(p => (string)p.Attribute("name") == name);
}
