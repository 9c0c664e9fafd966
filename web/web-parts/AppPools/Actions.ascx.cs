/*
 * Manages the action panel for the IIS application pool whose name is stored in
 * CurrentPage.PageViewState["selected_pool"]. On each load it fills the edit and recycling modals
 * for that pool. It also builds client scripts that post back with an event target beginning with
 * "action" and, as the argument, either a verb or a new name. Later in the same Page_Load that
 * postback is read, the pool's state is checked, and start, stop, recycle, remove or rename runs
 * through ActionWithErrorHandling, after which the selection is cleared.
 */
using Microsoft.Web.Administration;
using System;
using System.Web;
using System.Web.UI;
using System.Linq;

public partial class web_parts_AppPools_Actions : WebPartUserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no selection this is the empty string; the click handlers below use the same
        // fallback.
        string selectedPoolName = CurrentPage.PageViewState["selected_pool"] != null ? CurrentPage.PageViewState["selected_pool"].ToString() : string.Empty;

        // Modal loading and client scripts are set up only while a pool is selected; without one,
        // phSelectionOnly is hidden at the end anyway.
        if (CurrentPage.PageViewState["selected_pool"] != null)
        {
            modalEditPool.GetApplicationPool(selectedPoolName);
            modalRecyclingPool.GetApplicationPool(selectedPoolName);

            // If any application uses the pool, the emitted stop script asks for confirmation in a
            // bootbox dialog before posting back.
            int applicationsCount = IIS.GetApplicationsForAppPool(CurrentPage.PageViewState["selected_pool"].ToString()).Count();
            if (applicationsCount > 0)
            {
                // The postback sends __EVENTTARGET "action" and __EVENTARGUMENT "stop", which the
                // switch below routes to the stop case; return false cancels the button's own
                // postback.
                btnStopPool.OnClientClick = "bootbox.confirm('Some Websites/Applications are using selected application pool.<br/> Are you sure you want to stop it?', function(result) { if (result) {__doPostBack('action', 'stop'); } } ); return false;";
            }
            else
            {
                btnStopPool.OnClientClick = "__doPostBack('action', 'stop'); return false;";
            }

            // The current name is JavaScript-encoded so quotes in it can't break the string
            // literal; cancelling the prompt yields null and posts nothing, otherwise the typed
            // name becomes the argument under target "action-rename".
            linkBtnRename.OnClientClick = "bootbox.prompt({title: \"Set Application Pool name\", value:\"" + HttpUtility.JavaScriptStringEncode(selectedPoolName) + "\", callback: function(newName) { if (newName === null ) {} else { __doPostBack(\"action-rename\", newName); }  } }); return false;";
        }

        if (Request.Form.Count > 0)
        {
            // Both "action" and "action-rename" pass this prefix test; a selection must still
            // exist so the pool name is known.
            if (Request.Form["__EVENTTARGET"].StartsWith("action") && CurrentPage.PageViewState["selected_pool"] != null)
            {
                string eventArgument = Request.Form["__EVENTARGUMENT"];
                // Single needs exactly one pool with this name and throws if none or several
                // match.
                ApplicationPool selectedPool = IIS.AppPools.Single(p => p.Name == selectedPoolName);

                // While a pool is Starting or Stopping, every action, rename included, is refused
                // with a message.
                if (selectedPool.State == Microsoft.Web.Administration.ObjectState.Starting
                    || selectedPool.State == Microsoft.Web.Administration.ObjectState.Stopping)
                {
                    Alert("Action on application pool that is currently starting/stopping is not possible.<br/>Please wait until application state changes.", "Application Message");
                }
                else if (Request.Form["__EVENTTARGET"] == "action-rename")
                {
                    // Renaming to the unchanged name is skipped with no message.
                    if (eventArgument != selectedPoolName)
                    {
                        ActionWithErrorHandling(
                            () =>
                            {
                                IIS.RenameApplicationPool(selectedPoolName, eventArgument);
                                ShowAppMessageAutoHide("Application pool renamed.");
                            }, "");
                    }
                }
                else
                {
                    switch (eventArgument)
                    {
                        case "remove":
                            ActionWithErrorHandling(
                                () =>
                                {
                                    // Applications are counted again here; throwing skips
                                    // RemoveApplicationPool and passes the message to
                                    // ActionWithErrorHandling.
                                    int applicationsCount = IIS.GetApplicationsForAppPool(selectedPoolName).Count();
                                    if (applicationsCount > 0)
                                        throw new ArgumentException("Application pool cannot be deleted because it contains " + applicationsCount + " application(s).");

                                    IIS.RemoveApplicationPool(selectedPoolName);
                                    ShowAppMessageAutoHide("Application pool removed.");
                                }, "");
                            break;
                        case "start":
                            ActionWithErrorHandling(
                                () =>
                                {
                                    if (selectedPool.State == Microsoft.Web.Administration.ObjectState.Stopped)
                                    {
                                        IIS.StartApplicationPool(selectedPoolName);
                                        ShowAppMessageAutoHide("Application pool started.");
                                    }
                                    else
                                        Alert("Application pool has already started.", "Application Message");
                                }, "");
                            break;
                        case "stop":
                            ActionWithErrorHandling(
                                () =>
                                {
                                    // Both stop and recycle require Started.
                                    if (selectedPool.State == Microsoft.Web.Administration.ObjectState.Started)
                                    {
                                        IIS.StopApplicationPool(selectedPoolName);
                                        ShowAppMessageAutoHide("Application pool stopped.");
                                    }
                                    else
                                        Alert("Application pool has already stopped.", "Application Message");
                                }, "");
                            break;
                        case "recycle":
                            ActionWithErrorHandling(
                            () =>
                            {
                                if (selectedPool.State == Microsoft.Web.Administration.ObjectState.Started)
                                {
                                    IIS.RecycleApplicationPool(selectedPoolName);
                                    ShowAppMessageAutoHide("Application pool recycled.");
                                }
                                else
                                    Alert("You cannot recycle application pool which isn't started.", "Application Message");
                            }, "");
                            break;
                    }
                }

                // After any handled action the selection is dropped, so the selection-only links
                // are hidden for the rest of this request.
                CurrentPage.PageViewState["selected_pool"] = null;
            }
        }

        //////////////////
        // action links //
        //////////////////
        if (CurrentPage.PageViewState["selected_pool"] == null)
            phSelectionOnly.Visible = false;
        else
            phSelectionOnly.Visible = true;
    }
    protected void linkBtnAppPoolDefaults_Click(object sender, EventArgs e)
    {
        string selectedPoolName = CurrentPage.PageViewState["selected_pool"] != null ? CurrentPage.PageViewState["selected_pool"].ToString() : string.Empty;

        // One modal serves both pool defaults and a single pool; ForDefaults picks the mode and is
        // set before the pool is loaded.
        modalAdvancedSettings.ForDefaults = true;
        modalAdvancedSettings.GetApplicationPool(selectedPoolName);
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "showModalAppPoolDefaults", @"$('#modal-advancedsettingspool').modal('show');", true);
    }
    protected void linkBtnAdvancedSettings_Click(object sender, EventArgs e)
    {
        string selectedPoolName = CurrentPage.PageViewState["selected_pool"] != null ? CurrentPage.PageViewState["selected_pool"].ToString() : string.Empty;

        modalAdvancedSettings.ForDefaults = false;
        modalAdvancedSettings.GetApplicationPool(selectedPoolName);
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "showModalAdvancedSettings", @"$('#modal-advancedsettingspool').modal('show');", true);
    }
    protected void linkBtnViewApps_Click(object sender, EventArgs e)
    {
        string selectedPoolName = CurrentPage.PageViewState["selected_pool"] != null ? CurrentPage.PageViewState["selected_pool"].ToString() : string.Empty;
        // URL-encoding keeps spaces or ampersands in the name intact; with no selection the
        // parameter is empty.
        Response.Redirect(string.Format("AppPoolViewApps.aspx?poolName={0}", Server.UrlEncode(selectedPoolName)));
    }
}
