/*
 * Master page for the management screens. Page_Load allows the request only when the UserID cookie
 * decrypts with SimpleAES to a non-blank value. In that case it initializes the shared ManagedIIS
 * from ManagedIISProvider; otherwise it redirects to Login.aspx. The other members build
 * navigation CSS classes from the URL, the header text from the machine name and the decrypted
 * login, and the HTML-encoded physical path of the site or application chosen in the query string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ASP;
using Microsoft.Web.Administration;
using System.Diagnostics;

public partial class Main : System.Web.UI.MasterPage
{
    public enum ManageItemType
    {
        Server,
        ApplicationPools,
        Sites
    }

    private ManagedIIS _iis;

    /// <summary>
    /// Fetched from ManagedIISProvider the first time it is read and then reused for the life of
    /// this page object.
    /// </summary>
    public ManagedIIS IIS
    {
        get
        {
            if (_iis == null)
                _iis = ManagedIISProvider.GetIIS();
            return _iis;
        }
    }

    public string GetSelectedApplicationPath()
    {
        string physicalPath = string.Empty;
        if (!string.IsNullOrWhiteSpace(Request.QueryString["siteID"]))
        {
            string appName = "";
            string sId = Request.QueryString["siteID"].Trim();
            // siteID must convert to a long, and Convert.ToInt64 throws for text that is not a
            // number. The path starts as the first virtual directory of the site's first
            // application.
            var siteInfo = IIS.GetSiteInfo(Convert.ToInt64(sId));
            physicalPath = siteInfo.Applications[0].VirtualDirectories[0].PhysicalPath;
            if (!string.IsNullOrWhiteSpace(Request.QueryString["app"]))
                appName = Request.QueryString["app"].Trim();

            // A non-blank app parameter replaces that path with the first virtual directory of the
            // named application.
            if (appName.Length > 0)
                physicalPath = siteInfo.Applications[appName].VirtualDirectories[0].PhysicalPath;
        }

        return this.Server.HtmlEncode(physicalPath);
    }

    public string GetItemCssClass(ManageItemType item)
    { 
        string url = Request.Url.AbsoluteUri.ToLower();
        bool btAppPoolsActive = url.Contains("apppools.aspx");
        bool btModulesActive = url.Contains("managemodules.aspx");
        bool btSitesActive = url.Contains("sitesoverview.aspx");
        // The Server item is highlighted only for the server-level modules page; for example,
        // "managemodules.aspx?siteid=2" leaves it inactive and the result is plain
        // "list-group-item".
        if (btModulesActive)
        {
            if (url.Contains("siteid=") || url.Contains("app="))
                btModulesActive = false;
        }
        string cssActive = "";
        switch (item)
        { 
            case ManageItemType.Server:
                cssActive = (btModulesActive) ? " active" : "";
                break;
            case ManageItemType.ApplicationPools:
                cssActive = (btAppPoolsActive) ? " active" : "";
                break;
            case ManageItemType.Sites:
                cssActive = (btSitesActive) ? " active" : "";
                break;
        }
        return "list-group-item" + cssActive;
    }

    public string PageHeader
    {
        get 
        {
            string fmt = "{0}({1})";
            string userLogin = string.Empty;
            // The decrypted login is cached in ViewState the first time it is read; if decryption
            // throws, an empty login is cached and shown.
            if (ViewState["UserLogin"] == null && Request.Cookies["UserID"] != null)
            {
                try
                {
                    userLogin = Request.Cookies["UserID"].Value;
                    userLogin = new SimpleAES().Decrypt(userLogin);
                }
                catch { }
                ViewState["UserLogin"] = userLogin;
            }

            userLogin = ViewState["UserLogin"].ToString();
            // For machine "WEB01" and login "admin", this gives "WEB01(admin)", with both parts
            // HTML-encoded.
            return string.Format(fmt, Server.HtmlEncode(IIS.MachineName),
                Server.HtmlEncode(userLogin));
        }
    }

    /// <summary>
    /// Returns true only when the UserID cookie exists and decrypts to a non-blank value; a missing
    /// cookie or any exception during decryption returns false.
    /// </summary>
    private bool checkCredentials()
    {
        if (Request.Cookies["UserID"] == null)
            return false;

        try
        {
            string userLogin = Request.Cookies["UserID"].Value;
            string userDec = new SimpleAES().Decrypt(userLogin);
            if (string.IsNullOrWhiteSpace(userDec))
                return false;

            return true;
        }
        catch
        {
            return false;
        }
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        Stopwatch watch = new Stopwatch();
        watch.Start();

        bool credentialsGood = checkCredentials();
        watch.Stop();
        if (credentialsGood)
        {
            // Init runs on every authenticated page load, on the instance returned by the provider
            // rather than the cached IIS property.
            ManagedIISProvider.GetIIS().Init();
            return;
        }

        // Reached only when the credentials check fails.
        this.Response.Redirect("Login.aspx");
    }
}
