/*
 * Edits the recycling settings of one IIS application pool. GetApplicationPool loads the pool's
 * periodic-restart limits, schedule times and recycle-logging flags into checkbox and textbox
 * pairs. Each TextChanged handler range-checks its field and unchecks the pair when the value
 * works out to zero or empty, and Page_PreRender then enables textboxes and log checkboxes from
 * the value checkboxes. btnOk_Click requires a value in every checked field and sends all the
 * settings to IIS.SetApplicationPoolRecycling. hfSelectedAppPool keeps the pool name across
 * postbacks, and hfRecycleAppPoolSelTab keeps the tab index these methods set.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;
using System.Web.Profile;

public partial class web_parts_AppPools_Recycling : WebPartUserControl
{
    protected DefaultProfile Profile
    {
        get { return Context.Profile as DefaultProfile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    public string ModalID { get; set; }

    /// <summary>
    /// Skips reloading when hfSelectedAppPool already holds this pool, which keeps unsaved edits
    /// across postbacks. Loading a new pool resets the tab index to "0".
    /// </summary>
    public void GetApplicationPool(string name)
    {
        if (hfSelectedAppPool.Value == name)
            return;

        hfSelectedAppPool.Value = name;
        hfRecycleAppPoolSelTab.Value = "0";

        ApplicationPool pool = IIS.GetApplicationPoolByName(name);
        
        ApplicationPoolPeriodicRestart periodicRestart = pool.Recycling.PeriodicRestart;
        RecyclingLogEventOnRecycle logEventOnRecycle = pool.Recycling.LogEventOnRecycle;
        
        // Whole minutes, as the field is read and saved, e.g. 90 s shows as "1". A zero value in
        // any field is shown blank so its checkbox starts unchecked.
        tbTimeInterval.Text = ((long)periodicRestart.Time.TotalMinutes).ToString();
        
        if (tbTimeInterval.Text == "0") 
            tbTimeInterval.Text = "";

        tbNumRequests.Text = periodicRestart.Requests.ToString();
        
        if (tbNumRequests.Text == "0") 
            tbNumRequests.Text = "";

        tbVirtualMemoryUsage.Text = periodicRestart.Memory.ToString();
        
        if (tbVirtualMemoryUsage.Text == "0") 
            tbVirtualMemoryUsage.Text = "";

        tbPrivateMemoryUsage.Text = periodicRestart.PrivateMemory.ToString();
        
        if (tbPrivateMemoryUsage.Text == "0") 
            tbPrivateMemoryUsage.Text = "";

        var schedules = new StringBuilder();

        // Each schedule TimeSpan is added to DateTime.MinValue only so it can be formatted as a
        // short time in the current culture. For example, 13:30 and 06:00 become "1:30 PM;6:00 AM"
        // under en-US once the trailing semicolon is trimmed.
        foreach (Schedule schedule in periodicRestart.Schedule)
        {
            schedules.Append(DateTime.MinValue.Add(schedule.Time).ToShortTimeString() + ";");
        }

        tbSpecificTimes.Text = schedules.ToString().TrimEnd(";".ToCharArray());

        // The value checkboxes follow the text, so a field left blank by the zero rule starts
        // unchecked.
        cbTimeInterval.Checked = tbTimeInterval.Text.Length > 0;
        cbNumRequests.Checked = tbNumRequests.Text.Length > 0;
        cbSpecificTimes.Checked = tbSpecificTimes.Text.Length > 0;
        cbVirtualMemoryUsage.Checked = tbVirtualMemoryUsage.Text.Length > 0;
        cbPrivateMemoryUsage.Checked = tbPrivateMemoryUsage.Text.Length > 0;

        // Each log checkbox mirrors one bit of the LogEventOnRecycle flags value, and each bit is
        // tested on its own.
        cbLogRegularTimeIntervals.Checked = logEventOnRecycle.HasFlag(RecyclingLogEventOnRecycle.Time);
        cbLogScheduledTimes.Checked = logEventOnRecycle.HasFlag(RecyclingLogEventOnRecycle.Schedule);
        cbLogNumOfRequests.Checked = logEventOnRecycle.HasFlag(RecyclingLogEventOnRecycle.Requests);
        cbLogVirtualMemoryUsage.Checked = logEventOnRecycle.HasFlag(RecyclingLogEventOnRecycle.Memory);
        cbLogPrivateMemoryUsage.Checked = logEventOnRecycle.HasFlag(RecyclingLogEventOnRecycle.PrivateMemory);
        cbLogOnDemand.Checked = logEventOnRecycle.HasFlag(RecyclingLogEventOnRecycle.OnDemand);
        cbLogConfigurationChanged.Checked = logEventOnRecycle.HasFlag(RecyclingLogEventOnRecycle.ConfigChange);
        cbLogUnhealthyIsapi.Checked = logEventOnRecycle.HasFlag(RecyclingLogEventOnRecycle.IsapiUnhealthy);
    }

    private void ShowError(string errorSource, string errorDescription)
    {
        litErrors.Text = string.Format("<strong>{0}</strong> {1}",
                                       Server.HtmlEncode(errorSource),
                                       Server.HtmlEncode(errorDescription));

        phErrors.Visible = true;
    }

    /// <summary>
    /// Runs after the TextChanged handlers, so a checkbox they cleared disables its textbox and
    /// matching log checkbox in the same response. The on-demand, configuration-change and
    /// unhealthy-ISAPI log checkboxes have no value field and are not changed here.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        tbTimeInterval.Enabled = cbTimeInterval.Checked;
        tbNumRequests.Enabled = cbNumRequests.Checked;
        tbSpecificTimes.Enabled = cbSpecificTimes.Checked;
        tbVirtualMemoryUsage.Enabled = cbVirtualMemoryUsage.Checked;
        tbPrivateMemoryUsage.Enabled = cbPrivateMemoryUsage.Checked;
        
        cbLogRegularTimeIntervals.Enabled = tbTimeInterval.Enabled;
        lblcbLogRegularTimeIntervals.Enabled = tbTimeInterval.Enabled;
        
        cbLogNumOfRequests.Enabled = tbNumRequests.Enabled;
        lblcbLogNumOfRequests.Enabled = tbNumRequests.Enabled;
        
        cbLogScheduledTimes.Enabled = tbSpecificTimes.Enabled;
        lblcbLogScheduledTimes.Enabled = tbSpecificTimes.Enabled;
        
        cbLogVirtualMemoryUsage.Enabled = tbVirtualMemoryUsage.Enabled;
        lblcbLogVirtualMemoryUsage.Enabled = tbVirtualMemoryUsage.Enabled;
        
        cbLogPrivateMemoryUsage.Enabled = tbPrivateMemoryUsage.Enabled;
        lblcbLogPrivateMemoryUsage.Enabled = tbPrivateMemoryUsage.Enabled;

        // Registered under the key "tab" with this control's type, and skipped when the page
        // already reports that key as registered.
        if (!Page.ClientScript.IsStartupScriptRegistered("tab"))
            ScriptManager.RegisterStartupScript(Page, GetType(), "tab", "recycleAppPoolSelTabScript();", true);
    }
    
    protected void tbTimeInterval_TextChanged(object sender, EventArgs e)
    {
        var time = tbTimeInterval.Text.Trim();
        long value = -1;

        // TryParse sets value to 0 on failure, replacing the -1. Text such as "abc" or ""
        // therefore raises no alert but unchecks the box. "-5" or "500000" raises the alert and
        // resets the text to "1740", and the checkbox stays as it was.
        long.TryParse(time, out value);

        if (value < 0 || value > 432000)
        {
            Alert("Time interval must be between 0 and 432000 minutes.", "Application Message");
            tbTimeInterval.Text = "1740";
        }
           
        if (value == 0) 
            cbTimeInterval.Checked = false;
    }

    protected void tbNumRequests_TextChanged(object sender, EventArgs e)
    {
        var num = tbNumRequests.Text.Trim();
        long value = -1;

        // Follows the same pattern as the time interval, with an upper bound of 4294967295, the
        // largest 32-bit unsigned value. An out-of-range value resets the text to "0", but because
        // the parsed value is nonzero the checkbox is not unchecked.
        long.TryParse(num, out value);

        if (value < 0 || value > 4294967295)
        {
            Alert("Number of requests must be between 0 and 4294967295.", "Application Message");
            tbNumRequests.Text = "0";
        }
           
        if (value == 0) 
            cbNumRequests.Checked = false;
    }

    protected void tbSpecificTimes_TextChanged(object sender, EventArgs e)
    {
        // Splits on semicolons, dropping empty pieces, then parses each piece with
        // DateTime.TryParse in the current culture and rewrites it as a short time. The loop stops
        // at the first unparsable piece and keeps only the entries before it, so "8:00;abc;17:00"
        // becomes "8:00 AM" under en-US and raises the alert.
        var schedulesRaw = tbSpecificTimes.Text.Trim().Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        var schedulesSb = new StringBuilder();
        DateTime date;
        bool hasError = false;

        foreach (var time in schedulesRaw)
        {
            var valid = DateTime.TryParse(time, out date);

            if (!valid)
            {
                hasError = true;
                break;
            }
            
            schedulesSb.Append(date.ToShortTimeString() + ";");
        }

        var schedules = schedulesSb.ToString().TrimEnd(";".ToCharArray());

        tbSpecificTimes.Text = schedules;

        if (hasError)
            Alert("Specified schedule string is invalid. Type a valid schedule.", "Application Message");

        // A schedule reduced to nothing unchecks Specific times, just as a zero does for the
        // numeric fields.
        if (schedules.Trim().Length == 0)
            cbSpecificTimes.Checked = false;
    }

    protected void tbVirtualMemoryUsage_TextChanged(object sender, EventArgs e)
    {
        var mem = tbVirtualMemoryUsage.Text.Trim();
        long value = -1;

        // Memory limits use the same 0 to 4294967295 range as requests, in KB according to the
        // alert text. Failed parses, including numbers too large for a long, count as 0.
        long.TryParse(mem, out value);

        if (value < 0 || value > 4294967295)
        {
            Alert("Value of virtual memory usage (KB) must be between 0 and 4294967295.", "Application Message");
            tbVirtualMemoryUsage.Text = "0";
        }
           
        if (value == 0) 
            cbVirtualMemoryUsage.Checked = false;
    }

    protected void tbPrivateMemoryUsage_TextChanged(object sender, EventArgs e)
    {
        var mem = tbPrivateMemoryUsage.Text.Trim();
        long value = -1;

        // Uses the same range and the same reset-to-"0" behaviour as the virtual memory field.
        long.TryParse(mem, out value);

        if (value < 0 || value > 4294967295)
        {
            Alert("Value of private memory usage (KB) must be between 0 and 4294967295.", "Application Message");
            tbPrivateMemoryUsage.Text = "0";
        }
           
        if (value == 0) 
            cbPrivateMemoryUsage.Checked = false;
    }

    /// <summary>
    /// Checks the fields in a fixed order and stops at the first one whose checkbox is ticked but
    /// whose text is blank. It switches hfRecycleAppPoolSelTab to the tab that holds that field:
    /// "0" for time, requests and schedule, "1" for the memory fields.
    /// </summary>
    protected void btnOk_Click(object sender, EventArgs e)
    {
        // The pool name comes from the hidden field set by GetApplicationPool, not from a visible
        // control.
        var poolName = hfSelectedAppPool.Value;
        
        // Hides any earlier error so that only a new failure shows.
        phErrors.Visible = false;

        if (cbTimeInterval.Checked && tbTimeInterval.Text.Trim().Length == 0)
        {
            hfRecycleAppPoolSelTab.Value = "0";
            tbTimeInterval.Focus();
            ShowError("Regular time intervals", "Value is missing");

            return;
        }

        if (cbNumRequests.Checked && tbNumRequests.Text.Trim().Length == 0)
        {
            hfRecycleAppPoolSelTab.Value = "0";
            tbNumRequests.Focus();
            ShowError("Fixed number of requests", "Value is missing");

            return;
        }

        if (cbSpecificTimes.Checked && tbSpecificTimes.Text.Trim().Length == 0)
        {
            hfRecycleAppPoolSelTab.Value = "0";
            tbSpecificTimes.Focus();
            ShowError("Specific times", "Value is missing");

            return;
        }

        if (cbVirtualMemoryUsage.Checked && tbVirtualMemoryUsage.Text.Trim().Length == 0)
        {
            hfRecycleAppPoolSelTab.Value = "1";
            tbVirtualMemoryUsage.Focus();
            ShowError("Virtual memory usage", "Value is missing");

            return;
        }

        if (cbPrivateMemoryUsage.Checked && tbPrivateMemoryUsage.Text.Trim().Length == 0)
        {
            hfRecycleAppPoolSelTab.Value = "1";
            tbPrivateMemoryUsage.Focus();
            ShowError("Private memory usage", "Value is missing");

            return;
        }

        // Convert.ToInt64 throws on non-numeric or overflowing text, and those exceptions occur
        // inside this lambda passed to ActionWithErrorHandling.
        ActionWithErrorHandling(() =>
                                    {
                                        // An unchecked field is sent as 0, or as an empty
                                        // schedule, whatever its text holds.
                                        var timeInterval = (cbTimeInterval.Checked
                                                                ? Convert.ToInt64(tbTimeInterval.Text.Trim())
                                                                : 0);

                                        var numOfRequests = (cbNumRequests.Checked
                                                                 ? Convert.ToInt64(tbNumRequests.Text.Trim())
                                                                 : 0);

                                        var scheduleTimes = (cbSpecificTimes.Checked ? tbSpecificTimes.Text.Trim() : "");

                                        var virtualMemoryUsage = (cbVirtualMemoryUsage.Checked
                                                                      ? Convert.ToInt64(tbVirtualMemoryUsage.Text.Trim())
                                                                      : 0);

                                        var privateMemoryUsage = (cbPrivateMemoryUsage.Checked
                                                                      ? Convert.ToInt64(tbPrivateMemoryUsage.Text.Trim())
                                                                      : 0);

                                        // A log flag is sent only when its checkbox is both
                                        // enabled and checked. Enabled here is the state
                                        // Page_PreRender set on the previous render, kept in view
                                        // state, because this handler runs before this request's
                                        // PreRender.
                                        var logRegularTimeIntervals = cbLogRegularTimeIntervals.Enabled &&
                                                                      cbLogRegularTimeIntervals.Checked;

                                        var logScheduledTimes = cbLogScheduledTimes.Enabled && cbLogScheduledTimes.Checked;

                                        var logVirtualMemoryUsage = cbLogVirtualMemoryUsage.Enabled &&
                                                                    cbLogVirtualMemoryUsage.Checked;

                                        var logPrivateMemoryUsage = cbLogPrivateMemoryUsage.Enabled &&
                                                                    cbLogPrivateMemoryUsage.Checked;

                                        var logNumOfRequests = cbLogNumOfRequests.Enabled && cbLogNumOfRequests.Checked;
                                        var logOnDemand = cbLogOnDemand.Enabled && cbLogOnDemand.Checked;
                                        var logConfigurationChanged = cbLogConfigurationChanged.Enabled && cbLogConfigurationChanged.Checked;

                                        var logUnhealthyIsapi = cbLogUnhealthyIsapi.Enabled &&
                                                                cbLogUnhealthyIsapi.Checked;

                                        IIS.SetApplicationPoolRecycling(poolName, timeInterval, numOfRequests, scheduleTimes, virtualMemoryUsage, privateMemoryUsage, logRegularTimeIntervals, logScheduledTimes,
                                            logVirtualMemoryUsage, logPrivateMemoryUsage, logNumOfRequests, logOnDemand,
                                            logConfigurationChanged, logUnhealthyIsapi, null);

                                        // Clears the shared selection so the pool list stops
                                        // highlighting this pool, and returns the tab to "0"
                                        // before the full postback.
                                        CurrentPage.PageViewState["selected_pool"] = null;
                                        hfRecycleAppPoolSelTab.Value = "0";

                                        FullPostBack();

                                        return;
                                    }, "");
    }
}
