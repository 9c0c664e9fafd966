/*
 * A web-part control that edits the ASP.NET session state settings. On the first request,
 * Page_Load reads the current values from a new SessionStateModule into the form. On every render,
 * Page_PreRender shows only the option groups that fit the selected mode and cookie setting.
 * btnApply_Click validates the groups that the chosen mode needs, then builds a SessionStateModule
 * from the whole form and saves it inside ActionWithErrorHandling. The connection-string buttons
 * fill a selection dialog and open it as a modal.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;

public partial class web_parts_Modules_SessionState_Details : WebPartUserControl
{

    #region Event Handlers
    /// <summary>
    /// PreRender runs after the postback event handlers, so the visibility here follows the latest
    /// dropdown selections. All four mode-dependent placeholders are hidden first, so only the
    /// matching case needs to switch groups on.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        phStateServer.Visible = false;
        phSqlServer.Visible = false;
        phCookieSettings.Visible = false;
        phUseHostingIdentity.Visible = false;

        // This depends on the order of items in ddlMode. Index 0 shows no extra group. Indexes 1
        // and 2 show the cookie and hosting-identity groups. Index 3 adds the state server group
        // and index 4 adds the SQL server group.
        switch (ddlMode.SelectedIndex)
        {
            case 1:
                phCookieSettings.Visible = true;
                phUseHostingIdentity.Visible = true;
                break;
            case 2:
                phCookieSettings.Visible = true;
                phUseHostingIdentity.Visible = true;
                break;
            case 3:
                phCookieSettings.Visible = true;
                phUseHostingIdentity.Visible = true;
                phStateServer.Visible = true;
                break;
            case 4:
                phCookieSettings.Visible = true;
                phUseHostingIdentity.Visible = true;
                phSqlServer.Visible = true;
                break;
            case 0:
                break;
            default:
                break;
        }

        // Each branch sets both placeholders, so no reset is needed. Index 1 hides the regenerate
        // option, index 3 hides the second cookie group, and every other index shows both.
        switch (ddlUseCookie.SelectedIndex)
        {
            case 0:
            case 2:
            default:
                phRegenerate.Visible = true;
                phCookieSettings2.Visible = true;
                break;
            case 1:
                phRegenerate.Visible = false;
                phCookieSettings2.Visible = true;
                break;
            case 3:
                phRegenerate.Visible = true;
                phCookieSettings2.Visible = false;
                break;
        }
    }

    /// <summary>
    /// Loading only when IsPostBack is false keeps the stored configuration from overwriting the
    /// user's edits on a postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SessionStateModule sessionStateModule = new SessionStateModule();

            // Clearing the selection before marking an item avoids two selected items in the
            // DropDownList. Item values must equal the enum names, because FindByValue looks up
            // the ToString result.
            ddlMode.SelectedIndex = -1;
            ddlMode.Items.FindByValue(sessionStateModule.Mode.ToString()).Selected = true;
            tbConnStrStateServer.Text = sessionStateModule.StateConnectionString;
            // The stored time spans are truncated to whole seconds for display, so 10.5 seconds
            // shows as "10". The cookie timeout below is shown in minutes.
            tbTimeoutStateServer.Text = ((int)sessionStateModule.StateNetworkTimeout.TotalSeconds).ToString();
            cbEnableCompressionStateServer.Checked = sessionStateModule.CompressionEnabled;
            tbConnStrSqlServer.Text = sessionStateModule.SqlConnectionString;
            tbTimeoutSqlServer.Text = ((int)sessionStateModule.SqlCommandTimeout.TotalSeconds).ToString();
            tbConnectionRetry.Text = ((int)sessionStateModule.SqlConnectionRetryInterval.TotalSeconds).ToString();
            cbEnableCustomDatabase.Checked = sessionStateModule.AllowCustomSqlDatabase;
            // Both compression boxes load the same flag. On apply, only the box for the active
            // mode is read.
            cbEnableCompressionSqlServer.Checked = sessionStateModule.CompressionEnabled;
            ddlUseCookie.SelectedIndex = -1;
            ddlUseCookie.Items.FindByValue(sessionStateModule.Cookieless.ToString()).Selected = true;
            tbCookieName.Text = sessionStateModule.CookieName;
            tbTimeoutCookie.Text = ((int)sessionStateModule.Timeout.TotalMinutes).ToString();
            cbRegenerate.Checked = sessionStateModule.RegenerateExpiredSessionId;
            cbUseHostingIdentity.Checked = sessionStateModule.UseHostingIdentity;
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// No cookie is issued in UseUri mode, so the name and timeout are not checked. Otherwise the
    /// timeout must parse as an integer from 1 to 35791394 inclusive, so "0", "-5" and "abc" all
    /// fail. Each failure shows an alert and returns false.
    /// </summary>
    private bool ValidateCookieSettings(HttpCookieMode mode, string name, string timeout)
    {
        if (mode == HttpCookieMode.UseUri) return true;

        if (name.Length == 0)
        {
            Alert("Enter cookie name", "Application Message");
            return false;
        }

        Int32 value;
        bool parsed = Int32.TryParse(timeout, out value);
        if (!parsed || value < 1 || value > 35791394)
        {
            Alert("Invalid value for cookie-timeout. The value must be a positive integer between 1 and 35791394", "Application Message");
            return false;
        }

        return true;
    }

    /// <summary>
    /// The connection string must be non-empty after trimming. The timeout must be an integer in
    /// the same 1 to 35791394 range, and it is later read as seconds.
    /// </summary>
    private bool ValidateStateServerSettings(string stateConnStr, string stateTimeout)
    {
        if (stateConnStr.Length == 0)
        {
            Alert("Enter State Server connection string", "Application Message");
            return false;
        }

        Int32 value;
        bool parsed = Int32.TryParse(stateTimeout, out value);
        if (!parsed || value < 1 || value > 35791394)
        {
            Alert("Invalid value for State Server timeout", "Application Message");
            return false;
        }


        return true;
    }

    /// <summary>
    /// The checks run in order: the connection string, then the command timeout, then the retry
    /// interval. Only the first failure is reported.
    /// </summary>
    private bool ValidateSQLServerSettings(string sqlConnStr, string sqlTimeout, string connRetry)
    {
        if (sqlConnStr.Length == 0)
        {
            Alert("Enter SQL Server connection string", "Application Message");
            return false;
        }

        Int32 value;
        bool parsed = Int32.TryParse(sqlTimeout, out value);
        if (!parsed || value < 1 || value > 35791394)
        {
            Alert("Invalid value for SQL Server timeout", "Application Message");
            return false;
        }

        value = -1;
        parsed = Int32.TryParse(connRetry, out value);
        if (!parsed || value < 1 || value > 35791394)
        {
            Alert("Invalid value for SQL Server Connection Retry Interval", "Application Message");
            return false;
        }

        return true;
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// The "..." button beside a connection string box opens the dialog for that box.
    /// </summary>
    protected void lbSelectConnStr_Click(object sender, EventArgs e)
    {
        // The button's CommandArgument tells the dialog which connection-string box it is filling.
        // It must be set before the modal opens.
        SelectConnStr.SetControlValues(((LinkButton)sender).CommandArgument);
        OpenModal("ModalConnStrSelect", "modal-connstr-select", "");
    }

    protected void btnApply_Click(object sender, EventArgs e)
    {
        // The selected value must be a SessionStateMode name, or Enum.Parse throws.
        SessionStateMode ssm = (SessionStateMode)Enum.Parse(typeof(SessionStateMode), ddlMode.SelectedValue);
        bool enableCompression = false;
        // Compression is taken from the box for StateServer or SQLServer. Every other mode saves
        // it as false.
        if (ssm == SessionStateMode.StateServer)
        {
            enableCompression = cbEnableCompressionStateServer.Checked;
        }
        else if (ssm == SessionStateMode.SQLServer)
        {
            enableCompression = cbEnableCompressionSqlServer.Checked;
        }
        string stateConnStr = tbConnStrStateServer.Text.Trim();
        string stateTimeout = tbTimeoutStateServer.Text.Trim();
        string sqlConnStr = tbConnStrSqlServer.Text.Trim();
        string sqlTimeout = tbTimeoutSqlServer.Text.Trim();
        string connRetry = tbConnectionRetry.Text.Trim();
        bool enableCustomDatabase = cbEnableCustomDatabase.Checked;
        HttpCookieMode cookieMode = (HttpCookieMode)Enum.Parse(typeof(HttpCookieMode), ddlUseCookie.SelectedValue);
        string cookieName = tbCookieName.Text.Trim();
        string timeout = tbTimeoutCookie.Text.Trim();
        bool regenerateExpired = cbRegenerate.Checked;
        bool useHostingIdentity = cbUseHostingIdentity.Checked;

        // Each mode validates only the settings it uses. For example, InProc checks only the
        // cookie fields, and Off checks nothing. Any failed check returns before anything is
        // saved.
        switch (ssm)
        {
            case SessionStateMode.InProc:
                if (!ValidateCookieSettings(cookieMode, cookieName, timeout))
                {
                    return;
                }
                break;
            case SessionStateMode.Custom:
                if (!ValidateCookieSettings(cookieMode, cookieName, timeout))
                {
                    return;
                }
                break;
            case SessionStateMode.StateServer:
                if (!ValidateCookieSettings(cookieMode, cookieName, timeout))
                {
                    return;
                }
                if (!ValidateStateServerSettings(stateConnStr, stateTimeout))
                {
                    return;
                }
                break;
            case SessionStateMode.SQLServer:
                if (!ValidateCookieSettings(cookieMode, cookieName, timeout))
                {
                    return;
                }
                if (!ValidateSQLServerSettings(sqlConnStr, sqlTimeout, connRetry))
                {
                    return;
                }
                break;
            case SessionStateMode.Off:
            default:
                break;
        }

        // Building and saving happen inside an action passed to ActionWithErrorHandling. The
        // success alert follows Save, so it is reached only if Save returns without throwing.
        Action action = () =>
        {
            // Every property is written from the form, including those of modes that are not
            // selected. Numeric text becomes time spans: the cookie timeout in minutes and the
            // other values in seconds, so "20" gives a 20-minute session timeout.
            var sessionStateModule = new SessionStateModule
            {
                Mode = ssm,
                CompressionEnabled = enableCompression,
                StateConnectionString = stateConnStr,
                StateNetworkTimeout = TimeSpan.FromSeconds(Convert.ToDouble(stateTimeout)),
                SqlConnectionString = sqlConnStr,
                SqlCommandTimeout = TimeSpan.FromSeconds(Convert.ToDouble(sqlTimeout)),
                SqlConnectionRetryInterval = TimeSpan.FromSeconds(Convert.ToDouble(connRetry)),
                AllowCustomSqlDatabase = enableCustomDatabase,
                Cookieless = cookieMode,
                CookieName = cookieName,
                Timeout = TimeSpan.FromMinutes(Convert.ToDouble(timeout)),
                RegenerateExpiredSessionId = regenerateExpired,
                UseHostingIdentity = useHostingIdentity
            };
            sessionStateModule.Save();

            Alert("Session State configuration changes saved", "Application Message");
        };
        ActionWithErrorHandling(action, "");
    }
    #endregion
}
