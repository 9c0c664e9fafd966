/*
 * Page class for the sites overview page, holding the Actions user control field and typed Profile
 * and ApplicationInstance accessors. Its Page_Load is empty, so this class adds no load-time work
 * of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class SitesOverview : WebPartsHolderPage, System.Web.SessionState.IRequiresSessionState
{   
    protected global::web_parts_SitesOverview_Actions Actions;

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
    }
}
