using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The folder and file browsers, the file icons and the folder permissions dialog (jobs 52 and
/// 54). The forms that open them belong to other screens, so a small page made for these tests
/// hosts the three controls as those forms do: a path field, and buttons that tell each dialog its
/// caller (or its folder) and show it.
/// </summary>
[Collection("site")]
public class FolderBrowserTests : IClassFixture<FolderBrowserTests.HostPage>
{
    public class HostPage : IDisposable
    {
        public const string Name = "FolderBrowserTestHost.aspx";
        private readonly string _path = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../web", Name));

        public HostPage()
        {
            File.WriteAllText(_path, """
                <%@ Page Language="C#" MasterPageFile="~/Main.master" Inherits="WebPartsHolderPage" %>
                <%@ Register Src="~/web-parts/DirectoryBrowser.ascx" TagPrefix="uc" TagName="DirectoryBrowser" %>
                <%@ Register Src="~/web-parts/FileBrowser.ascx" TagPrefix="uc" TagName="FileBrowser" %>
                <%@ Register Src="~/web-parts/DirectoryPermissions.ascx" TagPrefix="uc" TagName="DirectoryPermissions" %>
                <script runat="server">
                	void Show(string modal) { ScriptManager.RegisterStartupScript(this, GetType(), modal, "$('#" + modal + "').modal('show');", true); }
                	void Folder_Click(object s, EventArgs e) { DirectoryBrowser.CallerType = "tbPath"; Show("modal-directory-browser"); }
                	void File_Click(object s, EventArgs e) { FileBrowser.CallerType = "tbPath"; FileBrowser.SetControlValues(); Show("modal-file-browser"); }
                	void Permissions_Click(object s, EventArgs e) { DirectoryPermissions.FolderPath = tbPath.Text; Show("modal-directory-permissions"); }
                </script>
                <asp:Content ContentPlaceHolderID="cphMain" runat="server">
                	<asp:TextBox ID="tbPath" runat="server" ClientIDMode="Static" />
                	<asp:Button runat="server" Text="Folder" OnClick="Folder_Click" />
                	<asp:Button runat="server" Text="File" OnClick="File_Click" />
                	<asp:Button runat="server" Text="Permissions" OnClick="Permissions_Click" />
                	<uc:DirectoryBrowser ID="DirectoryBrowser" runat="server" />
                	<uc:FileBrowser ID="FileBrowser" runat="server" />
                	<uc:DirectoryPermissions ID="DirectoryPermissions" runat="server" />
                </asp:Content>
                """);
        }

        public void Dispose() => File.Delete(_path);
    }

    private readonly Site _site;
    private readonly string _folder;

    public FolderBrowserTests(Site site)
    {
        _site = site;
        _folder = Directory.CreateDirectory(Path.Combine(site.WorkDir, "browse-" + Guid.NewGuid().ToString("N")[..8])).FullName;
    }

    /// <summary>Logs in, opens the host page and clicks the button that opens a dialog.</summary>
    private Browser Open(string button, params (string, string)[] values)
    {
        var browser = new Browser(_site).LogIn();
        browser.Get(HostPage.Name);
        browser.Click(button, values);
        return browser;
    }

    /// <summary>Clicks the folders of the path in the tree of the given control, one after another.</summary>
    private static void GoTo(Browser browser, string control, string path)
    {
        foreach (string name in path.Split('/').Select((n, i) => i == 0 ? "/" : n).Where(n => n.Length > 0))
            Select(browser, control, name);
    }

    /// <summary>Clicks a folder of the tree (it selects and expands it).</summary>
    private static void Select(Browser browser, string control, string name)
    {
        var node = Regex.Match(browser.Html, Regex.Escape($"$cphMain${control}$DirectoryChoose&#39;,&#39;sel|") + "([0-9_]+)&#39;\\)\">" + Regex.Escape(name) + "</a>");
        Assert.True(node.Success, $"{name} is not in the tree of {control}");
        browser.PostBack($"ctl00$cphMain${control}$DirectoryChoose", "sel|" + node.Groups[1].Value);
    }

    [Fact]
    public void TheFolderBrowserGoesIntoAFolderAndBackAndHandsTheChosenFolderToTheField()
    {
        Directory.CreateDirectory(Path.Combine(_folder, "inner", "leaf"));
        var browser = Open("Folder");
        Assert.Contains("$('#modal-directory-browser').modal('show')", browser.Html);
        Assert.Contains("alt=\"Expand /\"", browser.Html);
        browser.PostBack("", "", ("DirectoryBrowser$btnOK", "OK"));
        Assert.Equal(new[] { "Select a folder to use" }, browser.Messages);

        GoTo(browser, "DirectoryBrowser", _folder + "/inner");
        Assert.Contains("alt=\"Expand leaf\"", browser.Html);
        Select(browser, "DirectoryBrowser", Path.GetFileName(_folder));
        browser.PostBack("", "", ("DirectoryBrowser$btnOK", "OK"));

        Assert.Contains("id=\"hfDirectoryBrowserCallerType\" name=\"ctl00$cphMain$DirectoryBrowser$hfDirectoryBrowserCallerType\" value=\"tbPath\"", browser.Html);
        Assert.Contains($"setDirectoryBrowserControlValue(\"{_folder}\"); $('#modal-directory-browser').modal('hide');", browser.Html);
    }

    [Fact]
    public void TheFileBrowserListsAFoldersFilesWithIconsAndHandsTheChosenFileToTheField()
    {
        File.WriteAllText(Path.Combine(_folder, "page.html"), "<p>page</p>");
        File.WriteAllText(Path.Combine(_folder, "notes.txt"), "notes");
        var browser = Open("File");
        Assert.Contains("$('#modal-file-browser').modal('show')", browser.Html);

        GoTo(browser, "FileBrowser", _folder);
        Assert.Contains($"data-file=\"{_folder}/notes.txt\" data-display=\"notes.txt\" data-filelength=\"5 B\">\n<img src='GetFileIcon.ashx?extension=.txt' />", browser.Html);
        Assert.Contains($"data-file=\"{_folder}/page.html\"", browser.Html);
        browser.PostBack("", "", ("FileBrowser$btnOK", "OK"), ("hfFileManagerSelectedFile", _folder + "/notes.txt"));

        Assert.Contains("id=\"hfFileBrowserCallerType\" name=\"ctl00$cphMain$FileBrowser$hfFileBrowserCallerType\" value=\"tbPath\"", browser.Html);
        Assert.Contains($"setFileBrowserControlValue(\"{_folder}/notes.txt\"); $('#modal-file-browser').modal('hide');", browser.Html);
    }

    [Theory]
    [InlineData("DirectoryBrowser")]
    [InlineData("FileBrowser")]
    public void AFolderThatNoLongerExistsGivesTheCodesMessage(string control)
    {
        Directory.CreateDirectory(Path.Combine(_folder, "gone"));
        var browser = Open(control == "DirectoryBrowser" ? "Folder" : "File");
        GoTo(browser, control, _folder);
        Directory.Delete(Path.Combine(_folder, "gone"));

        Select(browser, control, "gone");

        Assert.Contains("Could not find a part of the path", Assert.Single(browser.Messages));
        Assert.Contains($"{_folder}/gone", browser.Messages[0]);
    }

    [Theory]
    [InlineData(".txt")]
    [InlineData("")]
    public async Task GetFileIconAnswersAPng(string extension)
    {
        using var client = new HttpClient { Timeout = TimeSpan.FromMinutes(3) };
        var response = await client.GetAsync(_site.BaseUrl + "GetFileIcon.ashx?extension=" + extension);
        byte[] png = await response.Content.ReadAsByteArrayAsync();

        Assert.Equal("image/png", response.Content.Headers.ContentType.MediaType);
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
    }

    [Fact]
    public void ThePermissionsDialogListsUsersAndGroupsAndShowsTheErrorOfTheFolderAcl()
    {
        var browser = Open("Permissions", ("tbPath", _folder));
        Assert.Contains("$('#modal-directory-permissions').modal('show')", browser.Html);
        Assert.Contains("<strong>Folder:</strong> " + _folder, browser.Html);
        Assert.Equal(new[] { "Operation is not supported on this platform." }, browser.Messages);
        Assert.Contains("btn-block'>admin</a>", browser.Html);
        Assert.Contains("btn-block'>guest</a>", browser.Html);

        browser.PostBack("ctl00$cphMain$DirectoryPermissions$cbShowAllAccounts", "", ("cbShowAllAccounts", "on"));
        Assert.Contains("btn-block'>Administrators</a>", browser.Html);
        Assert.Contains("btn-block'>Users</a>", browser.Html);

        browser.PostBack("ctl00_cphMain_DirectoryPermissions_updpnl_folder_permissions", "DirPermAccountName:Users");
        Assert.Contains("btn-block btn-primary'>Users</a>", browser.Html);
        Assert.Contains("Permissions for Users", browser.Html);
        browser.PostBack("", "", ("btnApplyPermissions", "Apply"), ("cbAllow5", "on"));
        Assert.Equal(new[] { "Operation is not supported on this platform." }, browser.Messages);

        browser.PostBack("ctl00_cphMain_DirectoryPermissions_updpnl_folder_permissions", "remove-permissions");
        Assert.Equal(new[] { "Cannot remove permissions as there aren't any permissions for account [Users]" }, browser.Messages);
    }
}
