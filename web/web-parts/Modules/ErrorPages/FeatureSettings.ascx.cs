/*
 * Edits the error-page feature settings. SetControlValues loads an ErrorPages object into three
 * radio buttons, a path text box and a path-type list, and btnOK_Click checks the inputs and
 * writes them back through a new ErrorPages. The list index maps to a response mode both ways (0
 * File, 1 ExecuteURL, 2 Redirect), so the list items must stay in that order. The browse link is
 * shown only in File mode and opens the page's shared file browser in a modal.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;


public partial class web_parts_Modules_ErrorPages_FeatureSettings : WebPartUserControl {

	protected System.Web.UI.WebControls.RadioButton rbCustomErrorPages;
	protected System.Web.UI.WebControls.RadioButton rbDetailedErrors;
	protected System.Web.UI.WebControls.RadioButton rbDetailedErrorsLocal;

	protected System.Web.UI.WebControls.TextBox tbErrorPagesFeatureSettingsPath;

	protected System.Web.UI.WebControls.LinkButton linkBtnPath;

	protected System.Web.UI.WebControls.DropDownList ddlPathType;

	protected System.Web.UI.WebControls.Button btnOK;

	protected System.Web.UI.UpdatePanel updPnl;

	protected System.Web.Profile.DefaultProfile Profile {
		get {
			return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
		}
	}
	
	protected ASP.global_asax ApplicationInstance {
		get {
			return ((ASP.global_asax)(this.Context.ApplicationInstance));
		}
	}

	public void SetControlValues() {
		ErrorPages ep = new ErrorPages();
		rbCustomErrorPages.Checked = false;
		rbDetailedErrors.Checked = false;
		rbDetailedErrorsLocal.Checked = false;
		// All three buttons are cleared first, so an error mode outside these cases leaves none of
		// them checked.
		switch (ep.ErrorMode) {
			case ErrorPages.HttpErrorMode.Custom:
				rbCustomErrorPages.Checked = true;
				break;
			case ErrorPages.HttpErrorMode.Detailed:
				rbDetailedErrors.Checked = true;
				break;
			case ErrorPages.HttpErrorMode.DetailedLocalOnly:
				rbDetailedErrorsLocal.Checked = true;
				break;
		}
		tbErrorPagesFeatureSettingsPath.Text = ep.DefaultPath;
		// A response mode outside these cases leaves the list's current selection unchanged.
		switch (ep.ResponseMode) {
			case ErrorPages.HttpResponseMode.File:
				ddlPathType.SelectedIndex = 0;
				break;
			case ErrorPages.HttpResponseMode.ExecuteURL:
				ddlPathType.SelectedIndex = 1;
				break;
			case ErrorPages.HttpResponseMode.Redirect:
				ddlPathType.SelectedIndex = 2;
				break;
		}
	}

	protected void Page_PreRender(object sender, System.EventArgs e) {
		// This runs at PreRender, after postback events, so the link follows the latest list
		// selection.
		linkBtnPath.Visible = ddlPathType.SelectedIndex == 0;
	}

	protected void linkBtnPath_Click(object sender, System.EventArgs e) {
		web_parts_FileBrowser fileBrowser = CurrentPage.SharedControl as web_parts_FileBrowser;
		// CallerType is set before SetControlValues is called on the shared browser.
		fileBrowser.CallerType = "ErrorPagesFeatureSettings";
		fileBrowser.SetControlValues();
		OpenModal("FileBrowser", "modal-file-browser", "");
	}

	private bool FileExists(string path) {
		// Environment variables are expanded first, so a path like %SystemDrive%\err.htm is
		// checked at its real location.
		return System.IO.File.Exists(Environment.ExpandEnvironmentVariables(path));
	}

	protected void btnOK_Click(object sender, System.EventArgs e) {
		string path = tbErrorPagesFeatureSettingsPath.Text.Trim();
		// File mode needs the trimmed path to name an existing file, so an empty path is rejected
		// here.
		if (ddlPathType.SelectedIndex == 0 && FileExists(path) != true) {
			Alert("Enter valid file path", "Application Message");
			return;
		}
		if ((ddlPathType.SelectedIndex == 1)) {
			string invalidChars = "@&=<>\":";
			foreach (char c in path.ToCharArray()) {
				if (invalidChars.Contains(c.ToString())) {
					string errMsgInvalidUrl = "The specified URL is invalid. It cannot contain any of the following characters:<br/><br/>" + String.Join(", ", invalidChars.ToCharArray()) + ".";
					// The character list includes a double quote, which becomes &quot; here, and
					// any backslash is doubled before the text reaches Alert.
					errMsgInvalidUrl = errMsgInvalidUrl.Replace(@"\", @"\\").Replace(@"""", @"&quot;");
					Alert(errMsgInvalidUrl, "Application Message");
					return;
				}
			}
			// For example, "/errors/500.aspx" passes and "errors/500.aspx" fails. Absolute URLs
			// were already rejected by the ':' check above.
			if (!(path.StartsWith("/"))) {
				Alert("The specified URL is invalid. It must be a relative URL path that begins with &quot;/&quot;", "Application Message");
				return;
			}
		}
		ErrorPages ep = new ErrorPages();
		// If no button is checked, ErrorMode keeps the value the new ErrorPages starts with.
		if (rbCustomErrorPages.Checked) {
			ep.ErrorMode = ErrorPages.HttpErrorMode.Custom;
		} else if (rbDetailedErrors.Checked) {
			ep.ErrorMode = ErrorPages.HttpErrorMode.Detailed;
		} else if (rbDetailedErrorsLocal.Checked) {
			ep.ErrorMode = ErrorPages.HttpErrorMode.DetailedLocalOnly;
		}
		ep.DefaultPath = path;
		// Redirect (index 2) gets no path checks above.
		switch (ddlPathType.SelectedIndex) {
			case 0:
				ep.ResponseMode = ErrorPages.HttpResponseMode.File;
				break;
			case 1:
				ep.ResponseMode = ErrorPages.HttpResponseMode.ExecuteURL;
				break;
			case 2:
				ep.ResponseMode = ErrorPages.HttpResponseMode.Redirect;
				break;
		}
		// The close script is registered only after SaveFeatureSettings returns, so the modal
		// stays open if saving throws.
		ActionWithErrorHandling(((System.Action) delegate {
			ep.SaveFeatureSettings();
			ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "CloseModal", "$('#modal-errorpages-featuresettings').modal('hide');", true);
		}), "");
	}
}
