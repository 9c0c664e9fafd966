/*
 * Handles actions on the application selected in a site view. The selection is kept in page view
 * state under "selected_app" as a '|'-separated string. Its first part is used as the application
 * path and its second part as the folder path. Page_Load handles postbacks whose event target
 * starts with "action", such as removing the application, and then clears the selection. The link
 * handlers pass the selection to the settings or permissions controls and open their modal with a
 * startup script, or redirect to the virtual directories page.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.DirectoryServices.AccountManagement;

public partial class web_parts_SiteViewApps_Actions : WebPartUserControl {
	protected new ASP.global_asax ApplicationInstance {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

	protected new System.Web.Profile.DefaultProfile Profile { 
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}

	protected void Page_Load(object sender, EventArgs e) {
		if (Request.Form.Count > 0) {
			// "__EVENTTARGET" and "__EVENTARGUMENT" are the fields ASP.NET fills when a postback
			// is raised from script. The argument names the action to perform.
			if (Request.Form["__EVENTTARGET"].StartsWith("action") && (CurrentPage.PageViewState["selected_app"] != null)) {
				var eventArgument = Request.Form["__EVENTARGUMENT"];

				switch (eventArgument) {
					case "remove-application":
						ActionWithErrorHandling(() => {
							var siteID = long.Parse(Request.QueryString["siteID"]);
							var app = CurrentPage.PageViewState["selected_app"].ToString().Split('|')[0];

							IIS.RemoveApplication(siteID, app);
							// The cached "apps" entry is dropped after a removal so the removed
							// application is not shown from it.
							CurrentPage.PageViewState["apps"] = null;
						});
						break;
				}
				CurrentPage.PageViewState["selected_app"]  = null;
			}
		}
		phSelection.Visible = (CurrentPage.PageViewState["selected_app"] != null);
	}

	protected void linkBtnEditPermissions_Click(object sender, EventArgs e) {
		var folderPath = CurrentPage.PageViewState["selected_app"].ToString().Split('|')[1];
		DirectoryPermissions.FolderPath = folderPath;
		ScriptManager.RegisterStartupScript(Page, GetType(), "editFolderPermissions", "$('#hfDirectoryPermissionsCallerType').val('Applications'); $('#modal-directory-permissions').modal('show');", true);
	}

	protected void linkBtnBasicSettings_Click(object sender, EventArgs e) {
		BasicSettings.SelectedApplication = CurrentPage.PageViewState["selected_app"].ToString();
		ScriptManager.RegisterStartupScript(Page, GetType(), "editBasicSettings", "$('#modal-application-basicsettings').modal('show');", true);
	}

	protected void linkBtnAdvancedSettings_Click(object sender, EventArgs e) {
		AdvancedSettings.SelectedApplication = CurrentPage.PageViewState["selected_app"].ToString();
		ScriptManager.RegisterStartupScript(Page, GetType(), "editAdvancedSettings", "$('#modal-application-advancedsettings').modal('show');", true);
	}
	
	protected void linkBtnVirtDirs_Click(object sender, EventArgs e) {
		var siteID = Request.QueryString["siteID"];

		var vPath = CurrentPage.PageViewState["selected_app"].ToString().Split('|')[0];

		// For example, a vPath of "/my app" is encoded as "%2fmy+app", so the value fits into one
		// query string parameter.
		var queryStr = string.Format("siteID={0}&vpath={1}", siteID, Server.UrlEncode(vPath));
		Response.Redirect(string.Format("SiteViewVirtualDirs.aspx?{0}", queryStr));
	}
}
