/*
 * Page class for the application pools view. It exposes the Details and Actions user controls and
 * typed Profile and ApplicationInstance accessors, and it makes Init emit the postback script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class _AppPools : WebPartsHolderPage, System.Web.SessionState.IRequiresSessionState
{
    protected global::web_parts_AppPools_Details Details;

    protected global::web_parts_AppPools_Actions Actions;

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
    /// <summary>
    /// Called for its side effect: it makes the page render the __doPostBack function and its
    /// hidden fields. The returned script string is not used.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e) {
        string postBackStr = Page.ClientScript.GetPostBackEventReference(this, String.Empty);
    }
}
