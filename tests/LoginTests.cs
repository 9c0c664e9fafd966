/*
 * Checks the login flow. Good credentials land on ManageModules.aspx listing both sites, each
 * refused login stays on Login.aspx with exactly one message, a page requested without logging in
 * ends on Login.aspx, and the panel opens a site's own overview.
 */
using Xunit;

[Collection("site")]
public class LoginTests
{
    private readonly Site _site;

    public LoginTests(Site site)
    {
        _site = site;
    }

    [Fact]
    public void GoodLoginLandsOnTheServerOverview()
    {
        var browser = new Browser(_site).LogIn();

        Assert.EndsWith("/ManageModules.aspx", browser.Url.AbsolutePath);
        Assert.Contains("ManageModules.aspx?module=defaultdocument", browser.Html);
        Assert.Contains("Default Web Site", browser.Html);
        Assert.Contains("Second Site", browser.Html);
    }

    /// <summary>
    /// A user with valid credentials but no enabled group is refused with its own message, like a
    /// wrong password.
    /// </summary>
    [Theory]
    [InlineData("", "admin-pass", "Enter your username")]
    [InlineData("admin", "", "Enter your password")]
    [InlineData("admin", "wrong", "Invalid username/password")]
    [InlineData("guest", "guest-pass", "User does not belong to any of enabled groups defined in configuration file")]
    public void EachLoginCheckShowsItsMessage(string user, string password, string message)
    {
        var browser = new Browser(_site).LogIn(user, password);

        Assert.EndsWith("/Login.aspx", browser.Url.AbsolutePath);
        Assert.Equal(new[] { message }, browser.Messages);
    }

    [Fact]
    public void PagesBehindTheMasterSendToLoginWithoutTheCookie()
    {
        var browser = new Browser(_site);

        // No LogIn call comes before this request, and the test expects it to end on Login.aspx.
        browser.Get("ManageModules.aspx");

        Assert.EndsWith("/Login.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public void ASiteOfThePanelOpensTheOverviewInItsScope()
    {
        var browser = new Browser(_site).LogIn();
        Assert.Contains("href=\"AppPools.aspx\"", browser.Html);
        Assert.Contains("href=\"SitesOverview.aspx\"", browser.Html);

        // siteID=2 alone, with no module, opens the Manage Site overview, whose module links keep
        // that site's scope.
        browser.Get("ManageModules.aspx?siteID=2");

        Assert.Contains("<li class='active'>Manage Site</li>", browser.Html);
        Assert.Contains("ManageModules.aspx?siteID=2'>Second Site</a>", browser.Html);
        Assert.Contains("ManageModules.aspx?module=defaultdocument&siteID=2", browser.Html);
    }
}
