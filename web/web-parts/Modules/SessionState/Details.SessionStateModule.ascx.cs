/*
 * Shows and saves the session state settings of one site application, chosen by the domain, site
 * and application query-string values. On the first request OnInit reads the current attributes
 * through SessionStateModule and fills the form. Page_Load runs after it and shows only the
 * placeholders that belong to the chosen mode and cookie mode. btnApply_Click builds a new
 * attribute set from the boxes, with the mode deciding which time-out and compression box wins. It
 * passes that set to UpdateValues, stores a success or failure message in session state and
 * redirects to the same URL.
 */
using IISModule;
using Constants = IISModule.Constants;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_Modules_SessionState_Details : System.Web.UI.UserControl
{

    /// <summary>
    /// Both properties cast with as, so each yields null when the context holds some other type.
    /// </summary>
    protected DefaultProfile Profile { get { return (Context.Profile as DefaultProfile); } }
    protected ASP.global_asax ApplicationInstance { get { return (Context.ApplicationInstance as ASP.global_asax); } }



    /// <summary>
    /// Set only inside OnInit's mode switch on the first request; they decide whether the cookie
    /// fields and the hosting-identity box get filled from the loaded attributes.
    /// </summary>
    bool showCookieSettings = false;
    bool showUseHostingIdentity = false;


    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        if (!IsPostBack)
        {

            // btnApply_Click reads the same three query-string values, so loading and saving both
            // target the same application.
            IISModule.SessionStateDetails details = Profile.Domains[Request.QueryString["domain"]].GetSessionStateDetails();
            details.SelectedSite = Request.QueryString["site"];
            details.SelectedApplication = Request.QueryString["application"];

            SessionStateModule m = new SessionStateModule(details);

            SessionStateModuleAttributes attribs = m.GetDetails();



            // The mode name has to match a list item value: Off, InProc, Custom, StateServer or
            // SQLServer.
            ddlMode.SelectedValue = attribs.Mode.ToString();

            switch (attribs.Mode)
            {
                case SessionStateMode.StateServer:
                    tbConnStrStateServer.Text = attribs.StateConnectionString;
                    tbTimeoutStateServer.Text = attribs.Timeout;
                    cbEnableCompressionStateServer.Checked = attribs.EnableCompression;
                    break;
                case SessionStateMode.SQLServer:
                    tbConnStrSqlServer.Text = attribs.SqlConnectionString;
                    tbTimeoutSqlServer.Text = attribs.Timeout;
                    tbConnectionRetry.Text = attribs.SQLConnectionRetryInterval;
                    cbEnableCustomDatabase.Checked = attribs.AllowCustomSqlDatabase;
                    cbEnableCompressionSqlServer.Checked = attribs.EnableCompression;
                    showUseHostingIdentity = true;
                    break;
                // InProc and Custom share cookie handling, so both fall through to the same flag.
                case SessionStateMode.InProc:
                case SessionStateMode.Custom:
                    showCookieSettings = true;
                    break;
                case SessionStateMode.Off:
                    break;
                default:
                    break;
            }

            if (showCookieSettings)
            {
                ddlUseCookie.SelectedValue = attribs.CookieMode;
                // Name, time-out and regenerate are loaded only when cookies are used; for
                // UseDeviceProfile or UseUri only the cookie mode itself is set.
                if (attribs.CookieMode.Equals("AutoDetect") ||
                    attribs.CookieMode.Equals("UseCookies"))
                {
                    tbCookieName.Text = attribs.CookieName;
                    // In these modes the shared Timeout value goes into the cookie time-out box
                    // instead of a state-server or SQL box.
                    tbTimeoutCookie.Text = attribs.Timeout;
                    cbRegenerate.Checked = attribs.RegenerateSessionID;
                }
            }

            if (showUseHostingIdentity)
            {
                cbUseHostingIdentity.Checked = attribs.UseHostingIdentity;
            }
        }
    }

    /// <summary>
    /// Relies on OnInit having set ddlMode and ddlUseCookie first, because on the first request
    /// their selected values decide which placeholders render.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            switch (ddlMode.SelectedValue)
            {
                case "Off":
                    phStateServer.Visible = false;
                    phSqlServer.Visible = false;
                    phCookieSettings.Visible = false;
                    phUseHostingIdentity.Visible = false;
                    break;
                case "InProc":
                case "Custom":
                    phStateServer.Visible = false;
                    phSqlServer.Visible = false;
                    phCookieSettings.Visible = true;
                    // phRegenerate is set visible here, then hidden again just below for cookie
                    // modes that do not use cookies, such as UseUri.
                    phRegenerate.Visible = true;
                    if ((ddlUseCookie.SelectedValue.Equals("AutoDetect") ||
                        ddlUseCookie.SelectedValue.Equals("UseCookies")))
                    {
                        phCookieSettings2.Visible = true;
                        phRegenerate.Visible = true;
                    }
                    else
                    {
                        phCookieSettings2.Visible = false;
                        phRegenerate.Visible = false;
                    }

                    phUseHostingIdentity.Visible = false;
                    break;
                case "StateServer":
                    phStateServer.Visible = true;
                    phSqlServer.Visible = false;
                    phCookieSettings.Visible = false;
                    phUseHostingIdentity.Visible = false;
                    break;
                case "SQLServer":
                    phStateServer.Visible = false;
                    phSqlServer.Visible = true;
                    phCookieSettings.Visible = false;
                    phUseHostingIdentity.Visible = true;
                    break;
                default:
                    break;
            }
        }
        else
        {
            // On a postback only the hosting-identity box is forced visible; the other
            // placeholders are not touched here.
            phUseHostingIdentity.Visible = true;
        }
    }

    protected void btnApply_Click(object sender, EventArgs e)
    {
        // Nothing is saved while any validator on the page fails.
        if (Page.IsValid)
        {

            IISModule.SessionStateDetails details = Profile.Domains[Request.QueryString["domain"]].GetSessionStateDetails();
            details.SelectedSite = Request.QueryString["site"];
            details.SelectedApplication = Request.QueryString["application"];
            SessionStateModule m = new SessionStateModule(details);

            // create a singole "db" instance, and from this one point to the selected connection string.
            // Dont create 2 new objects from the DB as this causes the connection values to get created twice.
            ConnectionStringsModule db = new ConnectionStringsModule();
            ConnectionStringsModule db1 = new ConnectionStringsModule() { Value = db.GetSessionStateConnectionString() };
            ConnectionStringsModule db2 = new ConnectionStringsModule() { Value = db.GetSessionStateConnectionString() };

            // asign new values to the SessionState object
            SessionStateModuleAttributes attribs = new SessionStateModuleAttributes();

            // set mode
            attribs.Mode = (SessionStateMode)Enum.Parse(typeof(SessionStateMode), ddlMode.SelectedValue);

            // session state server settings
            attribs.StateConnectionString = tbConnStrStateServer.Text;
            // Timeout can be written up to three times, and the last write that applies wins. In
            // SQLServer mode the SQL box replaces this value. In InProc or Custom mode with
            // AutoDetect or UseCookies, the cookie box replaces it. In StateServer mode, and in
            // InProc with UseUri, this state-server value stays.
            attribs.Timeout = tbTimeoutStateServer.Text;
            attribs.EnableCompression = cbEnableCompressionStateServer.Checked;

            // sql server settings
            attribs.SqlConnectionString = tbConnStrSqlServer.Text;
            if (attribs.Mode == SessionStateMode.SQLServer) attribs.Timeout = tbTimeoutSqlServer.Text;
            attribs.SQLConnectionRetryInterval = tbConnectionRetry.Text;
            attribs.AllowCustomSqlDatabase = cbEnableCustomDatabase.Checked;
            // Compression follows the same rule: the state-server checkbox holds unless the mode
            // is SQLServer.
            if (attribs.Mode == SessionStateMode.SQLServer) attribs.EnableCompression = cbEnableCompressionSqlServer.Checked;


            // cookie settings
            attribs.CookieMode = ddlUseCookie.SelectedValue;
            // Cookie name, time-out and regenerate are copied only for the two cookie modes whose
            // fields are shown; the time-out only in InProc and Custom, the modes that show them.
            if (attribs.CookieMode.Equals("AutoDetect") ||
                attribs.CookieMode.Equals("UseCookies"))
            {
                attribs.CookieName = tbCookieName.Text;
                if (attribs.Mode == SessionStateMode.InProc || attribs.Mode == SessionStateMode.Custom) attribs.Timeout = tbTimeoutCookie.Text;
                attribs.RegenerateSessionID = cbRegenerate.Checked;
            }

            // use hosting identity
            attribs.UseHostingIdentity = cbUseHostingIdentity.Checked;



            m.UpdateValues(attribs);
            // An empty ExceptionText after UpdateValues counts as success.
            if (string.IsNullOrEmpty(m.ExceptionText))
            {
                // send message after creation
                Page.Session["PageMessage"] = "<div class=\"alert alert-success alert-dismissable\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>New session state was created.<br/><strong>Stop</strong> and <strong>Start</strong> site for the settings to take effect.</div>";
                // Both session keys are written before the redirect, so they outlive this
                // response.
                Page.Session["NewSessionState"] = true;
            }
            else
            {
                Page.Session["PageMessage"] = "<div class=\"alert alert-warning alert-dismissable\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>Update failed<br/><p>\"" + m.ExceptionText + "\"</p></div>";
            }

            string reload = Request.RawUrl;
            // Passing true ends the response here. Reloading the raw URL keeps the domain, site
            // and application query values, so OnInit reloads the settings just saved.
            Response.Redirect(reload, true);
        }
    }
}
