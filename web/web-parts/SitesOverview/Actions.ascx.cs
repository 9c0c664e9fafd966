/*
 * Handles the postbacks of the sites actions panel and prepares its links. Page_Load first runs
 * any start, stop, restart, remove or rename posted for the site id in
 * PageViewState["selected_site"]. Only then does it decide whether the selection panel is shown
 * and build the rename prompt and the application and virtual-directory links. Because of that
 * order, a site removed in this request already hides the panel. The settings handlers give the
 * selected id to the matching dialog control and open its modal.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;

/// <summary>
/// The sites' actions panel: Add Website and Site Defaults, and for the selected site
/// (PageViewState["selected_site"]) start, stop, restart, rename and remove, its bindings, basic,
/// advanced and limits settings, and links to its applications and virtual directories.
/// </summary>
public partial class web_parts_SitesOverview_Actions : WebPartUserControl
{
    private long SelectedSiteID
    {
        // Convert.ToInt64 turns null into 0, so reading this with no selection yields 0 rather
        // than throwing.
        get { return Convert.ToInt64(CurrentPage.PageViewState["selected_site"]); }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Start, stop, restart and remove post back with "site-action" as target and the action as
        // argument.
        if (Request.Form.Count > 0 && Request.Form["__EVENTTARGET"] == "site-action" && CurrentPage.PageViewState["selected_site"] != null)
        {
            // The id is read once, outside the lambdas that use it.
            long siteID = SelectedSiteID;
            switch (Request.Form["__EVENTARGUMENT"])
            {
                case "start":
                    ActionWithErrorHandling(() =>
                    {
                        IIS.StartSite(siteID);
                        IIS.Init();
                        ShowAppMessageAutoHide("Site started.");
                    }, "");
                    break;
                case "stop":
                    ActionWithErrorHandling(() =>
                    {
                        IIS.StopSite(siteID);
                        IIS.Init();
                        ShowAppMessageAutoHide("Site stopped.");
                    }, "");
                    break;
                case "restart":
                    ActionWithErrorHandling(() =>
                    {
                        IIS.RestartSite(siteID);
                        IIS.Init();
                        ShowAppMessageAutoHide("Site restarted.");
                    }, "");
                    break;
                case "remove":
                    ActionWithErrorHandling(() =>
                    {
                        IIS.RemoveSite(siteID);
                        // Clearing the selection here lets the visibility check below hide the
                        // panel in this same request.
                        CurrentPage.PageViewState["selected_site"] = null;
                        ShowAppMessageAutoHide("Site removed.");
                    }, "");
                    break;
            }
        }

        // The new name comes back with "site-action-rename" as target; a cancelled prompt posts
        // nothing.
        if (Request.Form.Count > 0 && Request.Form["__EVENTTARGET"] == "site-action-rename" && CurrentPage.PageViewState["selected_site"] != null)
        {
            long siteID = SelectedSiteID;
            // The name is taken as posted; an empty string is passed on to RenameSite unchanged.
            string newName = Request.Form["__EVENTARGUMENT"];
            ActionWithErrorHandling(() =>
            {
                IIS.RenameSite(siteID, newName);
                ShowAppMessageAutoHide("Site renamed.");
            }, "");
        }

        phSelection.Visible = CurrentPage.PageViewState["selected_site"] != null;
        if (phSelection.Visible)
        {
            // If no site matches the id, the prompt starts with an empty name instead of null.
            string siteName = IIS.Sites.Where(s => s.Id == SelectedSiteID).Select(s => s.Name).FirstOrDefault() ?? "";
            // JavaScriptStringEncode escapes quotes and backslashes in the name so the script
            // string stays intact. The callback posts back only when the prompt returns a value,
            // since a cancel gives null.
            linkBtnRename.OnClientClick = "bootbox.prompt({title: \"Set Site name\", value:\"" + HttpUtility.JavaScriptStringEncode(siteName) + "\", callback: function(newName) { if (newName === null ) {} else { __doPostBack(\"site-action-rename\", newName); }  } }); return false;";
            hlApplications.NavigateUrl = "~/SiteViewApps.aspx?siteID=" + SelectedSiteID;
            hlVirtualDirectories.NavigateUrl = "~/SiteViewVirtualDirs.aspx?siteID=" + SelectedSiteID;
        }
    }

    protected void linkBtnBasicSettings_Click(object sender, EventArgs e)
    {
        ActionWithErrorHandling(() =>
        {
            // SiteID is set before OpenModal inside one delegate, so the modal opens only if
            // setting SiteID does not throw.
            BasicSettings.SiteID = SelectedSiteID;
            OpenModal("site-basic", "modal-site-basic");
        }, "");
    }

    protected void linkBtnAdvancedSettings_Click(object sender, EventArgs e)
    {
        ActionWithErrorHandling(() =>
        {
            AdvancedSettings.SiteID = SelectedSiteID;
            OpenModal("site-advanced", "modal-site-advanced");
        }, "");
    }

    protected void linkBtnLimits_Click(object sender, EventArgs e)
    {
        ActionWithErrorHandling(() =>
        {
            Limits.SiteID = SelectedSiteID;
            OpenModal("site-limits", "modal-site-limits");
        }, "");
    }
}
