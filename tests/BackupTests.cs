/*
 * Tests the configuration backups from the logged-in pages. A backup is added by posting its name
 * with a modules action. The list is read from the ddlBackups options of the restore dialog.
 * Restore and delete are chosen in their dialog and confirmed with OK. Background steps run the
 * way the page's startup script would run them: BgActions.ashx is fetched with arguments parsed
 * out of that script. The tests share the site's fixture and configuration, so each backup gets a
 * name of its own.
 */
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class BackupTests
{
    private readonly Site _site;

    public BackupTests(Site site)
    {
        _site = site;
    }

    private string[] ListedBackups(Browser browser)
    {
        // Opening the restore dialog is what fills ddlBackups. The option values are the backup
        // names.
        browser.PostBack(browser.FieldName("linkBtnRestoreBackup"));
        var list = Regex.Match(browser.Html, "<select[^>]*ddlBackups[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
        return Regex.Matches(list, "value=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
    }

    private static string AddBackup(Browser browser, string name)
    {
        return browser.PostBack("modules-action-addbackup", name);
    }

    /// <summary>Runs the background action that the page's startup script asks for.</summary>
    private static string RunBackgroundAction(Browser browser, string function)
    {
        var call = Regex.Match(browser.Html, function + "\\((.*?)\\);");
        // Each argument is a double-quoted string that may hold backslash escapes. The values are
        // used raw, without unescaping or URL-encoding.
        var args = Regex.Matches(call.Groups[1].Value, "\"((?:[^\"\\\\]|\\\\.)*)\"").Select(m => m.Groups[1].Value).ToArray();
        // restartServer passes its first argument as the token s. restoreConfiguration passes its
        // second argument as p and its third as s.
        return function == "restartServer"
            ? browser.Get("BgActions.ashx?a=restartiis&s=" + args[0])
            : browser.Get("BgActions.ashx?a=restoreconfiguration&p=" + args[1] + "&s=" + args[2]);
    }

    [Fact]
    public void AnAddedBackupIsListed()
    {
        var browser = new Browser(_site).LogIn();

        AddBackup(browser, "added1");

        // The message sits inside a script string, so in the HTML the name is wrapped in \\\" on
        // each side.
        Assert.Contains("Backup object \\\\\\\"added1\\\\\\\" added.", browser.Html);
        Assert.Contains("added1", ListedBackups(browser));
    }

    [Fact]
    public void BackupNamesAreChecked()
    {
        var browser = new Browser(_site).LogIn();

        AddBackup(browser, "a/b");
        Assert.Equal(new[] { "Invalid backup name.<br/>Parameter name: backupName" }, browser.Messages);
        Assert.DoesNotContain("a/b", ListedBackups(browser));

        AddBackup(browser, "twice");
        AddBackup(browser, "twice");
        // Adding the same name a second time is refused, and the quotes arrive as \&quot;.
        Assert.Equal(new[] { "Add Backup Error: Backup \\&quot;twice\\&quot; already exists." }, browser.Messages);
    }

    [Fact]
    public void RestoringABackupUndoesAChange()
    {
        var browser = new Browser(_site).LogIn();
        string config = Path.Combine(_site.WorkDir, "applicationHost.config");
        AddBackup(browser, "before-change");
        string before = File.ReadAllText(config);
        // The configuration changes after the backup, so only a real restore brings the old text
        // back.
        File.WriteAllText(config, before.Replace("Second Site", "Changed Site"));

        // Called here to open the restore dialog, whose OK is clicked next.
        ListedBackups(browser);
        browser.Click("OK", ("ddlBackups", "before-change"));
        Assert.Contains("Restored configuration from backup [before-change]", browser.Html);
        // The dialog only announces the restore. The background action carries it out and answers
        // "OK".
        Assert.Equal("OK", RunBackgroundAction(browser, "restoreConfiguration"));

        Assert.Equal(before, File.ReadAllText(config));
        Assert.Contains("Second Site", browser.Get("ManageModules.aspx"));
    }

    [Fact]
    public void ADeletedBackupLeavesTheList()
    {
        var browser = new Browser(_site).LogIn();
        AddBackup(browser, "to-delete");

        browser.PostBack(browser.FieldName("linkbtnDeleteBackup"));
        browser.Click("OK", ("ddlBackups", "to-delete"));

        Assert.Contains("Backup object [to-delete] deleted.", browser.Html);
        Assert.DoesNotContain("to-delete", ListedBackups(browser));
    }

    [Fact]
    public void RestartingIISAnswersOKOnlyWithTheSessionsToken()
    {
        var browser = new Browser(_site).LogIn();

        browser.PostBack("modules-action", "restart-server");

        Assert.Equal("OK", RunBackgroundAction(browser, "restartServer"));
        // A new Browser that has not logged in, sending a made-up token, is answered
        // "unauthorized".
        Assert.Equal("unauthorized", new Browser(_site).Get("BgActions.ashx?a=restartiis&s=00"));
    }
}
