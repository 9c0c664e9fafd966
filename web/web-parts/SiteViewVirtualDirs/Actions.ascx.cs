/*
 * Runs the actions for one virtual directory chosen from a site's list: removing it on a postback,
 * and opening the defaults, permissions, basic settings and advanced settings modals. Each handler
 * reads the site ID from the query string and the pipe-separated selection from page view state,
 * then hands the values to a child control before its modal is shown. Removal clears the stored
 * selection, and Page_PreRender, which runs after Page_Load, then hides the selection actions on
 * that same response.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Management.Automation;
using System.Security.Principal;
using Microsoft.Web.Administration;

public partial class web_parts_SiteViewVirtualDirs_Actions : WebPartUserControl
{
	#region Page Events
	/// <summary>
	/// Removal runs only when the event target starts with "action" and a directory is selected;
	/// the event argument picks the action, and any other argument does nothing.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		// Handle post-back actions
		if ((Request.Form.Count > 0) && (Request.Form["__EVENTTARGET"].StartsWith("action")) && (CurrentPage.PageViewState["selected_dir"] != null))
		{
			string action = Request.Form["__EVENTARGUMENT"];
			switch (action)
			{
				case "remove-virdir":
					{
						ActionWithErrorHandling(
							delegate()
							{
								// The selection is stored as "virtual path|physical folder|application
								// path", so index 0 is the virtual path, 1 the folder and 2 the
								// application.
								string[] selected_dir = CurrentPage.PageViewState["selected_dir"].ToString().Split('|');
								// long.Parse throws if siteID is missing or not numeric.
								long siteID = long.Parse(Request.QueryString["siteID"]);
								string virtualPath = selected_dir[0];
								string appPath = selected_dir[2];

								// Index 1, the physical folder, is not needed to remove the
								// directory.
								IIS.RemoveVirtualDirectory(siteID, appPath, virtualPath);

								// Reset page state data
								CurrentPage.PageViewState["VirtualDirectories"] = null;
								// With the selection now null, Page_PreRender hides phSelection in
								// this same request.
								CurrentPage.PageViewState["selected_dir"] = null;
							}
						);
						break;
					}

			}
		}
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		// Selection-dependent actions are shown only while a directory is selected.
		phSelection.Visible = (CurrentPage.PageViewState["selected_dir"] != null);
	}

	protected void linkBtnVirDirDefaults_Click(object sender, EventArgs e)
	{
		// Get site ID
		long siteID = long.Parse(Request.QueryString["siteID"]);

		// The defaults modal needs only the site, so this handler works with no directory
		// selected.
		VirtualDirectoryDefaults.SiteID = siteID;

		OpenModal("ModalVirDirDefaults", "modal-virtualdirectory-defaults");
	}
	protected void linkBtnEditPermissions_Click(object sender, EventArgs e)
	{
		string[] selected_dir = CurrentPage.PageViewState["selected_dir"].ToString().Split('|');
		// Index 1 is the physical folder, the only part the permissions editor needs.
		string folderPath = selected_dir[1];
		DirectoryPermissions.FolderPath = folderPath;
		// The client script tags the caller as 'Applications' before showing the permissions
		// modal.
		ScriptManager.RegisterStartupScript(Page, GetType(), "editFolderPermissions", "$('#hfDirectoryPermissionsCallerType').val('Applications'); $('#modal-directory-permissions').modal('show');", true);
	}
	protected void linkBtnBasicSettings_Click(object sender, EventArgs e)
	{
		// Get site ID
		long siteID = long.Parse(Request.QueryString["siteID"]);

		string[] selected_dir = CurrentPage.PageViewState["selected_dir"].ToString().Split('|');
		string virtualPath = selected_dir[0];
		string appPath = selected_dir[2];

		// The modal's fields are filled before it opens, so it shows the directory's current
		// values.
		BasicSettings.GetVirtualDirectoryInfo(siteID, appPath, virtualPath);

		OpenModal("ModalVirDirBasicSettings", "modal-virtualdirectory-basicsettings");
	}

	protected void linkBtnAdvancedSettings_Click(object sender, EventArgs e)
	{
		// Get site ID
		long siteID = long.Parse(Request.QueryString["siteID"]);

		string[] selected_dir = CurrentPage.PageViewState["selected_dir"].ToString().Split('|');
		string virtualPath = selected_dir[0];
		string appPath = selected_dir[2];

		// Same order as basic settings: the data is loaded before the modal opens.
		AdvancedSettings.GetVirtualDirectoryInfo(siteID, appPath, virtualPath);

		OpenModal("ModalVirDirAdvanced", "modal-virtualdirectory-advanced");
	}
	#endregion

}
