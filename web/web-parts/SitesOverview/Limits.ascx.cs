/*
 * Shows and edits a site's bandwidth, connection-count and connection time-out limits. Setting
 * SiteID stores the id in view state and loads the current limits into the form, with the
 * UnlimitedValue marker turning a limit's checkbox off. Before rendering, each limit's text box is
 * made read-only while its checkbox is cleared. The OK handler validates the entered numbers,
 * sends UnlimitedValue for any unchecked limit and passes everything to IIS.EditSiteLimits for the
 * stored SiteID.
 */
using System;
using System.Web;
using Microsoft.Web.Administration;

public class web_parts_SitesOverview_Limits : WebPartUserControl
{
    // Value used by IIS for "no limit"
    private const long UnlimitedValue = 4294967295L;

    protected System.Web.UI.WebControls.CheckBox cbBandwidthUsage;
    protected System.Web.UI.WebControls.TextBox tbBandwidthUsage;
    protected System.Web.UI.WebControls.TextBox tbConnectionTimeout;
    protected System.Web.UI.WebControls.CheckBox cbLimitConnections;
    protected System.Web.UI.WebControls.TextBox tbLimitConnections;
    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.UpdatePanel updPnlBasicSettings;

    public long SiteID
    {
        get
        {
            // Reading before SiteID has been set fails, because unboxing the missing view-state
            // entry to long throws.
            return (long)this.ViewState["SiteID"];
        }
        set
        {
            this.ViewState["SiteID"] = value;
            // Each assignment reloads the form from IIS, so reassigning an id overwrites whatever
            // the controls currently hold.
            SetControlValues(value);
        }
    }

    public void SetControlValues(long siteID)
    {
        Site site = IIS.GetSiteInfo(siteID);

        // Cleared first so an unlimited limit leaves its box empty rather than keeping a value
        // from an earlier load.
        tbBandwidthUsage.Text = "";
        tbLimitConnections.Text = "";

        long maxBandwidth = site.Limits.MaxBandwidth;
        TimeSpan timeout = site.Limits.ConnectionTimeout;
        // Fractional seconds are truncated, so a 90.7-second time-out shows as 90.
        int connectionTimeout = (int)timeout.TotalSeconds;
        long maxConnections = site.Limits.MaxConnections;

        cbBandwidthUsage.Checked = maxBandwidth != UnlimitedValue;
        cbLimitConnections.Checked = maxConnections != UnlimitedValue;

        if (cbBandwidthUsage.Checked)
            tbBandwidthUsage.Text = maxBandwidth.ToString();

        if (cbLimitConnections.Checked)
            tbLimitConnections.Text = maxConnections.ToString();

        tbConnectionTimeout.Text = connectionTimeout.ToString();
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!cbBandwidthUsage.Checked)
            tbBandwidthUsage.Attributes.Add("readonly", "readonly");
        else if (tbBandwidthUsage.Attributes["readonly"] != null)
            tbBandwidthUsage.Attributes.Remove("readonly");

        if (!cbLimitConnections.Checked)
        {
            tbLimitConnections.Attributes.Add("readonly", "readonly");
            return;
        }

        if (tbLimitConnections.Attributes["readonly"] != null)
            tbLimitConnections.Attributes.Remove("readonly");
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        int connectionTimeout;
        bool limitBandwidth = cbBandwidthUsage.Checked;
        bool limitConnections = cbLimitConnections.Checked;
        // Both limits default to the marker, so an unchecked box sends no limit and its text box
        // is never parsed.
        long maxBandwidth = UnlimitedValue;
        long maxConnections = UnlimitedValue;

        if (!int.TryParse(tbConnectionTimeout.Text.Trim(), out connectionTimeout))
        {
            Alert("Enter valid Int32 value for 'Connection Time-out'", "Application Message");
            return;
        }

        if (connectionTimeout < 0 || connectionTimeout > 65535)
        {
            Alert("The value is not in the valid range for the property Connection Time-out (seconds). The valid range is 0 to 65535.", "Application Message");
            return;
        }

        if (limitBandwidth)
        {
            if (!long.TryParse(tbBandwidthUsage.Text.Trim(), out maxBandwidth))
            {
                Alert("Enter valid Int64 value for 'Limit bandwidth usage'", "Application Message");
                return;
            }

            // The accepted range is 1024 to 4294967295, so 512 is rejected; entering 4294967295
            // equals the marker, so the next load shows the box unchecked.
            if (maxBandwidth < 1024L || maxBandwidth > UnlimitedValue)
            {
                Alert("The 'Limit bandwidth usage' property is invalid. The value must be a valid integer between 1024 and 4294967295.", "Application Message");
                return;
            }
        }

        if (limitConnections)
        {
            if (!long.TryParse(tbLimitConnections.Text.Trim(), out maxConnections))
            {
                Alert("Enter valid Int64 value for 'Limit number of connections'", "Application Message");
                return;
            }

            if (maxConnections < 0L || maxConnections > UnlimitedValue)
            {
                Alert("The 'Limit number of connections' property is invalid. The value must be a valid integer between 0 and 4294967295.", "Application Message");
                return;
            }
        }

        ActionWithErrorHandling(() =>
        {
            // Uses the site id stored in view state, so SiteID must have been set on an earlier
            // request.
            IIS.EditSiteLimits(SiteID, maxBandwidth, connectionTimeout, maxConnections);
            FullPostBack();
        }, "");
    }
}
