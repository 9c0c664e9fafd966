/*
 * Builds the sidebar list of IIS sites as HTML, with sites sorted by name. Each site links to the
 * modules page with its siteID. A site with two or more applications becomes a dropdown instead,
 * holding a "Manage Website" item and one item per non-root application. The icon shows which
 * binding protocols the site has. The active entry is found by comparing the siteID and app query
 * values with each site and application.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Profile;
using ASP;
using Microsoft.Web.Administration;

public partial class web_parts_SitesPanel : WebPartUserControl
{
    protected DefaultProfile Profile => (DefaultProfile)Context.Profile;
    protected global_asax ApplicationInstance
    {
        get { return (global_asax) Context.ApplicationInstance; }
    }

    ///// Properties /////
    private string modulesPath = "ManageModules.aspx";

    ///// Public methods /////
    public string ClassActive(Site site)
    {
        // A leading space is returned because the result is appended inside an existing class
        // value. For example, siteID=3 on the site with Id 3 gives "list-group-item active".
        var qSiteID             = Request.QueryString["siteID"];

        var doesQStringValuesExist = (!string.IsNullOrWhiteSpace(qSiteID));

        var result = doesQStringValuesExist ? qSiteID == site.Id.ToString() : false;

        if (!result)
            return "";
        return " active";
    }
    /// <summary>
    /// Unlike the single-argument overload, this returns a whole class attribute for an li tag.
    /// Both query values must match: siteID=3&amp;app=/blog marks the application with path "/blog"
    /// on site 3.
    /// </summary>
    public string ClassActive(Site site, Application app)
    {
        var qSiteID             = Request.QueryString["siteID"];
        var qApp                = Request.QueryString["app"];

        bool doSiteQStringValuesExist = (!string.IsNullOrWhiteSpace(qSiteID));
        bool doAppQStringValuesExist = (!string.IsNullOrWhiteSpace(qApp));

        var isSiteOkay = doSiteQStringValuesExist ? qSiteID == site.Id.ToString() : false;
        var isAppOkay = doAppQStringValuesExist ? qApp == app.Path : false;
        if (isSiteOkay == false || isAppOkay == false)
            return "";
        return " class='active'";
    }

    ///// Private methods /////
    private string createDropDownMenu(Site site)
    {
        var mnu = new StringBuilder();
        mnu.AppendLine("<ul class='dropdown-menu' role='menu'>\n");
        mnu.AppendLine(string.Format("<li role='presentation'><a role='menuitem' tabindex='-1' href='{0}'>{1}</a></li>", $"{this.modulesPath}?siteID={site.Id}", "Manage Website"));
        mnu.AppendLine("<li role='presentation' class='divider'></li>\n");
        mnu.AppendLine("<li role='presentation' class='dropdown-header'>Manage Applications in Website</li>");
        foreach (var app in site.Applications)
        {
            // The root application is skipped because the "Manage Website" item already covers it.
            if (app.Path != "/")
            {
                // Leading and trailing slashes are trimmed only for display, so "/blog/" shows as
                // "blog". The link carries the URL-encoded full path, and QueryString decodes it
                // back so ClassActive can compare it with app.Path.
                string menuAppName = Server.HtmlEncode(app.Path.Trim("/".ToCharArray()));
                string menuPath = modulesPath + "?siteID=" + site.Id.ToString() + "&app=" + Server.UrlEncode(app.Path);
                mnu.AppendLine(string.Format("<li role='presentation'{2}><a role='menuitem' tabindex='-1' href='{1}'>{0}</a></li>\n", menuAppName, menuPath, ClassActive(site, app)));
            }
        }
        mnu.AppendLine("</ul>\n");
        return mnu.ToString();
    }

    ///// Page load event /////
    protected void Page_Load(object sender, EventArgs e)
    {
        var sites = from s in IIS.Sites orderby s.Name select s;
        var html = new StringBuilder();
        foreach (var site in sites)
        {
            // Protocols are matched case-insensitively by substring, so "https" counts as http and
            // any protocol containing "ftp" counts as ftp.
            var hasHttp = site.Bindings.Where(a => a.Protocol.ToLower().Contains("http")).Count() > 0;
            var hasFtp = site.Bindings.Where(a => a.Protocol.ToLower().Contains("ftp")).Count() > 0;
            string listHtml;
            // Fewer than two applications means at most the root application, so a plain link is
            // enough.
            if (site.Applications.Count < 2)
            {
                // handy reference - http://w3schools.invisionzone.com/index.php?showtopic=2998
                var listHtmlHttp    = "<a href='{1}' class='list-group-item{2}'><span class='glyphicon glyphicon-globe'></span> {0}</a>\n";
                var listHtmlFtp     = "<a href='{1}' class='list-group-item{2}'><span class='glyphicon glyphicon-folder-open'></span> {0}</a>\n";
                var listHtmlHttpAndFtp = "<a href='{1}' class='list-group-item{2}'><span class='glyphicon glyphicon-question-sign'></span> {0}</a>\n";

                // With both protocols the icon is a question sign, and with ftp only it is a
                // folder. Anything else, including a site with neither protocol, gets the globe.
                if (hasHttp && hasFtp == true)
                    html.AppendFormat(listHtmlHttpAndFtp,  Server.HtmlEncode(site.Name), $"{this.modulesPath}?siteID={site.Id}", ClassActive(site));
                else if (hasFtp == true)
                    html.AppendFormat(listHtmlFtp,    Server.HtmlEncode(site.Name), $"{this.modulesPath}?siteID={site.Id}", ClassActive(site));
                else
                    html.AppendFormat(listHtmlHttp, Server.HtmlEncode(site.Name), $"{this.modulesPath}?siteID={site.Id}", ClassActive(site));
            }
            else // sites with more than one application need to be presented differently
            {
                var listHtmlHttp    = "<div class='dropdown'><a href='#' class='list-group-item dropdown-toggle{2}' data-toggle='dropdown' role='button'><span class='glyphicon glyphicon-globe'></span> <span class='pull-right'>&#x25BE;</span> {0}</a>{1}</div>\n";   // http://www.fileformat.info/info/unicode/char/25BE/index.htm
                var listHtmlFtp     = "<div class='dropdown'><a href='#' class='list-group-item dropdown-toggle{2}' data-toggle='dropdown' role='button'><span class='glyphicon glyphicon-folder-open'></span> <span class='pull-right'>&#x25BE;</span> {0}</a>{1}</div>\n";  // http://www.fileformat.info/info/unicode/char/25BE/index.htm
                var listHtmlHttpAndFtp = "<div class='dropdown'><a href='#' class='list-group-item dropdown-toggle{2}' data-toggle='dropdown' role='button'><span class='glyphicon glyphicon-question-sign'></span> <span class='pull-right'>&#x25BE;</span> {0}</a>{1}</div>\n";  // http://www.fileformat.info/info/unicode/char/25BE/index.htm

                // In the dropdown form {1} takes the menu HTML and the toggle's href is '#'. The
                // site itself is reached only through the menu's "Manage Website" item.
                if (hasHttp && hasFtp == true)
                    html.AppendFormat(listHtmlHttpAndFtp, Server.HtmlEncode(site.Name), createDropDownMenu(site), ClassActive(site));
                else if (hasFtp == true)
                    html.AppendFormat(listHtmlFtp, Server.HtmlEncode(site.Name), createDropDownMenu(site), ClassActive(site));
                else
                    html.AppendFormat(listHtmlHttp, Server.HtmlEncode(site.Name), createDropDownMenu(site), ClassActive(site));

            }
        }
        // The Literal receives the finished markup. Site names are HTML-encoded above because the
        // markup is emitted as is.
        litSites.Text = html.ToString();
    }
}
