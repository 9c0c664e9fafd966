/*
 * Lets a user view and edit the server-wide IIS site defaults. On first load, Page_Load copies the
 * values from IIS.GetSiteDefaults into the form, and the connect-as password reaches the page only
 * as SimpleAES-encrypted text in a hidden field. btnOK_Click reads the form back, decrypts that
 * password and checks each numeric limit for type and range. It then passes everything to
 * IIS.SetSiteDefaults and forces a full postback.
 */
using System;
using System.Web.UI.WebControls;

public partial class web_parts_SitesOverview_SiteDefaults : WebPartUserControl
{

    /// <summary>
    /// Hides the inherited Profile with one typed as DefaultProfile, cast from the current HTTP
    /// context.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Hides the inherited ApplicationInstance with one typed as the site's global_asax class.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Set before the postback check, so both boxes get the readonly attribute on every request
        // and not only on the first load.
        this.tbSiteDefaultsCredentials.Attributes.Add("readonly", "readonly");
        this.tbSiteDefaultsAppPool.Attributes.Add("readonly", "readonly");
        // On a postback the controls keep what the user entered, so IIS is read only on the first
        // load.
        if (this.IsPostBack) return;
        SiteDefaults sd = IIS.GetSiteDefaults();
        this.tbSiteDefaultsAppPool.Text = sd.ApplicationPool;
        this.tbSiteDefaultsCredentials.Text = sd.PhysicalPathCredentials;
        this.hfSiteDefaultsConnectAsPassword.Value = "";
        // An empty password leaves the hidden field empty. Otherwise only the encrypted form is
        // placed in the page, and btnOK_Click decrypts it.
        if (sd.PhysicalPathCredentialsPassword.Length > 0)
        {
            this.hfSiteDefaultsConnectAsPassword.Value = new SimpleAES().Encrypt(sd.PhysicalPathCredentialsPassword);
        }
        // Clearing the selection first stops the list from ending with two selected items. The
        // item whose text equals the stored logon type is then selected.
        this.ddlLogonType.SelectedIndex = -1;
        this.ddlLogonType.Items.FindByText(sd.CredentialsLogonType).Selected = true;
        this.tbProtocols.Text = sd.EnabledProtocols;
        this.tbSiteDefaultsDirectory.Text = sd.FRTDirectory;
        this.ddlEnabled.SelectedIndex = -1;
        // The boolean is matched as lowercase text, so the item values are "true" and "false",
        // which btnOK_Click turns back into a bool with Convert.ToBoolean.
        this.ddlEnabled.Items.FindByValue(sd.FRTEnabled.ToString().ToLower()).Selected = true;
        this.tbTraceFilesNum.Text = sd.FRTMaxNumTraceFiles.ToString();
        this.tbConnectionTimeout.Text = sd.LimitsConnectionTimeout.ToString();
        this.tbMaxBandwidth.Text = sd.LimitsMaxBandwidth.ToString();
        this.tbMaxConnections.Text = sd.LimitsMaxConnections.ToString();
        this.tbMaxUrlSegments.Text = sd.LimitsMaxUrlSegments.ToString();
    }

    /// <summary>
    /// Each numeric field is parsed and range-checked in turn. The first failure shows an alert and
    /// returns, so nothing is written unless all five pass. For example, a bandwidth of 512 parses
    /// as a long but fails the 1024 lower bound.
    /// </summary>
    protected void btnOK_Click(object sender, EventArgs e)
    {
        long numTraceFiles;
        int connectionTimeout;
        long maxBandwidth;
        long maxConnections;
        long maxUrlSegments;
        string appPool = tbSiteDefaultsAppPool.Text.Trim();
        string username = tbSiteDefaultsCredentials.Text.Trim();
        string password = this.hfSiteDefaultsConnectAsPassword.Value;
        // An empty hidden field means no password, so it is passed on as an empty string without
        // decrypting.
        if (password.Length > 0)
        {
            password = new SimpleAES().Decrypt(password);
        }
        string logonType = ddlLogonType.SelectedItem.Text.Trim();
        string enabledProtocols = tbProtocols.Text.Trim();
        string directory = tbSiteDefaultsDirectory.Text.Trim();
        bool enabled = Convert.ToBoolean(ddlEnabled.SelectedValue.Trim());

        if (!long.TryParse(tbTraceFilesNum.Text.Trim(), out numTraceFiles))
        {
            this.Alert("Enter valid Int64 value for 'Maximum Number Of Trace Files'", "Application Message");
            return;
        }

        if (numTraceFiles < 1 || numTraceFiles > 10000)
        {
            this.Alert("The 'Maximum Number of Trace Files' property is invalid. The value must be a valid integer between 1 and 10000.", "Application Message");
            return;
        }

        if (!int.TryParse(tbConnectionTimeout.Text.Trim(), out connectionTimeout))
        {
            this.Alert("Enter valid Int32 value for 'Connection Time-out'", "Application Message");
            return;
        }

        if (connectionTimeout < 0 || connectionTimeout > 65535)
        {
            this.Alert("The value is not in the valid range for the property Connection Time-out (seconds). The valid range is 0 to 65535.", "Application Message");
            return;
        }

        // Parsed as a long because the upper bound 4294967295 is beyond the Int32 range.
        if (!long.TryParse(tbMaxBandwidth.Text.Trim(), out maxBandwidth))
        {
            this.Alert("Enter valid Int64 value for 'Maximum Bandwidth'", "Application Message");
            return;
        }

        if (maxBandwidth < 1024 || maxBandwidth > 4294967295)
        {
            this.Alert("The 'Maximum Bandwidth (Bytes/second)' property is invalid. The value must be a valid integer between 1024 and 4294967295.", "Application Message");
            return;
        }

        if (!long.TryParse(tbMaxConnections.Text.Trim(), out maxConnections))
        {
            this.Alert("Enter valid Int64 value for 'Maximum Concurrent Connections'", "Application Message");
            return;
        }

        if (maxConnections < 0 || maxConnections > 4294967295)
        {
            this.Alert("The 'Maximum Concurrent Connections' property is invalid. The value must be a valid integer between 0 and 4294967295.", "Application Message");
            return;
        }

        if (!long.TryParse(tbMaxUrlSegments.Text.Trim(), out maxUrlSegments))
        {
            this.Alert("Enter valid Int64 value for 'Maximum Url Segments'", "Application Message");
            return;
        }

        if (maxUrlSegments < 0 || maxUrlSegments > 16383)
        {
            this.Alert("The 'Maximum Url Segments' property is invalid. The value must be a valid integer between 0 and 16383.", "Application Message");
            return;
        }

        // FullPostBack follows SetSiteDefaults in the same delegate, so it is not reached if the
        // write throws. ActionWithErrorHandling gets an empty string as its second argument.
        this.ActionWithErrorHandling(() =>
        {
            IIS.SetSiteDefaults(appPool, username, password, logonType, enabledProtocols, directory, enabled, numTraceFiles, connectionTimeout, maxBandwidth, maxConnections, maxUrlSegments);
            FullPostBack();
        }, "");
    }
}
