/*
 * Shows and saves the advanced IIS settings of one site inside a web part. Setting SiteID stores
 * the ID in ViewState and fills the form from the site's configuration and its overview entry. The
 * stored username and the encrypted password travel in hidden fields between render and postback.
 * On OK, the click handler reads every field, checks each one against its IIS range, and stops at
 * the first bad value with an alert. When all pass, it sends the old ID and the new values to
 * IIS.EditSiteAdvancedSettings, clears the page's site selection and forces a full postback.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Web.Administration;

/// <summary>
/// Edit form for one site's advanced settings; SiteID must be set before btnOK_Click runs, because
/// the handler reads it back from ViewState.
/// </summary>
public class web_parts_SitesOverview_AdvancedSettings : WebPartUserControl
{
    #region ObjectDataSource

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (global::System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return (global::ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Holds the connect-as username so btnOK_Click can read it on postback; the visible
    /// credentials box is read-only.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hfSiteAdvancedConnectAsUsername;

    /// <summary>
    /// Holds the password only in encrypted form: SetControlValues encrypts it and btnOK_Click
    /// decrypts it. An empty value skips both steps.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hfSiteAdvancedConnectAsPassword;

    protected global::System.Web.UI.WebControls.TextBox tbSiteAdvancedAppPool;

    protected global::System.Web.UI.WebControls.TextBox tbBindings;

    protected global::System.Web.UI.WebControls.TextBox tbSiteID;

    protected global::System.Web.UI.WebControls.TextBox tbSiteName;

    protected global::System.Web.UI.WebControls.TextBox tbSiteAdvancedPhysicaPath;

    protected global::System.Web.UI.WebControls.TextBox tbSiteAdvancedCredentials;

    protected global::System.Web.UI.WebControls.DropDownList ddlLogonType;

    protected global::System.Web.UI.WebControls.DropDownList ddlPreloadEnabled;

    protected global::System.Web.UI.WebControls.TextBox tbProtocols;

    protected global::System.Web.UI.WebControls.TextBox tbSiteAdvancedDirectory;

    protected global::System.Web.UI.WebControls.DropDownList ddlEnabled;

    protected global::System.Web.UI.WebControls.TextBox tbTraceFilesNum;

    protected global::System.Web.UI.WebControls.TextBox tbConnectionTimeout;

    protected global::System.Web.UI.WebControls.TextBox tbMaxBandwidth;

    protected global::System.Web.UI.WebControls.TextBox tbMaxConnections;

    protected global::System.Web.UI.WebControls.TextBox tbMaxUrlSegments;

    protected global::System.Web.UI.WebControls.Button btnOK;

    protected global::System.Web.UI.UpdatePanel updPnlAdvancedSettings;

    #endregion

    #region Properties

    /// <summary>
    /// The getter unboxes ViewState["SiteID"], so reading it before any set throws. The setter
    /// stores the value and then fills every control for that site.
    /// </summary>
    public long SiteID
    {
        get
        {
            return (long)ViewState["SiteID"];
        }
        set
        {
            ViewState["SiteID"] = value;
            this.SetControlValues(value);
        }
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Reads the live site configuration and the matching overview entry, then copies each setting
    /// into its control. Both dropdowns that hold booleans use index 0 for true and index 1 for
    /// false, matching the values btnOK_Click turns back into booleans.
    /// </summary>
    private void SetControlValues(long siteID)
    {
        // get the values from the selected site
        Site selectedSite = IIS.GetSiteInfo(siteID);
        // Single throws unless exactly one overview entry has this ID.
        SiteOverviewInfo selectedSiteOverview = IIS.SitesOverview.Single(s => s.ID == siteID);

        // All path, credential and pool values come from the first application's first virtual
        // directory.
        string username = selectedSite.Applications[0].VirtualDirectories[0].UserName;
        string password = selectedSite.Applications[0].VirtualDirectories[0].Password;

        // encrypt the password
        if (password.Length > 0)
        {
            password = (new SimpleAES()).Encrypt(password);
        }

        // preload is not exposed by the library, we should get it by query the unexposed ConfigurationAttribute properties
        Object preload = selectedSite.Applications[0].GetAttributeValue("preloadEnabled");
        // Compares the text case-insensitively, so "True" and "true" both enable preload; null or
        // any other text counts as disabled.
        bool preloadEnabled = (preload != null && preload.ToString().ToLower() == "true");

        // set the controls values
        if (preloadEnabled)
        {
            this.ddlPreloadEnabled.SelectedIndex = 0;
        }
        else
        {
            this.ddlPreloadEnabled.SelectedIndex = 1;
        }
        this.tbSiteAdvancedAppPool.Text = selectedSite.Applications[0].ApplicationPoolName;
        this.tbBindings.Text = selectedSiteOverview.GetProtocolsString();
        this.tbSiteID.Text = siteID.ToString();
        this.tbSiteName.Text = selectedSite.Name;
        this.tbSiteAdvancedPhysicaPath.Text = selectedSite.Applications[0].VirtualDirectories[0].PhysicalPath;
        // Clears the old selection first, because a DropDownList with two selected items fails
        // when it renders.
        this.ddlLogonType.SelectedIndex = -1; // unselect all
        this.ddlLogonType.Items.FindByValue(selectedSite.Applications[0].VirtualDirectories[0].LogonMethod.ToString()).Selected = true;
        this.tbSiteAdvancedCredentials.Text = username;
        this.hfSiteAdvancedConnectAsUsername.Value = username;
        this.hfSiteAdvancedConnectAsPassword.Value = password;
        if (preloadEnabled)
        {
            this.ddlPreloadEnabled.SelectedIndex = 0;
        }
        else
        {
            this.ddlPreloadEnabled.SelectedIndex = 1;
        }
        this.tbProtocols.Text = selectedSite.Applications[0].EnabledProtocols;
        this.tbSiteAdvancedDirectory.Text = selectedSite.TraceFailedRequestsLogging.Directory;
        if (selectedSite.TraceFailedRequestsLogging.Enabled)
        {
            this.ddlEnabled.SelectedIndex = 0;
        }
        else
        {
            this.ddlEnabled.SelectedIndex = 1;
        }
        this.tbTraceFilesNum.Text = selectedSite.TraceFailedRequestsLogging.MaxLogFiles.ToString();
        // Casting to long drops the fractional part, so a 120.5 second timeout shows as 120.
        this.tbConnectionTimeout.Text = ((long)selectedSite.Limits.ConnectionTimeout.TotalSeconds).ToString();
        this.tbMaxBandwidth.Text = selectedSite.Limits.MaxBandwidth.ToString();
        this.tbMaxConnections.Text = selectedSite.Limits.MaxConnections.ToString();
        this.tbMaxUrlSegments.Text = selectedSite.Limits.MaxUrlSegments.ToString();
    }

    #endregion

    #region Events

    /// <summary>
    /// Marks the pool, path, credentials and trace directory boxes read-only in the browser; their
    /// values are still posted back and read by btnOK_Click.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        this.tbSiteAdvancedAppPool.Attributes.Add("readonly", "readonly");
        this.tbSiteAdvancedPhysicaPath.Attributes.Add("readonly", "readonly");
        this.tbSiteAdvancedCredentials.Attributes.Add("readonly", "readonly");
        this.tbSiteAdvancedDirectory.Attributes.Add("readonly", "readonly");
    }

    /// <summary>
    /// Validates the fields in form order and returns at the first failure, so nothing is saved
    /// unless every value parses and is in range.
    /// </summary>
    protected void btnOK_Click(object sender, EventArgs e)
    {
        long newSiteID;
        long numTraceFiles;
        int connectionTimeout;
        long maxBandwidth;
        long maxConnections;
        long maxUrlSegments;

        // get values
        string appPool = this.tbSiteAdvancedAppPool.Text.Trim();
        string username = this.hfSiteAdvancedConnectAsUsername.Value.Trim();
        // Not trimmed, unlike the username, so spaces that belong to the password survive.
        string password = this.hfSiteAdvancedConnectAsPassword.Value;

        // decrypt password
        if (password.Length > 0)
        {
            password = (new SimpleAES()).Decrypt(password);
        }
        string physicalPath = this.tbSiteAdvancedPhysicaPath.Text.Trim();
        // Sends the item's display text, while SetControlValues selects the item by its value.
        string logonType = this.ddlLogonType.SelectedItem.Text.Trim();
        bool preloadEnabled = Convert.ToBoolean(this.ddlPreloadEnabled.SelectedValue.Trim());
        string enabledProtocols = this.tbProtocols.Text.Trim();
        // The ID is parsed as long, so values above Int32 up to the 4294967295 limit below are
        // accepted; for example, 3000000000 passes both checks.
        if (!long.TryParse(this.tbSiteID.Text.Trim(), out newSiteID))
        {
            Alert("Enter valid Int64 value for 'ID'", "Application Message");
            return;
        }
        // IIS range limits
        if (newSiteID < 1 || newSiteID > 4294967295)
        {
            Alert("The 'ID' property is invalid. The value must be a valid integer between 1 and 4294967295.", "Application Message");
            return;
        }
        string directory = this.tbSiteAdvancedDirectory.Text.Trim();
        bool enabled = Convert.ToBoolean(this.ddlEnabled.SelectedValue.Trim());
        if (!long.TryParse(this.tbTraceFilesNum.Text.Trim(), out numTraceFiles))
        {
            Alert("Enter valid Int64 value for 'Maximum Number Of Trace Files'", "Application Message");
            return;
        }
        // IIS range limits
        if (numTraceFiles < 1 || numTraceFiles > 10000)
        {
            Alert("The 'Maximum Number of Trace Files' property is invalid. The value must be a valid integer between 1 and 10000.", "Application Message");
            return;
        }
        // Parsed as int, not long, since the allowed range of 0 to 65535 seconds fits easily.
        if (!int.TryParse(this.tbConnectionTimeout.Text.Trim(), out connectionTimeout))
        {
            Alert("Enter valid Int32 value for 'Connection Time-out'", "Application Message");
            return;
        }
        // IIS range limits
        if (connectionTimeout < 0 || connectionTimeout > 65535)
        {
            Alert("The value is not in the valid range for the property Connection Time-out (seconds). The valid range is 0 to 65535.", "Application Message");
            return;
        }
        if (!long.TryParse(this.tbMaxBandwidth.Text.Trim(), out maxBandwidth))
        {
            Alert("Enter valid Int64 value for 'Maximum Bandwidth'", "Application Message");
            return;
        }

        // IIS range limits
        if (maxBandwidth < 1024 || maxBandwidth > 4294967295)
        {
            Alert("The 'Maximum Bandwidth (Bytes/second)' property is invalid. The value must be a valid integer between 1024 and 4294967295.", "Application Message");
            return;
        }
        if (!long.TryParse(this.tbMaxConnections.Text.Trim(), out maxConnections))
        {
            Alert("Enter valid Int64 value for 'Maximum Concurrent Connections'", "Application Message");
            return;
        }

        // IIS range limits
        if (maxConnections < 0 || maxConnections > 4294967295)
        {
            Alert("The 'Maximum Concurrent Connections' property is invalid. The value must be a valid integer between 0 and 4294967295.", "Application Message");
            return;
        }
        if (!long.TryParse(this.tbMaxUrlSegments.Text.Trim(), out maxUrlSegments))
        {
            Alert("Enter valid Int64 value for 'Maximum Url Segments'", "Application Message");
            return;
        }

        // IIS range limits
        if (maxUrlSegments < 0 || maxUrlSegments > 16383)
        {
            Alert("The 'Maximum Url Segments' property is invalid. The value must be a valid integer between 0 and 16383.", "Application Message");
            return;
        }

        // set new advanced settings for the site
        this.ActionWithErrorHandling(() =>
        {
            // Passes this.SiteID, the ID held in ViewState, to identify the site, and newSiteID as
            // its replacement, so the same call can renumber the site.
            IIS.EditSiteAdvancedSettings(
                                        this.SiteID,
                                        appPool,
                                        newSiteID,
                                        physicalPath,
                                        username,
                                        password,
                                        logonType,
                                        preloadEnabled,
                                        enabledProtocols,
                                        directory,
                                        enabled,
                                        numTraceFiles,
                                        connectionTimeout,
                                        maxBandwidth,
                                        maxConnections,
                                        maxUrlSegments
                                        );

            // very important, reset the site to not point to the old one
            CurrentPage.PageViewState["selected_site"] = null;

            // Runs after the edit and the cleared selection so the full postback rebuilds the page
            // from the changed configuration.
            IIS.Init();
            this.FullPostBack();

        }, "");
    }
    #endregion
}
