/*
 * Base page for SiteViewVirtualDirs.aspx. On the first, non-postback load, it reads siteID from
 * the query string and sends the browser to Default.aspx when the value is blank or not a valid
 * long. Otherwise, it writes the HTML-encoded site name into litInfo.
 */
using Microsoft.Web.Administration;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class SiteViewVirtualDirs : WebPartsHolderPage, System.Web.SessionState.IRequiresSessionState
{    
    protected global::System.Web.UI.WebControls.Literal litInfo;

    protected global::web_parts_SiteViewVirtualDirs_Details Details;

    protected global::web_parts_SiteViewVirtualDirs_Actions Actions;

    new protected System.Web.Profile.DefaultProfile Profile {
        get {
            return (System.Web.Profile.DefaultProfile) Context.Profile;
        }
    }
    
    new protected ASP.global_asax ApplicationInstance {
        get {
            return (ASP.global_asax) Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack) {
            if (string.IsNullOrWhiteSpace(Request.QueryString["siteID"])) {
                Response.Redirect("Default.aspx");
                return;
            }
            
            long siteID = -1;
            // Example: siteID=42 parses and continues. siteID=abc, or 99999999999999999999, which
            // overflows long, leaves valid false and leads to a redirect.
            bool valid = long.TryParse(Request.QueryString["siteID"], out siteID);
            
            if (!valid) {
                Response.Redirect("Default.aspx");
                return;
            }
            
            Site siteInfo = IIS.GetSiteInfo(siteID);
            // Server.HtmlEncode keeps characters such as < in the site name from being read as
            // markup inside the literal.
            litInfo.Text = "Showing Virtual Directories for site <em>" + Server.HtmlEncode(siteInfo.Name) + "</em>";
        }
    }
}
