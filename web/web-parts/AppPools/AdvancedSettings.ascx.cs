/*
 * Loads the advanced settings of one application pool, or of the pool defaults, into a form of
 * drop-downs and text boxes, and saves that form back. GetApplicationPool fills the form: in
 * defaults mode through getApplicationPoolDefaults, otherwise from the named pool. Each setting
 * maps to a fixed drop-down index or to text in a set unit. btnOk_Click reads the controls back
 * and passes every value to one of two IIS calls, chosen by ForDefaults, which lives in view
 * state. The identity dialog checks a custom account and keeps it, with its password encrypted by
 * SimpleAES, in hidden fields for the save. The TextChanged handlers replace out-of-range text
 * with a bound and show an alert.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;
using System.Security.Principal;

public partial class web_parts_AppPools_AdvancedSettings : WebPartUserControl {

    /// <summary>
    /// An ordinary auto-property: its value is held only by this control instance and is not kept
    /// in view state, so it must be set again on each request if it is needed.
    /// </summary>
    public string ModalID {
        get;
        set;
    }

    /// <summary>
    /// The heading depends only on ForDefaults, which comes from view state, so the title follows
    /// the mode set on an earlier request even when nothing sets it on this one.
    /// </summary>
    public string GetTitle() {

        // In defaults mode no pool name is shown or used. The save goes to the pool defaults
        // instead of a named pool.
        if (ForDefaults) {
            return "Application Pool Defaults";
        } else {
            return "Advanced Settings";
        } // end if
        
    }

    /// <summary>
    /// Selects both the load path in GetApplicationPool and the save call in btnOk_Click. It must
    /// be set before GetApplicationPool is called, or the form is filled from a named pool while
    /// the save goes to the defaults, or the other way round.
    /// </summary>
    public bool ForDefaults {
        get {
            // ViewState starts unset, so this defaults to false, meaning a named pool, and the
            // value survives postbacks.
            if (ViewState["for_defaults"] == null)
            {
                // Storing false here means the unboxing cast below always finds a boolean.
                // Unboxing a null entry to a bool would throw.
                ViewState["for_defaults"] = false;
            }
            return (Boolean)ViewState["for_defaults"];
        }
        set {
            // Written to ViewState, not a field, so the mode reaches btnOk_Click on the later
            // postback that saves the dialog.
            ViewState["for_defaults"] = value;
        }
    }


    /// <summary>
    /// Each Schedule time is a TimeSpan offset from midnight. Adding it to DateTime.MinValue lets
    /// it be printed as a clock time, e.g. 02:30:00 becomes "2:30 AM" under en-US, joined by ';'
    /// with the trailing separator trimmed. An empty collection gives an empty string.
    /// </summary>
    private string getSchedules(ScheduleCollection sc) {
        StringBuilder sb = new StringBuilder();
        foreach (Schedule s in sc) {
            // Schedule.Time is only a time of day, so the date part from DateTime.MinValue is
            // never printed. For example, 14:00:00 gives 1/1/0001 2:00 PM, and ToShortTimeString
            // keeps only "2:00 PM".
            DateTime time = DateTime.MinValue.Add(s.Time);
            // The ';' separator here is the one tbSpecificTimes_TextChanged splits on. The time
            // format follows the current culture, so a 24-hour culture shows "14:00" instead of
            // "2:00 PM".
            sb.Append(time.ToShortTimeString() + ";");
        }

        return sb.ToString().TrimEnd(";".ToCharArray());

    }

    /// <summary>
    /// Fills every control of the form from IIS.ApplicationPoolDefaults. It writes the same
    /// controls with the same index mappings as the named-pool branch of GetApplicationPool. The
    /// differences are that the name row is hidden and the name box is emptied.
    /// </summary>
    private void getApplicationPoolDefaults()
    {
        ApplicationPoolDefaults p = IIS.ApplicationPoolDefaults;
        
        // The defaults have no name, so the name row is hidden. The named-pool branch of
        // GetApplicationPool makes it visible again, so switching modes on the same control
        // instance works both ways.
        phName.Visible = false;
        string runtimeVersion = p.ManagedRuntimeVersion;
        bool enable32Bit      = p.Enable32BitAppOnWin64;
        bool integratedMode   = (p.ManagedPipelineMode == ManagedPipelineMode.Integrated);
        long queueLength      = p.QueueLength;
        bool startOnDemand    = (p.StartMode == StartMode.OnDemand);
       
        // The runtime string is matched by substring, so "v4.0" maps to index 0 and "v2.0" to
        // index 1. Anything else, including an empty string for no managed code, maps to index 2.
        if (runtimeVersion.Contains("v4"))
        {
            ddlClrVersion.SelectedIndex = 0;
        }
        else if (runtimeVersion.Contains("v2"))
        {
            ddlClrVersion.SelectedIndex = 1;
        }
        else
        {
            ddlClrVersion.SelectedIndex = 2;
        }

        // In every true/false drop-down of this form, index 0 means true and index 1 means false.
        // btnOk_Click tests SelectedValue against "true", so the items must keep that order and
        // those values, or a loaded setting would save as its opposite.
        if (enable32Bit)
        {
            ddlEnable32Bit.SelectedIndex = 0;
        }
        else
        {
            ddlEnable32Bit.SelectedIndex = 1;
        } // end if


        // Integrated is index 0. Any other pipeline mode shows as index 1, which btnOk_Click saves
        // as Classic because its value is not "integrated".
        if (integratedMode)
        {
            ddlManagedPipeline.SelectedIndex = 0;
        }
        else
        {
            ddlManagedPipeline.SelectedIndex = 1;
        } // end if

        // Emptied so that a pool name left by an earlier load of a named pool does not show in the
        // defaults form.
        tbName.Text = "";
       
        tbQueueLength.Text = queueLength.ToString();
        
        // OnDemand is index 0. Every other start mode shows as index 1, and btnOk_Click saves any
        // value other than "ondemand" as AlwaysRunning.
        if (startOnDemand)
        {
            ddlStartMode.SelectedIndex = 0;
        }
        else
        {
            ddlStartMode.SelectedIndex = 1;
        } // end if

        // The stored CPU limit is in thousandths of a percent, so 50000 displays as 50.
        // btnOk_Click passes the percent value on unscaled.
        long limitPercent        = (p.Cpu.Limit / 1000L);
        ProcessorAction action   = p.Cpu.Action;
        TimeSpan resetInterval   = p.Cpu.ResetInterval;
        bool affinityEnabled     = p.Cpu.SmpAffinitized;
        long affinityMask        = p.Cpu.SmpProcessorAffinityMask;
        long affinityMask64      = p.Cpu.SmpProcessorAffinityMask2;

        tbLimitPercent.Text = limitPercent.ToString();

        // The switch has no default case. An action outside these four leaves ddlLimitAction at
        // the index it had from the previous load or from the markup.
        switch (action)
        {
            case ProcessorAction.NoAction:
                ddlLimitAction.SelectedIndex = 0;
                break;
            case ProcessorAction.KillW3wp:
                ddlLimitAction.SelectedIndex = 1;
                break;
            case ProcessorAction.Throttle:
                ddlLimitAction.SelectedIndex = 2;
                break;
            case ProcessorAction.ThrottleUnderLoad:
                ddlLimitAction.SelectedIndex = 3;
                break;
        }

        // The reset interval is shown in whole minutes, and the cast to long drops any remainder.
        // For example, 90 seconds is 1.5 minutes and shows as 1.
        tbLimitInterval.Text = ((long)resetInterval.TotalMinutes).ToString();

        if (affinityEnabled)
        {
            ddlProcessorAffinity.SelectedIndex = 0;
        }
        else
        {
            ddlProcessorAffinity.SelectedIndex = 1;
        } // end if

        // Both masks are shown as plain decimal numbers. The TextChanged checks for these boxes
        // accept only 0 to 4294967295.
        tbProcessorAffinityMask.Text = affinityMask.ToString();
        tbProcessorAffinityMask64.Text = affinityMask64.ToString();


        /* -- Processing Model -- */

        bool idleTimeoutReachedLogging           = (p.ProcessModel.LogEventOnProcessModel == ProcessModelLogEventOnProcessModel.IdleTimeout);
        ProcessModelIdentityType identityType    = p.ProcessModel.IdentityType;
        TimeSpan idleTimeoutMinutes              = p.ProcessModel.IdleTimeout;
        bool idleTimeoutTerminate                = (p.ProcessModel.IdleTimeoutAction == IdleTimeoutAction.Terminate);
        bool loadUserProfile                     = p.ProcessModel.LoadUserProfile;
        long maxWorkerProcesses                  = p.ProcessModel.MaxProcesses;
        bool pingingEnabled                      = p.ProcessModel.PingingEnabled;
        TimeSpan pingMaxResponse                 = p.ProcessModel.PingResponseTime;
        TimeSpan pingPeriod                      = p.ProcessModel.PingInterval;
        TimeSpan shutdownTimeLimit               = p.ProcessModel.ShutdownTimeLimit;
        TimeSpan startupTimeLimit                = p.ProcessModel.StartupTimeLimit;

        if (idleTimeoutReachedLogging)
        {
            ddlIdleTimeoutReached.SelectedIndex = 0;
        }
        else
        {
            ddlIdleTimeoutReached.SelectedIndex = 1;
        } // end if


        // The custom-account label is reset before the switch so that loading a pool without a
        // specific user does not keep the previous pool's "(name)" suffix.
        ddlIdentity.Items[4].Text = "Custom Account";

        // The same 0 to 4 order is used by btnOk_Click when it maps the selected index back to an
        // identity type. An identity type outside these five cases leaves the previous selection
        // in place.
        switch (identityType)
        {
            case ProcessModelIdentityType.LocalService:
                ddlIdentity.SelectedIndex = 0;
                break;

            case ProcessModelIdentityType.LocalSystem:
                ddlIdentity.SelectedIndex = 1;
                break;

            case ProcessModelIdentityType.NetworkService:
                ddlIdentity.SelectedIndex = 2;
                break;

            case ProcessModelIdentityType.ApplicationPoolIdentity:
                ddlIdentity.SelectedIndex = 3;
                break;

            case ProcessModelIdentityType.SpecificUser:
                // For a pool that already runs as a specific user, the name goes into the item
                // text and a hidden field, and the password is encrypted into another hidden
                // field. Because of this, saving without reopening the identity dialog keeps the
                // same account and password.
                string identityUsername = p.ProcessModel.UserName;
                ddlIdentity.SelectedIndex = 4;
                ddlIdentity.Items[4].Text = "Custom Account (" + identityUsername + ")";
                hfCustomAccountIdentity.Value = identityUsername;
                hfCustomAccountPassword.Value = new SimpleAES().Encrypt(p.ProcessModel.Password);
                break;
        }

        // The idle timeout is truncated to whole minutes, like the CPU interval. btnOk_Click
        // rebuilds it as a TimeSpan of that many minutes.
        tbIdleTimeoutMinutes.Text = ((long)idleTimeoutMinutes.TotalMinutes).ToString();

        // Terminate is index 0. Any other action shows as index 1, and btnOk_Click saves only the
        // value "suspend" as Suspend, with every other value saved as Terminate.
        if (idleTimeoutTerminate)
        {
            ddlIdleTimeoutAction.SelectedIndex = 0;
        }
        else
        {
            ddlIdleTimeoutAction.SelectedIndex = 1;
        } // end if

        if (loadUserProfile)
        {
            ddlLoadUserProfile.SelectedIndex = 0;
        }
        else
        {
            ddlLoadUserProfile.SelectedIndex = 1;
        } // end if

        tbMaxWorkProcesses.Text = maxWorkerProcesses.ToString();

        if (pingingEnabled)
        {
            ddlPingEnabled.SelectedIndex = 0;
        }
        else
        {
            ddlPingEnabled.SelectedIndex = 1;
        } // end if

        // These four use seconds and are not cast to long. A span that is not a whole number of
        // seconds keeps its fraction in the text, formatted by the current culture.
        tbPingMaxResponseTime.Text = pingMaxResponse.TotalSeconds.ToString();
        tbPingPeriod.Text = pingPeriod.TotalSeconds.ToString();
        tbShutdownTimeLimit.Text = shutdownTimeLimit.TotalSeconds.ToString();
        tbStartupTimeLimit.Text = startupTimeLimit.TotalSeconds.ToString();





        /* -- Application Pool Failure -- */

        bool orphaning                            = p.Failure.OrphanWorkerProcess;
        string orphanExe                          = p.Failure.OrphanActionExe;
        string orphanExeParams                    = p.Failure.OrphanActionParams;
        bool serviceUnavailableResponsetTypeReset = (p.Failure.LoadBalancerCapabilities == LoadBalancerCapabilities.TcpLevel);
        bool rapidFailProtectionEnabled           = p.Failure.RapidFailProtection;
        TimeSpan failureInterval                  = p.Failure.RapidFailProtectionInterval;
        long maxFailures                          = p.Failure.RapidFailProtectionMaxCrashes;
        string shutdownFilepath                   = p.Failure.AutoShutdownExe;
        string shutdownFileParams                 = p.Failure.AutoShutdownParams;

        // Orphaning, like the other booleans, follows the index 0 for true rule. The executable
        // and its parameters are shown as stored, including null or empty.
        if (orphaning)
        {
            ddlProcessOrphaningEnabled.SelectedIndex = 0;
        }
        else
        {
            ddlProcessOrphaningEnabled.SelectedIndex = 1;
        }

        tbOrphanExecutable.Text = orphanExe;
        tbOrphanParams.Text     = orphanExeParams;

        // TcpLevel is index 0. Any other load balancer capability shows as index 1, which the save
        // side maps to HttpLevel only if that item's value is "httplevel".
        if (serviceUnavailableResponsetTypeReset)
        {
            ddlServiceUnavailableResponseType.SelectedIndex = 0;
        }
        else
        {
            ddlServiceUnavailableResponseType.SelectedIndex = 1;
        } // end if

        if (rapidFailProtectionEnabled)
        {
            ddlRapidFailProtectionEnabled.SelectedIndex = 0;
        }
        else
        {
            ddlRapidFailProtectionEnabled.SelectedIndex = 1;
        } // end if

        // The rapid-fail interval is truncated to whole minutes. tbFailureInterval_TextChanged
        // accepts 1 to 144000 of those minutes.
        tbFailureInterval.Text           = ((long)failureInterval.TotalMinutes).ToString();
        tbMaximumFailures.Text           = maxFailures.ToString();
        tbShutdownExecutable.Text        = shutdownFilepath;
        tbShutdownExecutableParams.Text  = shutdownFileParams;



        /* -- Recycling -- */

        bool disableOverlappedReycle      = p.Recycling.DisallowOverlappingRotation;
        bool disableRecyclingConfig       = p.Recycling.DisallowRotationOnConfigChange;
        long privateMemoryLimit           = p.Recycling.PeriodicRestart.PrivateMemory;
        TimeSpan recycleTimeInterval      = p.Recycling.PeriodicRestart.Time;
        long requestLimit                 = p.Recycling.PeriodicRestart.Requests;
        ScheduleCollection specificTimes  = p.Recycling.PeriodicRestart.Schedule;
        // The memory limits and request count are shown as stored, with no unit conversion.
        // btnOk_Click reads them back with Convert.ToInt64 and passes them on unchanged.
        long virtualMemoryLimit           = p.Recycling.PeriodicRestart.Memory;
        // LogEventOnRecycle is a flags value. Each reason is tested by masking, so several reasons
        // can be on at once, e.g. Time|Memory sets both logRegularTime and logVirtualMemory.
        bool logConfigChange              = (((p.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.ConfigChange) == RecyclingLogEventOnRecycle.ConfigChange);
        bool logIsapiUnhealthy            = (((p.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.IsapiUnhealthy) == RecyclingLogEventOnRecycle.IsapiUnhealthy);
        bool logManualRecycle             = (((p.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.OnDemand) == RecyclingLogEventOnRecycle.OnDemand);
        bool logPrivateMemory             = (((p.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.PrivateMemory) == RecyclingLogEventOnRecycle.PrivateMemory);
        bool logRegularTime               = (((p.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.Time) == RecyclingLogEventOnRecycle.Time);
        bool logRequestLimitExceeded      = (((p.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.Requests) == RecyclingLogEventOnRecycle.Requests);
        bool logSpecificTime              = (((p.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.Schedule) == RecyclingLogEventOnRecycle.Schedule);
        bool logVirtualMemory             = (((p.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.Memory) == RecyclingLogEventOnRecycle.Memory);


        if (disableOverlappedReycle)
        {
            ddlDisableOverlappedRecycle.SelectedIndex = 0;
        }
        else
        {
            ddlDisableOverlappedRecycle.SelectedIndex = 1;
        } // end if

        if (disableRecyclingConfig)
        {
            ddlDisableRecyclingConfig.SelectedIndex = 0;
        }
        else
        {
            ddlDisableRecyclingConfig.SelectedIndex = 1;
        } // end if

        // The regular recycle time is shown in whole minutes. For example, 29 hours, the span
        // 1.05:00:00, shows as 1740.
        tbPrivateMemoryLimit.Text  = privateMemoryLimit.ToString();
        tbRegularTimeInterval.Text = ((long)recycleTimeInterval.TotalMinutes).ToString();
        tbRequestLimit.Text        = requestLimit.ToString();
        tbVirtualMemoryLimit.Text  = virtualMemoryLimit.ToString();
        // Gives an empty box when the pool has no scheduled recycle times.
        tbSpecificTimes.Text       = getSchedules(specificTimes);

        // Each of these eight drop-downs shows one flag tested above, so any combination of
        // reasons can be shown. The save side reads them back as eight separate booleans.
        if (logConfigChange)
        {
            ddlRecycleLogConfigChange.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogConfigChange.SelectedIndex = 1;
        } // end if

        if (logIsapiUnhealthy)
        {
            ddlRecycleLogIsapiUnhealthy.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogIsapiUnhealthy.SelectedIndex = 1;
        } // end if

        if (logManualRecycle)
        {
            ddlRecycleLogManualRecycle.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogManualRecycle.SelectedIndex = 1;
        } // end if

        if (logPrivateMemory)
        {
            ddlRecycleLogPrivateMemory.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogPrivateMemory.SelectedIndex = 1;
        } // end if

        if (logRegularTime)
        {
            ddlRecycleLogRegularTimeInterval.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogRegularTimeInterval.SelectedIndex = 1;
        } // end if

        if (logRequestLimitExceeded)
        {
            ddlRecycleLogRequestLimitExceeded.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogRequestLimitExceeded.SelectedIndex = 1;
        } // end if

        if (logSpecificTime)
        {
            ddlRecycleLogSpecificTime.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogSpecificTime.SelectedIndex = 1;
        } // end if

        if (logVirtualMemory)
        {
            ddlRecycleLogVirtualMemory.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogVirtualMemory.SelectedIndex = 1;
        } // end if


    }

    /// <summary>
    /// Fills the form for either mode. The named-pool branch runs the same field mapping as
    /// getApplicationPoolDefaults, and also records the pool name for the later save and shows it
    /// in the name box.
    /// </summary>
    public void GetApplicationPool(string name) {


        if (ForDefaults)
        {
            // Defaults mode returns early and ignores name. hfSelectedAppPool is not updated here,
            // so the save relies on ForDefaults and not on that field.
            getApplicationPoolDefaults();
            return;
        } else
        {
            // btnOk_Click takes the pool to save from this hidden field, not from tbName. Editing
            // the name box therefore does not change which pool is saved.
            hfSelectedAppPool.Value = name;

            // Undoes the hiding done by getApplicationPoolDefaults when the same control was last
            // used for defaults.
            phName.Visible = true;
        
            ApplicationPool ap = IIS.GetApplicationPoolByName(name);
            string runtimeVersion = ap.ManagedRuntimeVersion;
            bool enable32Bit      = ap.Enable32BitAppOnWin64;
            bool integratedMode   = (ap.ManagedPipelineMode == ManagedPipelineMode.Integrated);
            long queueLength      = ap.QueueLength;
            bool startOnDemand    = (ap.StartMode == StartMode.OnDemand);
       
        // From here on this block repeats getApplicationPoolDefaults for a named pool. The index
        // mappings in both places and in btnOk_Click must change together.
        if (runtimeVersion.Contains("v4"))
        {
            ddlClrVersion.SelectedIndex = 0;
        }
        else if (runtimeVersion.Contains("v2"))
        {
            ddlClrVersion.SelectedIndex = 1;
        }
        else
        {
            ddlClrVersion.SelectedIndex = 2;
        }

        if (enable32Bit)
        {
            ddlEnable32Bit.SelectedIndex = 0;
        }
        else
        {
            ddlEnable32Bit.SelectedIndex = 1;
        } // end if


        if (integratedMode)
        {
            ddlManagedPipeline.SelectedIndex = 0;
        }
        else
        {
            ddlManagedPipeline.SelectedIndex = 1;
        } // end if

        // Shown for display. The value the save uses is the hidden field set above.
        tbName.Text = name;
       
        tbQueueLength.Text = queueLength.ToString();
        
        if (startOnDemand)
        {
            ddlStartMode.SelectedIndex = 0;
        }
        else
        {
            ddlStartMode.SelectedIndex = 1;
        } // end if

        // The same thousandths-to-percent division as for the defaults. For example, a stored
        // limit of 25000 shows as 25.
        long limitPercent        = (ap.Cpu.Limit / 1000L);
        ProcessorAction action   = ap.Cpu.Action;
        TimeSpan resetInterval   = ap.Cpu.ResetInterval;
        bool affinityEnabled     = ap.Cpu.SmpAffinitized;
        long affinityMask        = ap.Cpu.SmpProcessorAffinityMask;
        long affinityMask64      = ap.Cpu.SmpProcessorAffinityMask2;

        tbLimitPercent.Text = limitPercent.ToString();

        // As in the defaults path, an action outside the four cases keeps the earlier selection.
        switch (action)
        {
            case ProcessorAction.NoAction:
                ddlLimitAction.SelectedIndex = 0;
                break;
            case ProcessorAction.KillW3wp:
                ddlLimitAction.SelectedIndex = 1;
                break;
            case ProcessorAction.Throttle:
                ddlLimitAction.SelectedIndex = 2;
                break;
            case ProcessorAction.ThrottleUnderLoad:
                ddlLimitAction.SelectedIndex = 3;
                break;
        }

        tbLimitInterval.Text = ((long)resetInterval.TotalMinutes).ToString();

        if (affinityEnabled)
        {
            ddlProcessorAffinity.SelectedIndex = 0;
        }
        else
        {
            ddlProcessorAffinity.SelectedIndex = 1;
        } // end if

        tbProcessorAffinityMask.Text = affinityMask.ToString();
        tbProcessorAffinityMask64.Text = affinityMask64.ToString();


        /* -- Processing Model -- */

        bool idleTimeoutReachedLogging           = (ap.ProcessModel.LogEventOnProcessModel == ProcessModelLogEventOnProcessModel.IdleTimeout);
        ProcessModelIdentityType identityType    = ap.ProcessModel.IdentityType;
        TimeSpan idleTimeoutMinutes              = ap.ProcessModel.IdleTimeout;
        bool idleTimeoutTerminate                = (ap.ProcessModel.IdleTimeoutAction == IdleTimeoutAction.Terminate);
        bool loadUserProfile                     = ap.ProcessModel.LoadUserProfile;
        long maxWorkerProcesses                  = ap.ProcessModel.MaxProcesses;
        bool pingingEnabled                      = ap.ProcessModel.PingingEnabled;
        TimeSpan pingMaxResponse                 = ap.ProcessModel.PingResponseTime;
        TimeSpan pingPeriod                      = ap.ProcessModel.PingInterval;
        TimeSpan shutdownTimeLimit               = ap.ProcessModel.ShutdownTimeLimit;
        TimeSpan startupTimeLimit                = ap.ProcessModel.StartupTimeLimit;

        if (idleTimeoutReachedLogging)
        {
            ddlIdleTimeoutReached.SelectedIndex = 0;
        }
        else
        {
            ddlIdleTimeoutReached.SelectedIndex = 1;
        } // end if


        // Reset here too, before the switch. Otherwise a pool with a built-in identity would still
        // show the account name of a pool loaded before it.
        ddlIdentity.Items[4].Text = "Custom Account";

        switch (identityType)
        {
            case ProcessModelIdentityType.LocalService:
                ddlIdentity.SelectedIndex = 0;
                break;

            case ProcessModelIdentityType.LocalSystem:
                ddlIdentity.SelectedIndex = 1;
                break;

            case ProcessModelIdentityType.NetworkService:
                ddlIdentity.SelectedIndex = 2;
                break;

            case ProcessModelIdentityType.ApplicationPoolIdentity:
                ddlIdentity.SelectedIndex = 3;
                break;

            case ProcessModelIdentityType.SpecificUser:
                string identityUsername = ap.ProcessModel.UserName;
                ddlIdentity.SelectedIndex = 4;
                ddlIdentity.Items[4].Text = "Custom Account (" + identityUsername + ")";
                hfCustomAccountIdentity.Value = identityUsername;
                // SimpleAES makes a new IV on each call, so this hidden value differs on every
                // load even for the same password. Only Decrypt in btnOk_Click turns it back into
                // the password.
                hfCustomAccountPassword.Value = new SimpleAES().Encrypt(ap.ProcessModel.Password);
                break;
        }

        tbIdleTimeoutMinutes.Text = ((long)idleTimeoutMinutes.TotalMinutes).ToString();

        if (idleTimeoutTerminate)
        {
            ddlIdleTimeoutAction.SelectedIndex = 0;
        }
        else
        {
            ddlIdleTimeoutAction.SelectedIndex = 1;
        } // end if

        if (loadUserProfile)
        {
            ddlLoadUserProfile.SelectedIndex = 0;
        }
        else
        {
            ddlLoadUserProfile.SelectedIndex = 1;
        } // end if

        tbMaxWorkProcesses.Text = maxWorkerProcesses.ToString();

        if (pingingEnabled)
        {
            ddlPingEnabled.SelectedIndex = 0;
        }
        else
        {
            ddlPingEnabled.SelectedIndex = 1;
        } // end if

        // Seconds again, matching the Convert.ToInt32 second counts that btnOk_Click builds the
        // TimeSpans from.
        tbPingMaxResponseTime.Text = pingMaxResponse.TotalSeconds.ToString();
        tbPingPeriod.Text = pingPeriod.TotalSeconds.ToString();
        tbShutdownTimeLimit.Text = shutdownTimeLimit.TotalSeconds.ToString();
        tbStartupTimeLimit.Text = startupTimeLimit.TotalSeconds.ToString();





        /* -- Application Pool Failure -- */

        bool orphaning                            = ap.Failure.OrphanWorkerProcess;
        string orphanExe                          = ap.Failure.OrphanActionExe;
        string orphanExeParams                    = ap.Failure.OrphanActionParams;
        bool serviceUnavailableResponsetTypeReset = (ap.Failure.LoadBalancerCapabilities == LoadBalancerCapabilities.TcpLevel);
        bool rapidFailProtectionEnabled           = ap.Failure.RapidFailProtection;
        TimeSpan failureInterval                  = ap.Failure.RapidFailProtectionInterval;
        long maxFailures                          = ap.Failure.RapidFailProtectionMaxCrashes;
        string shutdownFilepath                   = ap.Failure.AutoShutdownExe;
        string shutdownFileParams                 = ap.Failure.AutoShutdownParams;

        if (orphaning)
        {
            ddlProcessOrphaningEnabled.SelectedIndex = 0;
        }
        else
        {
            ddlProcessOrphaningEnabled.SelectedIndex = 1;
        }

        tbOrphanExecutable.Text = orphanExe;
        tbOrphanParams.Text     = orphanExeParams;

        if (serviceUnavailableResponsetTypeReset)
        {
            ddlServiceUnavailableResponseType.SelectedIndex = 0;
        }
        else
        {
            ddlServiceUnavailableResponseType.SelectedIndex = 1;
        } // end if

        if (rapidFailProtectionEnabled)
        {
            ddlRapidFailProtectionEnabled.SelectedIndex = 0;
        }
        else
        {
            ddlRapidFailProtectionEnabled.SelectedIndex = 1;
        } // end if

        // Minutes for the failure interval, as in the defaults path. For example, 00:05:00 shows
        // as 5.
        tbFailureInterval.Text           = ((long)failureInterval.TotalMinutes).ToString();
        tbMaximumFailures.Text           = maxFailures.ToString();
        tbShutdownExecutable.Text        = shutdownFilepath;
        tbShutdownExecutableParams.Text  = shutdownFileParams;



        /* -- Recycling -- */

        bool disableOverlappedReycle      = ap.Recycling.DisallowOverlappingRotation;
        bool disableRecyclingConfig       = ap.Recycling.DisallowRotationOnConfigChange;
        long privateMemoryLimit           = ap.Recycling.PeriodicRestart.PrivateMemory;
        TimeSpan recycleTimeInterval      = ap.Recycling.PeriodicRestart.Time;
        long requestLimit                 = ap.Recycling.PeriodicRestart.Requests;
        ScheduleCollection specificTimes  = ap.Recycling.PeriodicRestart.Schedule;
        long virtualMemoryLimit           = ap.Recycling.PeriodicRestart.Memory;
        bool logConfigChange              = (((ap.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.ConfigChange) == RecyclingLogEventOnRecycle.ConfigChange);
        bool logIsapiUnhealthy            = (((ap.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.IsapiUnhealthy) == RecyclingLogEventOnRecycle.IsapiUnhealthy);
        bool logManualRecycle             = (((ap.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.OnDemand) == RecyclingLogEventOnRecycle.OnDemand);
        bool logPrivateMemory             = (((ap.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.PrivateMemory) == RecyclingLogEventOnRecycle.PrivateMemory);
        bool logRegularTime               = (((ap.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.Time) == RecyclingLogEventOnRecycle.Time);
        bool logRequestLimitExceeded      = (((ap.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.Requests) == RecyclingLogEventOnRecycle.Requests);
        bool logSpecificTime              = (((ap.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.Schedule) == RecyclingLogEventOnRecycle.Schedule);
        bool logVirtualMemory             = (((ap.Recycling.LogEventOnRecycle) & RecyclingLogEventOnRecycle.Memory) == RecyclingLogEventOnRecycle.Memory);


        if (disableOverlappedReycle)
        {
            ddlDisableOverlappedRecycle.SelectedIndex = 0;
        }
        else
        {
            ddlDisableOverlappedRecycle.SelectedIndex = 1;
        } // end if

        if (disableRecyclingConfig)
        {
            ddlDisableRecyclingConfig.SelectedIndex = 0;
        }
        else
        {
            ddlDisableRecyclingConfig.SelectedIndex = 1;
        } // end if

        tbPrivateMemoryLimit.Text  = privateMemoryLimit.ToString();
        // Regular recycle time in whole minutes, memory and request limits as raw numbers, as in
        // the defaults path.
        tbRegularTimeInterval.Text = ((long)recycleTimeInterval.TotalMinutes).ToString();
        tbRequestLimit.Text        = requestLimit.ToString();
        tbVirtualMemoryLimit.Text  = virtualMemoryLimit.ToString();
        // The scheduled times come out in short time format, joined by ';', the same text that
        // tbSpecificTimes_TextChanged produces.
        tbSpecificTimes.Text       = getSchedules(specificTimes);

        if (logConfigChange)
        {
            ddlRecycleLogConfigChange.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogConfigChange.SelectedIndex = 1;
        } // end if

        if (logIsapiUnhealthy)
        {
            ddlRecycleLogIsapiUnhealthy.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogIsapiUnhealthy.SelectedIndex = 1;
        } // end if

        if (logManualRecycle)
        {
            ddlRecycleLogManualRecycle.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogManualRecycle.SelectedIndex = 1;
        } // end if

        if (logPrivateMemory)
        {
            ddlRecycleLogPrivateMemory.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogPrivateMemory.SelectedIndex = 1;
        } // end if

        if (logRegularTime)
        {
            ddlRecycleLogRegularTimeInterval.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogRegularTimeInterval.SelectedIndex = 1;
        } // end if

        if (logRequestLimitExceeded)
        {
            ddlRecycleLogRequestLimitExceeded.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogRequestLimitExceeded.SelectedIndex = 1;
        } // end if

        if (logSpecificTime)
        {
            ddlRecycleLogSpecificTime.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogSpecificTime.SelectedIndex = 1;
        } // end if

        if (logVirtualMemory)
        {
            ddlRecycleLogVirtualMemory.SelectedIndex = 0;
        }
        else
        {
            ddlRecycleLogVirtualMemory.SelectedIndex = 1;
        } // end if

        } // end if

    }

    protected void Page_PreRender(object sender, EventArgs e) {

        // This registers the tab-selection script only once per page, even when several postbacks
        // or instances of the control render.
        if (!Page.ClientScript.IsStartupScriptRegistered("tab_adv")) {
            // The ScriptManager call sends the script with both full and partial postback
            // responses. "tab_adv" together with this control's type is the key it is registered
            // under.
            ScriptManager.RegisterStartupScript(Page, GetType(), "tab_adv", "advancedAppPoolSelTabScript();", true);
        }
    }

    /// <summary>
    /// Reads every control back into typed values, then hands them all to one IIS call inside
    /// ActionWithErrorHandling. The Convert calls below run before ActionWithErrorHandling is
    /// called, outside the delegate it receives. They rely on the TextChanged handlers, which
    /// ASP.NET raises before this click event, having already replaced text that was out of range.
    /// </summary>
    protected void btnOk_Click(object sender, EventArgs e) {

        // Passed on as the selected item's own value. There is no reverse of the substring match
        // ("v4", "v2") that the load code uses to pick the index.
        string clrVersion            = ddlClrVersion.SelectedValue.Trim();
        bool enable32Bit             = (ddlEnable32Bit.SelectedValue.Trim().ToLower() == "true");
        // Any value other than "integrated" saves Classic. The load code also uses index 0 for
        // Integrated, so the list order has to agree.
        ManagedPipelineMode pipelineMode = (ddlManagedPipeline.SelectedValue.Trim().ToLower() == "integrated") ? ManagedPipelineMode.Integrated : ManagedPipelineMode.Classic;
        // Holds the pool recorded by GetApplicationPool. It is used only by the named-pool call
        // below, and ForDefaults decides whether that call runs.
        string name                  = hfSelectedAppPool.Value.Trim();
        long queueLength             = Convert.ToInt64(tbQueueLength.Text.Trim());
        // Any value other than "ondemand" saves AlwaysRunning, matching the load code's index 1
        // for every mode that is not OnDemand.
        StartMode startMode          = (ddlStartMode.SelectedValue.Trim().ToLower() == "ondemand") ? StartMode.OnDemand : StartMode.AlwaysRunning;


        /* -- CPU -- */

        long limitPercent      = Convert.ToInt64(tbLimitPercent.Text.Trim());
        string selectedAction  = ddlLimitAction.SelectedValue.Trim().ToLower();

        ProcessorAction processorAction;
        // The value is trimmed and lowercased first, so "ThrottleUnderLoad" and
        // "throttleunderload" both match. An unrecognized value saves NoAction, the same as
        // "noaction".
        switch (selectedAction)
        {
            case "noaction": // default
                processorAction = ProcessorAction.NoAction;
                break;
            case "killw3wp":
                processorAction = ProcessorAction.KillW3wp;
                break;
            case "throttle":
                processorAction = ProcessorAction.Throttle;
                break;
            case "throttleunderload":
                processorAction = ProcessorAction.ThrottleUnderLoad;
                break;
            default:
                processorAction = ProcessorAction.NoAction;
                break;
        }

        // Minutes, passed on as a long, unlike the idle and recycle intervals, which are turned
        // into TimeSpans here.
        long limitInterval     = Convert.ToInt64(tbLimitInterval.Text.Trim());

        bool affinityEnabled   = (ddlProcessorAffinity.SelectedValue.Trim().ToLower() == "true");
        // Convert.ToInt64 accepts the whole 0 to 4294967295 range that the mask checks allow,
        // which would not fit in an int.
        long affinityMask      = Convert.ToInt64(tbProcessorAffinityMask.Text.Trim());
        long affinityMask64    = Convert.ToInt64(tbProcessorAffinityMask64.Text.Trim());


        /* -- Processing Model -- */

        bool idleTimeoutReached  = (ddlIdleTimeoutReached.SelectedValue.Trim().ToLower() == "true");
        ProcessModelIdentityType identity;
        string identityUsername  = string.Empty;
        string identityPassword  = string.Empty;

        // The identity is chosen by position, not by item value. This matches the 0 to 4 order
        // used when loading, so inserting an item would shift every identity after it.
        switch (ddlIdentity.SelectedIndex)
        {
            case 0:
                identity = ProcessModelIdentityType.LocalService;
                break;

            case 1:
                identity = ProcessModelIdentityType.LocalSystem;
                break;

            case 2:
                identity = ProcessModelIdentityType.NetworkService;
                break;

            case 3:
                identity = ProcessModelIdentityType.ApplicationPoolIdentity;
                break;
            case 4:
                identity = ProcessModelIdentityType.SpecificUser;
                identityUsername = hfCustomAccountIdentity.Value;
                // An empty hidden field leaves identityPassword as string.Empty. Otherwise the
                // value must be one that SimpleAES.Encrypt produced with the same key, or Decrypt
                // throws.
                if (hfCustomAccountPassword.Value.Length > 0)
                    identityPassword = new SimpleAES().Decrypt(hfCustomAccountPassword.Value);
                // The item text gains "(name)" only after the identity dialog validates an account
                // or the loaded pool already runs as a specific user. Without it, selecting
                // "Custom Account" has no username behind it, so the save falls back to
                // ApplicationPoolIdentity.
                if (!ddlIdentity.SelectedItem.Text.Contains("("))
                {
                    identity = ProcessModelIdentityType.ApplicationPoolIdentity;
                }
                break;

            // Also covers SelectedIndex -1, when nothing is selected.
            default:
                identity = ProcessModelIdentityType.ApplicationPoolIdentity;
                break;
        }

        // These minute fields pass through int; the TextChanged range checks have already replaced
        // typed text that is not a whole number in range.
        TimeSpan idleTimeout     = new TimeSpan(0, Convert.ToInt32(tbIdleTimeoutMinutes.Text.Trim()), 0);

        // Only "suspend" picks Suspend; every other value, empty included, saves Terminate.
        IdleTimeoutAction idleTimeoutAction = (ddlIdleTimeoutAction.SelectedValue.Trim().ToLower() == "suspend") ? IdleTimeoutAction.Suspend : IdleTimeoutAction.Terminate;
        bool loadUserProfile                = (ddlLoadUserProfile.SelectedValue.Trim().ToLower() == "true");
        // This long is filled from a box that the TextChanged check limits to 0 to 2147483647.
        long maxWorkerProcesses             = Convert.ToInt64(tbMaxWorkProcesses.Text.Trim());

        bool pingEnabled         = (ddlPingEnabled.SelectedValue.Trim().ToLower() == "true");
        // Ping and time-limit fields are read as seconds, matching the TotalSeconds used when the
        // form is loaded.
        TimeSpan pingMaxResponseTime    = new TimeSpan(0, 0, Convert.ToInt32(tbPingMaxResponseTime.Text.Trim()));
        // Seconds into a TimeSpan. For example, "90" becomes 00:01:30.
        TimeSpan pingPeriod             = new TimeSpan(0, 0, Convert.ToInt32(tbPingPeriod.Text.Trim()));

        TimeSpan shutdownTimeLimit      = new TimeSpan(0, 0, Convert.ToInt32(tbShutdownTimeLimit.Text.Trim()));
        // The TextChanged checks cap these at 4294967, well inside the int range that
        // Convert.ToInt32 needs.
        TimeSpan startupTimeLimit       = new TimeSpan(0, 0, Convert.ToInt32(tbStartupTimeLimit.Text.Trim()));



        /* -- Failures -- */

        bool orphaning                 = (ddlProcessOrphaningEnabled.SelectedValue.Trim().ToLower() == "true");
        string orphanExecutable        = tbOrphanExecutable.Text.Trim();
        string orphanExeParams         = tbOrphanParams.Text.Trim();

        // Only "httplevel" picks HttpLevel. Every other value saves TcpLevel, which the load code
        // places at index 0.
        LoadBalancerCapabilities serviceUnavailableResponse = (ddlServiceUnavailableResponseType.SelectedValue.Trim().ToLower() == "httplevel") ? LoadBalancerCapabilities.HttpLevel : LoadBalancerCapabilities.TcpLevel;
        bool rapidFailProtectionEnabled                     = (ddlRapidFailProtectionEnabled.SelectedValue.Trim().ToLower() == "true");
        // Minutes into a TimeSpan. For example, "5" becomes 00:05:00.
        TimeSpan failureInterval                            = new TimeSpan(0, Convert.ToInt32(tbFailureInterval.Text.Trim()), 0);
        long maxFailures                                    = Convert.ToInt64(tbMaximumFailures.Text.Trim());
        string shutdownExecutable                           = tbShutdownExecutable.Text.Trim();
        string shutdownExeParams                            = tbShutdownExecutableParams.Text.Trim();



        /* -- Recycling -- */

        bool disableOverlapped         = (ddlDisableOverlappedRecycle.SelectedValue.Trim().ToLower() == "true");
        bool disableRecyclingConfig    = (ddlDisableRecyclingConfig.SelectedValue.Trim().ToLower() == "true");
        long privateMemoryLimit        = Convert.ToInt64(tbPrivateMemoryLimit.Text.Trim());
        // Minutes again. For example, "1740" becomes 1.05:00:00, that is 29 hours, the same value
        // the load code showed as 1740.
        TimeSpan recycleTimeInterval   = new TimeSpan(0, Convert.ToInt32(tbRegularTimeInterval.Text.Trim()), 0);
        long requestLimit              = Convert.ToInt64(tbRequestLimit.Text.Trim());
        long memoryLimit               = Convert.ToInt64(tbVirtualMemoryLimit.Text.Trim());
        // Passed on as the ';'-joined text that tbSpecificTimes_TextChanged left in the box, not
        // as parsed times.
        string specificTimes           = tbSpecificTimes.Text.Trim();

        // The eight recycle-log choices go out as separate booleans, while the load side reads
        // them from one flags value by masking.
        bool logAppPoolConfigChanges   = (ddlRecycleLogConfigChange.SelectedValue.Trim().ToLower() == "true");
        bool logIsapiUnhealthy         = (ddlRecycleLogIsapiUnhealthy.SelectedValue.Trim().ToLower() == "true");
        bool logManualRecycle          = (ddlRecycleLogManualRecycle.SelectedValue.Trim().ToLower() == "true");
        bool logPrivateMemory          = (ddlRecycleLogPrivateMemory.SelectedValue.Trim().ToLower() == "true");
        bool logRegularTimeInterval    = (ddlRecycleLogRegularTimeInterval.SelectedValue.Trim().ToLower() == "true");
        bool logRequestLimit           = (ddlRecycleLogRequestLimitExceeded.SelectedValue.Trim().ToLower() == "true");
        bool logSpecificTime           = (ddlRecycleLogSpecificTime.SelectedValue.Trim().ToLower() == "true");
        bool logMemory                 = (ddlRecycleLogVirtualMemory.SelectedValue.Trim().ToLower() == "true");

        



        ActionWithErrorHandling(delegate() {

            // Both calls get the same values in the same order. Only the named-pool call also
            // takes the pool name first.
            if (ForDefaults) {
                IIS.SetApplicationPoolDefaults(
                clrVersion,
                enable32Bit,
                pipelineMode,
                queueLength,
                startMode,
                limitPercent,
                processorAction,
                limitInterval,
                affinityEnabled,
                affinityMask,
                affinityMask64,
                idleTimeoutReached,
                identity,
                identityUsername,
                identityPassword,
                idleTimeout,
                idleTimeoutAction,
                loadUserProfile,
                maxWorkerProcesses,
                pingEnabled,
                pingMaxResponseTime,
                pingPeriod,
                shutdownTimeLimit,
                startupTimeLimit,
                orphaning,
                orphanExecutable,
                orphanExeParams,
                serviceUnavailableResponse,
                rapidFailProtectionEnabled,
                failureInterval,
                maxFailures,
                shutdownExecutable,
                shutdownExeParams,
                disableOverlapped,
                disableRecyclingConfig,
                privateMemoryLimit,
                recycleTimeInterval,
                requestLimit,
                memoryLimit,
                specificTimes,
                logAppPoolConfigChanges,
                logIsapiUnhealthy,
                logManualRecycle,
                logPrivateMemory,
                logRegularTimeInterval,
                logRequestLimit,
                logSpecificTime,
                logMemory
                );

            } else {

            // Every argument is positional, and many neighbours share a type (bool, long,
            // TimeSpan, string). Swapping two of them would still compile, so the order must
            // follow the called method's parameters exactly.
            IIS.AdvancedSettingsApplicationPool(
                name,
                clrVersion,
                enable32Bit,
                pipelineMode,
                queueLength,
                startMode,
                limitPercent,
                processorAction,
                limitInterval,
                affinityEnabled,
                affinityMask,
                affinityMask64,
                idleTimeoutReached,
                identity,
                identityUsername,
                identityPassword,
                idleTimeout,
                idleTimeoutAction,
                loadUserProfile,
                maxWorkerProcesses,
                pingEnabled,
                pingMaxResponseTime,
                pingPeriod,
                shutdownTimeLimit,
                startupTimeLimit,
                orphaning,
                orphanExecutable,
                orphanExeParams,
                serviceUnavailableResponse,
                rapidFailProtectionEnabled,
                failureInterval,
                maxFailures,
                shutdownExecutable,
                shutdownExeParams,
                disableOverlapped,
                disableRecyclingConfig,
                privateMemoryLimit,
                recycleTimeInterval,
                requestLimit,
                memoryLimit,
                specificTimes,
                logAppPoolConfigChanges,
                logIsapiUnhealthy,
                logManualRecycle,
                logPrivateMemory,
                logRegularTimeInterval,
                logRequestLimit,
                logSpecificTime,
                logMemory
                );
            }

            // The selection and dialog state are reset only after the save call returns inside
            // ActionWithErrorHandling. A failing save leaves them in place so the form can be
            // corrected.
            CurrentPage.PageViewState["selected_pool"] = null;
            // The resets that follow close the identity dialog flag, return the tab field to its
            // first value, and drop the saved account. Without them, the next pool opened in the
            // dialog would start with the previous custom credentials.
            hfCustomIdentityOpened.Value               = "0";
            hfAdvancedAppPoolSelTab.Value              = "0";
            hfCustomAccountIdentity.Value              = "";
            hfCustomAccountPassword.Value              = "";
            hfSelectedAppPool.Value                    = "";
            // The custom account is taken to be the last item of ddlIdentity, while the load code
            // uses index 4. Both stay correct only while the list holds exactly five items in this
            // order.
            ddlIdentity.Items[(ddlIdentity.Items.Count - 1)].Text = "Custom Account";

            FullPostBack();
        }, "");
    }


    private bool UsernameExists(string name) {
        // A user account of the store that the password is checked against below; groups and
        // unknown names are not found.
        using (PrincipalContext pc = new PrincipalContext(IIS.ServerHasActiveDirectory ? ContextType.Domain : ContextType.Machine))
        {
            return UserPrincipal.FindByIdentity(pc, name) != null;
        }
    }


    /// <summary>
    /// Checks the account typed in the identity dialog in four steps: a name is present, the two
    /// passwords match, the account exists, and the password is correct. Any failure shows an alert
    /// and returns. Only success stores the account for btnOk_Click and hides the dialog.
    /// </summary>
    protected void btnOkModalIdentity_Click(object sender, EventArgs e) {

        // The flag is set first so that the dialog stays open on every early return below. Only
        // the success path closes it, via the startup script at the end.
        hfCustomIdentityOpened.Value = "1";

        string username = tbIdentityUsername.Text.Trim();
        // The passwords are not trimmed, unlike the name, so leading or trailing spaces are
        // compared and validated as typed.
        string password  = tbIdentityPassword.Text;
        string password2 = tbIdentityPassword2.Text;
        if (username.Length == 0)
        {
            Alert("Enter user name.", "Application Message");
            return;
        }

        // This check runs before any directory lookup, so a mistyped confirmation costs no call to
        // the account store.
        if (password != password2)
        {
            Alert("The specified passwords do not match.", "Application Message");
            return;
        }

        // The existence check runs before password validation so that an unknown name gets its own
        // message instead of a generic invalid-password one.
        bool exists = UsernameExists(username);

        if (!exists)
        {
            Alert("The specified username does not exist.", "Application Message");
            return;
        }


        bool valid;
        // The context type must match where the account lives: domain when the server has Active
        // Directory, otherwise the local machine. ValidateCredentials against the wrong store
        // reports false even for a correct password.
        using (PrincipalContext pc = new PrincipalContext(IIS.ServerHasActiveDirectory ? ContextType.Domain : ContextType.Machine))
        {
            valid = pc.ValidateCredentials(username, password);
        }
        
        if (!valid) {
            Alert("The specified password is invalid. Type a new password", "Application Message");
            return;
        }

        // The entered credentials are cleared from the text boxes once validated. The username is
        // kept in hfCustomAccountIdentity and the password, encrypted, in hfCustomAccountPassword,
        // for the save call.
        tbIdentityUsername.Text = "";
        tbIdentityPassword.Text = "";
        tbIdentityPassword2.Text = "";

        hfCustomAccountIdentity.Value = username;
        hfCustomAccountPassword.Value = new SimpleAES().Encrypt(password);

        // Showing the name in the item text is also what btnOk_Click checks (the "(") to decide
        // that a custom account was really chosen.
        ddlIdentity.Items[(ddlIdentity.Items.Count - 1)].Text = "Custom Account (" + username + ")";
        // Selecting the last item makes SelectedIndex 4 while the list has five items, which
        // btnOk_Click maps to SpecificUser.
        ddlIdentity.SelectedIndex = ddlIdentity.Items.Count - 1;


        // Sent only on this success path. Every early return above leaves the dialog open, with
        // hfCustomIdentityOpened still "1".
        ScriptManager.RegisterStartupScript(Page, GetType(), "closeModal", "$('#apppool-identity-choose').modal('hide');", true);
    }

    /// <summary>
    /// TryParse leaves l at 0 on bad input, which is below 10, so non-numeric text is also replaced
    /// by the upper bound 65535.
    /// </summary>
    protected void tbQueueLength_TextChanged(object sender, EventArgs e) {
        long l;
        long.TryParse(tbQueueLength.Text.Trim(), out l);
        // A value below the minimum is replaced by the maximum, not raised to 10. For example, "5"
        // becomes 65535, and so does "abc".
        if (l < 10 || l > 65535) {
            tbQueueLength.Text = (65535).ToString();
            Alert("The value must be a valid integer between 10 and 65535.", "Application Message");
        } // end if
    }

    /// <summary>
    /// Non-numeric input fails TryParse and is rejected like a value outside 0..100, though 0 itself
    /// is inside the range.
    /// </summary>
    protected void tbLimitPercent_TextChanged(object sender, EventArgs e) {
        long l;
        // For example, "150" and "-1" both become 100, and "0" is kept.
        if (!long.TryParse(tbLimitPercent.Text.Trim(), out l) || l < 0 || l > 100) {
            tbLimitPercent.Text = (100).ToString();
            Alert("The value must be a valid integer between 0 and 100.", "Application Message");
        } // end if
    }

    protected void tbLimitInterval_TextChanged(object sender, EventArgs e) {
        long l;
        // The interval is in minutes, and 1440 minutes is 24 hours. For example, "2000" becomes
        // 1440.
        if (!long.TryParse(tbLimitInterval.Text.Trim(), out l) || l < 0 || l > 1440) {
            tbLimitInterval.Text = (1440).ToString();
            Alert("The valid range is 0 to 1440.", "Application Message");
        } // end if
    }

    /// <summary>
    /// The mask is limited to the unsigned 32-bit range, 0..4294967295. A value outside it, or
    /// non-numeric text, is handled as in the other range checks.
    /// </summary>
    protected void tbProcessorAffinityMask_TextChanged(object sender, EventArgs e) {
        long l;
        if (!long.TryParse(tbProcessorAffinityMask.Text.Trim(), out l) || l < 0 || l > 4294967295L) {
            tbProcessorAffinityMask.Text = (4294967295L).ToString();
            Alert("The value must be a valid integer between 0 and 4294967295.", "Application Message");
        } // end if
    }

    protected void tbProcessorAffinityMask64_TextChanged(object sender, EventArgs e) {
        long l;
        // The same bounds and reset as the first mask box, so both masks fit the Convert.ToInt64
        // reads in btnOk_Click.
        if (!long.TryParse(tbProcessorAffinityMask64.Text.Trim(), out l) || l < 0 || l > 4294967295L) {
            tbProcessorAffinityMask64.Text = (4294967295L).ToString();
            Alert("The value must be a valid integer between 0 and 4294967295.", "Application Message");
        } // end if
    }

    protected void tbIdleTimeoutMinutes_TextChanged(object sender, EventArgs e) {
        long l;
        // In minutes, and 43200 minutes is 30 days. btnOk_Click turns this value into a TimeSpan
        // through Convert.ToInt32, which it fits.
        if (!long.TryParse(tbIdleTimeoutMinutes.Text.Trim(), out l) || l < 0 || l > 43200) {
            tbIdleTimeoutMinutes.Text = (43200).ToString();
            Alert("The valid range is 0 to 43200.", "Application Message");
        } // end if
    }

    protected void tbMaxWorkProcesses_TextChanged(object sender, EventArgs e) {
        long l;
        // The upper bound is int.MaxValue. Because of the explicit TryParse test, non-numeric text
        // is rejected here even though 0 is allowed.
        if (!long.TryParse(tbMaxWorkProcesses.Text.Trim(), out l) || l < 0 || l > 2147483647) {
            tbMaxWorkProcesses.Text = (2147483647).ToString();
            Alert("The value must be a valid integer between 0 and 2147483647.", "Application Message");
        } // end if
    }

    /// <summary>
    /// The limit is entered in seconds; 4294967 seconds is the largest whole-second value whose
    /// milliseconds, 4294967000, still fit in an unsigned 32-bit number. TryParse failure yields 0,
    /// below the minimum of 1, so bad text is reset to the maximum.
    /// </summary>
    protected void tbShutdownTimeLimit_TextChanged(object sender, EventArgs e) {
        // The handler reads the box from sender, so the same code would work for whichever TextBox
        // is wired to it.
        TextBox textBox = (TextBox)sender;
        long l;
        long.TryParse(textBox.Text.Trim(), out l);
        if (l < 1 || l > 4294967) {
            textBox.Text = (4294967).ToString();
            Alert("The valid range is 1 to 4294967.", "Application Message");
        } // end if
    }

    protected void tbStartupTimeLimit_TextChanged(object sender, EventArgs e) {
        TextBox textBox = (TextBox)sender;
        long l;
        long.TryParse(textBox.Text.Trim(), out l);
        // The same 1 to 4294967 second check as the shutdown limit. The maximum is far below
        // int.MaxValue, so the Convert.ToInt32 in btnOk_Click accepts it.
        if (l < 1 || l > 4294967) {
            textBox.Text = (4294967).ToString();
            Alert("The valid range is 1 to 4294967.", "Application Message");
        } // end if
    }

    protected void tbPingMaxResponseTime_TextChanged(object sender, EventArgs e) {
        TextBox textBox = (TextBox)sender;
        long l;
        long.TryParse(textBox.Text.Trim(), out l);
        // Same check in seconds. For example, "0" or empty text parses to 0 and becomes 4294967.
        if (l < 1 || l > 4294967) {
            textBox.Text = (4294967).ToString();
            Alert("The valid range is 1 to 4294967.", "Application Message");
        } // end if
    }

    protected void tbPingPeriod_TextChanged(object sender, EventArgs e) {
        TextBox textBox = (TextBox)sender;
        long l;
        long.TryParse(textBox.Text.Trim(), out l);
        // Same check for the ping period. Only whole numbers pass, because long.TryParse rejects
        // "1.5".
        if (l < 1 || l > 4294967) {
            textBox.Text = (4294967).ToString();
            Alert("The valid range is 1 to 4294967.", "Application Message");
        } // end if
    }

    /// <summary>
    /// The interval is in minutes, and bad text parses to 0, below 1, so it is reset to 144000.
    /// </summary>
    protected void tbFailureInterval_TextChanged(object sender, EventArgs e) {
        TextBox textBox = (TextBox)sender;
        long l;
        long.TryParse(textBox.Text.Trim(), out l);
        // 144000 minutes is 100 days. For example, "200000" becomes 144000.
        if (l < 1 || l > 144000) {
            textBox.Text = (144000).ToString();
            Alert("The valid range is 1 to 144000.", "Application Message");
        } // end if
    }

    protected void tbMaximumFailures_TextChanged(object sender, EventArgs e) {
        TextBox textBox = (TextBox)sender;
        long l;
        long.TryParse(textBox.Text.Trim(), out l);
        // At least one failure is required, up to int.MaxValue. Bad text parses to 0 and is reset
        // to the maximum.
        if (l < 1 || l > 2147483647) {
            textBox.Text = (2147483647).ToString();
            Alert("The value must be a valid integer between 1 and 2147483647.", "Application Message");
        } // end if
    }

    protected void tbPrivateMemoryLimit_TextChanged(object sender, EventArgs e) {
        TextBox textBox = (TextBox)sender;
        long l;
        // For example, "-5" and "5000000000" both become 4294967295. The value is a raw number,
        // stored and saved without unit conversion.
        if (!long.TryParse(textBox.Text.Trim(), out l) || l < 0 || l > 4294967295L) {
            textBox.Text = (4294967295L).ToString();
            Alert("The value must be a valid integer between 0 and 4294967295.", "Application Message");
        } // end if
    }

    /// <summary>
    /// The interval is in minutes; 0 is allowed, and bad text is rejected.
    /// </summary>
    protected void tbRegularTimeInterval_TextChanged(object sender, EventArgs e) {
        TextBox textBox = (TextBox)sender;
        long l;
        // 432000 minutes is 300 days. This stays inside the int range used when btnOk_Click builds
        // the TimeSpan.
        if (!long.TryParse(textBox.Text.Trim(), out l) || l < 0 || l > 432000) {
            textBox.Text = (432000).ToString();
            Alert("The valid range is 0 to 432000.", "Application Message");
        } // end if
    }

    protected void tbRequestLimit_TextChanged(object sender, EventArgs e) {
        TextBox textBox = (TextBox)sender;
        long l;
        // Same unsigned 32-bit bounds as the memory limits. Here the value counts requests.
        if (!long.TryParse(textBox.Text.Trim(), out l) || l < 0 || l > 4294967295L) {
            textBox.Text = (4294967295L).ToString();
            Alert("The value must be a valid integer between 0 and 4294967295.", "Application Message");
        } // end if
    }

    /// <summary>
    /// Empty entries are dropped, and every valid entry is normalized to the short time format. On
    /// the first invalid entry the loop stops, and the text box keeps only the entries parsed
    /// before it.
    /// </summary>
    protected void tbSpecificTimes_TextChanged(object sender, EventArgs e) {

        // RemoveEmptyEntries drops blank pieces. For example, "2:00;;3:00;" gives two entries, not
        // four.
        string[] times = tbSpecificTimes.Text.Trim().Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        StringBuilder sb = new StringBuilder();
        bool error = false;
        foreach (string time in times) {
            DateTime dt;
            // Parsed with the current culture. Text with a date part also parses, and only its
            // time survives ToShortTimeString.
            bool valid = DateTime.TryParse(time, out dt);
            if (!valid) {
                error = true;
                break;
            }
            // Normalizes each entry. For example, "14:30" becomes "2:30 PM" under en-US.
            sb.Append(dt.ToShortTimeString() + ";");
        }

        // The box is rewritten even after an error. For example, "1:00;xx;3:00" becomes "1:00 AM",
        // losing both the bad entry and everything after it.
        tbSpecificTimes.Text = sb.ToString().TrimEnd(";".ToCharArray());

        if (error) {
            Alert("Specified schedule string is invalid. Type a valid schedule.", "Application Message");
        }
    }

    protected void tbVirtualMemoryLimit_TextChanged(object sender, EventArgs e) {
        TextBox textBox = (TextBox)sender;
        long l;
        // Same 0 to 4294967295 check as the other memory limit. Its result reaches btnOk_Click
        // through Convert.ToInt64.
        if (!long.TryParse(textBox.Text.Trim(), out l) || l < 0 || l > 4294967295L) {
            textBox.Text = (4294967295L).ToString();
            Alert("The value must be a valid integer between 0 and 4294967295.", "Application Message");
        } // end if


    }
}
