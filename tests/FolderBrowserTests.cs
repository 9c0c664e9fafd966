/*
 * Each test instance gets a fresh folder, browse- plus eight hex digits, under the work directory,
 * so its files are seen by no other test. Open reaches a browser through the clicks a user would
 * make. GoTo and Select then walk the tree by reading each node's __doPostBack arguments out of
 * the HTML and posting them back. The checks read the modal scripts, the hidden caller-type
 * fields, the messages and the file entries. The icon handler is fetched directly over HTTP, and
 * the permissions dialog is opened from the actions panels.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The folder and file browsers, the file icons and the folder permissions dialog (jobs 52 and
/// 54), opened from the real forms: the Compression module's cache directory, the Error Pages
/// module's add-error dialog, and the actions panels of a site's applications and virtual directories.
/// </summary>
[Collection("site")]
public class FolderBrowserTests
{
    private readonly Site _site;
    /// <summary>
    /// xUnit builds a new instance for every test, so every test gets a folder of its own.
    /// </summary>
    private readonly string _folder;

    public FolderBrowserTests(Site site)
    {
        _site = site;
        // The "N" format gives 32 hex digits without dashes, and [..8] keeps the first eight.
        _folder = Directory.CreateDirectory(Path.Combine(site.WorkDir, "browse-" + Guid.NewGuid().ToString("N")[..8])).FullName;
    }

    /// <summary>
    /// Logs in and opens a browser from its real form: the folder browser from the Compression
    /// module's "..." (server scope), the file browser from Error Pages' Add... → Browse...
    /// </summary>
    private Browser Open(string control)
    {
        var browser = new Browser(_site).LogIn();
        if (control == "DirectoryBrowser")
        {
            browser.Get("ManageModules.aspx?module=compression");
            browser.PostBack(browser.FieldName("$linkBtnCacheDirectory"));
        }
        else
        {
            browser.Get("ManageModules.aspx?module=errorpages");
            browser.PostBack(browser.FieldName("$linkBtnAdd"));
            // The file browser takes two steps: the add-error dialog first, then its file link.
            browser.PostBack(browser.FieldName("$linkBtnFile"));
        }
        return browser;
    }

    /// <summary>Clicks the folders of the path in the tree, one after another.</summary>
    private static void GoTo(Browser browser, string path)
    {
        // The path is split on '/', the first part is always replaced by the root "/", and empty
        // parts are dropped. For example "/w/browse-1/inner" gives "/", "w", "browse-1", "inner".
        foreach (string name in path.Split('/').Select((n, i) => i == 0 ? "/" : n).Where(n => n.Length > 0))
            Select(browser, name);
    }

    /// <summary>Clicks a folder of the tree (it selects and expands it).</summary>
    private static void Select(Browser browser, string name)
    {
        // The link text must equal the name exactly. Group 1 is the control's unique name ending
        // in $DirectoryChoose, and group 2 is the node's value of digits and underscores.
        var node = Regex.Match(browser.Html, "([^;]*\\$DirectoryChoose)&#39;,&#39;sel\\|([0-9_]+)&#39;\\)\">" + Regex.Escape(name) + "</a>");
        Assert.True(node.Success, $"{name} is not in the tree");
        // The assert above makes a missing node fail with its name instead of posting an empty
        // target.
        browser.PostBack(node.Groups[1].Value, "sel|" + node.Groups[2].Value);
    }

    [Fact]
    public void TheCompressionCacheDirectoryOpensTheFolderBrowserWhichHandsTheChosenFolderBack()
    {
        Directory.CreateDirectory(Path.Combine(_folder, "inner", "leaf"));
        var browser = Open("DirectoryBrowser");
        Assert.Contains("$('#modal-directory-browser').modal('show')", browser.Html);
        Assert.Contains("alt=\"Expand /\"", browser.Html);
        // OK with no folder chosen is refused with a message.
        browser.PostBack("", "", ("DirectoryBrowser$btnOK", "OK"));
        Assert.Equal(new[] { "Select a folder to use" }, browser.Messages);

        // Expanding inner brings its child leaf into the tree.
        GoTo(browser, _folder + "/inner");
        Assert.Contains("alt=\"Expand leaf\"", browser.Html);
        // The chosen folder is the test folder itself, which is already in the tree.
        Select(browser, Path.GetFileName(_folder));
        browser.PostBack("", "", ("DirectoryBrowser$btnOK", "OK"));

        // The hidden caller type sends the result back to the form that opened the browser, here
        // Compression, whose script maps to tbCacheDirectory.
        Assert.Matches("id=\"hfDirectoryBrowserCallerType\" name=\"[^\"]*\\$DirectoryBrowser\\$hfDirectoryBrowserCallerType\" value=\"Compression\"", browser.Html);
        Assert.Contains($"setDirectoryBrowserControlValue(\"{_folder}\"); $('#modal-directory-browser').modal('hide');", browser.Html);
        Assert.Contains("Compression: 'tbCacheDirectory'", browser.Html);
        Assert.Contains("id=\"tbCacheDirectory\"", browser.Html);
    }

    [Fact]
    public void TheErrorPagesAddDialogOpensTheFileBrowserWhichListsFilesWithIconsAndHandsTheChosenFileBack()
    {
        File.WriteAllText(Path.Combine(_folder, "page.html"), "<p>page</p>");
        File.WriteAllText(Path.Combine(_folder, "notes.txt"), "notes");
        var browser = Open("FileBrowser");
        Assert.Contains("$('#modal-file-browser').modal('show')", browser.Html);

        GoTo(browser, _folder);
        // The entry gives the full path, the display name and the size: "notes" is 5 bytes, shown
        // as "5 B". The icon is requested by extension.
        Assert.Contains($"data-file=\"{_folder}/notes.txt\" data-display=\"notes.txt\" data-filelength=\"5 B\">\n<img src='GetFileIcon.ashx?extension=.txt' />", browser.Html);
        Assert.Contains($"data-file=\"{_folder}/page.html\"", browser.Html);
        // The chosen file is posted in the hidden field that the client script fills.
        browser.PostBack("", "", ("FileBrowser$btnOK", "OK"), ("hfFileManagerSelectedFile", _folder + "/notes.txt"));

        Assert.Matches("id=\"hfFileBrowserCallerType\" name=\"[^\"]*\\$FileBrowser\\$hfFileBrowserCallerType\" value=\"ErrorPagesAddCustomError\"", browser.Html);
        Assert.Contains($"setFileBrowserControlValue(\"{_folder}/notes.txt\"); $('#modal-file-browser').modal('hide');", browser.Html);
        Assert.Contains("ErrorPagesAddCustomError: 'tbCustomErrorFilePath'", browser.Html);
        Assert.Contains("id=\"tbCustomErrorFilePath\"", browser.Html);
    }

    [Theory]
    [InlineData("DirectoryBrowser")]
    [InlineData("FileBrowser")]
    public void AFolderThatNoLongerExistsGivesTheCodesMessage(string control)
    {
        Directory.CreateDirectory(Path.Combine(_folder, "gone"));
        var browser = Open(control);
        GoTo(browser, _folder);
        // The folder is deleted after the tree has rendered it, so the click reaches a path that
        // no longer exists.
        Directory.Delete(Path.Combine(_folder, "gone"));

        Select(browser, "gone");

        // This is the text of .NET's DirectoryNotFoundException, and the message also names the
        // missing path.
        Assert.Contains("Could not find a part of the path", Assert.Single(browser.Messages));
        Assert.Contains($"{_folder}/gone", browser.Messages[0]);
    }

    [Theory]
    [InlineData(".txt")]
    [InlineData("")]
    public async Task GetFileIconAnswersAPng(string extension)
    {
        using var client = new HttpClient { Timeout = TimeSpan.FromMinutes(3) };
        // An empty extension must also get an image.
        var response = await client.GetAsync(_site.BaseUrl + "GetFileIcon.ashx?extension=" + extension);
        byte[] png = await response.Content.ReadAsByteArrayAsync();

        Assert.Equal("image/png", response.Content.Headers.ContentType.MediaType);
        // A PNG file starts with the byte 0x89 followed by "PNG".
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
    }

    [Theory]
    [InlineData("SiteViewApps.aspx?siteID=1", "/app1|")]
    [InlineData("SiteViewVirtualDirs.aspx?siteID=1", "/vdir1|")]
    public void ThePermissionsDialogOfTheActionsPanelListsUsersAndGroupsAndShowsTheErrorOfTheFolderAcl(string page, string row)
    {
        var browser = new Browser(_site).LogIn();
        browser.Get(page);
        // The row key is "path|physical folder", and the folder part is the one the dialog must
        // name.
        string name = Regex.Match(browser.Html, "data-name=\"(" + Regex.Escape(row) + "[^\"]*)\"").Groups[1].Value;
        browser.PostBack("rowClick", name);
        browser.PostBack("ctl00$cphActions$Actions$linkBtnEditPermissions");

        Assert.Contains("$('#modal-directory-permissions').modal('show')", browser.Html);
        Assert.Contains("<strong>Folder:</strong> " + name.Split('|')[1], browser.Html);
        // Reading the folder's ACL fails with this message, but the dialog still lists the
        // accounts.
        Assert.Equal(new[] { "Operation is not supported on this platform." }, browser.Messages);
        Assert.Contains("btn-block'>admin</a>", browser.Html);
        Assert.Contains("btn-block'>guest</a>", browser.Html);

        // Showing all accounts adds the groups to the list of users.
        browser.PostBack("ctl00$cphActions$Actions$DirectoryPermissions$cbShowAllAccounts", "", ("cbShowAllAccounts", "on"));
        Assert.Contains("btn-block'>Administrators</a>", browser.Html);
        Assert.Contains("btn-block'>Users</a>", browser.Html);

        // An account is chosen through the update panel, with "DirPermAccountName:" and the
        // account's name as the argument.
        browser.PostBack("ctl00_cphActions_Actions_DirectoryPermissions_updpnl_folder_permissions", "DirPermAccountName:Users");
        Assert.Contains("btn-block btn-primary'>Users</a>", browser.Html);
        Assert.Contains("Permissions for Users", browser.Html);
        browser.PostBack("", "", ("btnApplyPermissions", "Apply"), ("cbAllow5", "on"));
        Assert.Equal(new[] { "Operation is not supported on this platform." }, browser.Messages);

        browser.PostBack("ctl00_cphActions_Actions_DirectoryPermissions_updpnl_folder_permissions", "remove-permissions");
        // Removal is refused when the account has no entries on the folder.
        Assert.Equal(new[] { "Cannot remove permissions as there aren't any permissions for account [Users]" }, browser.Messages);
    }

    [Fact]
    public void AnAccountWhoseNameHasAnApostropheAndBracesIsListedAndChosenInThePermissionsDialog()
    {
        string accounts = Path.Combine(_site.WorkDir, "accounts.txt");
        string before = File.ReadAllText(accounts);
        // A line is added to the accounts file with a name holding an apostrophe and braces. The
        // finally block puts back the earlier text, so later tests see the original accounts.
        File.AppendAllText(accounts, "o'neil{x}:pw:Users\n");
        try
        {
            var browser = new Browser(_site).LogIn();
            browser.Get("SiteViewApps.aspx?siteID=1");
            string name = Regex.Match(browser.Html, "data-name=\"(/app1\\|[^\"]*)\"").Groups[1].Value;
            browser.PostBack("rowClick", name);
            browser.PostBack("ctl00$cphActions$Actions$linkBtnEditPermissions");

            // The onclick attribute is in single quotes, so the apostrophe is encoded as &#39;
            // both in it and in the link text.
            string onclick = Regex.Match(browser.Html, "<a href='#' onclick='([^']*)'[^>]*>o&#39;neil\\{x}</a>").Groups[1].Value;
            string argument = Regex.Match(WebUtility.HtmlDecode(onclick), "\"(DirPermAccountName:[^\"]*)\"\\); return false;").Groups[1].Value;
            // After HTML-decoding, the argument may still hold script escapes. Regex.Unescape
            // removes them, and the exact account name must come back.
            Assert.Equal("DirPermAccountName:o'neil{x}", Regex.Unescape(argument));
            browser.PostBack("ctl00_cphActions_Actions_DirectoryPermissions_updpnl_folder_permissions", Regex.Unescape(argument));
            // The chosen account's button is marked with btn-primary.
            Assert.Contains("btn-block btn-primary'>o&#39;neil{x}</a>", browser.Html);
        }
        finally
        {
            File.WriteAllText(accounts, before);
        }
    }
}
