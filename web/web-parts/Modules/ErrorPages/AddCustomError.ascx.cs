/*
 * Serves as the form for adding or editing one custom error page. Setting ModeAdd resets every
 * control and, in edit mode, fills them from the selected entry in the shared
 * PageViewState["ErrorPages"] list. PreRender shows only the panel for the checked response mode
 * and locks the path box when the client-language option is on. In that mode the real prefix and
 * relative path live in hidden fields, which the SetLocalizedPath dialog reads. btnOK validates
 * the input, writes through ErrorPages, and then clears the cached list and selection and sets
 * Rebuild so the page reloads the data.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_Modules_ErrorPages_AddCustomError : WebPartUserControl
{
	protected System.Web.UI.WebControls.HiddenField hfLocalizedPrefix;

	protected System.Web.UI.WebControls.HiddenField hfLocalizedFilePath;

	protected System.Web.UI.WebControls.Literal litTitle;

	protected System.Web.UI.WebControls.TextBox tbStatusCode;

	protected System.Web.UI.WebControls.RadioButton rbStaticFile;

	protected System.Web.UI.WebControls.PlaceHolder phRb1;

	protected System.Web.UI.WebControls.TextBox tbCustomErrorFilePath;

	protected System.Web.UI.WebControls.LinkButton linkBtnFile;

	protected System.Web.UI.WebControls.LinkButton linkBtnSetLocal;

	protected System.Web.UI.WebControls.CheckBox cbClientLanguage;

	protected System.Web.UI.WebControls.RadioButton rbExecuteUrl;

	protected System.Web.UI.WebControls.PlaceHolder phRb2;

	protected System.Web.UI.WebControls.TextBox tbUrl;

	protected System.Web.UI.WebControls.RadioButton rbRespond302;

	protected System.Web.UI.WebControls.PlaceHolder phRb3;

	protected System.Web.UI.WebControls.TextBox tbAbsoluteUrl;

	protected System.Web.UI.WebControls.Button btnOK;

	protected System.Web.UI.UpdatePanel updPnl;

	protected web_parts_Modules_ErrorPages_SetLocalizedPath SetLocalizedPath;

	public bool ModeAdd {
		// Unboxing a missing value fails, so ModeAdd must be assigned before any handler such as
		// btnOK_Click reads it.
		get { return (bool)ViewState["ModeAdd"]; }
		set {
			ViewState["ModeAdd"] = value;
			// Any assignment reloads the whole form and discards unsaved input.
			SetControlValues();
		}
    }

    private void SetControlValues()
    {
		rbStaticFile.Checked = false;
		rbExecuteUrl.Checked = false;
		rbRespond302.Checked = false;
		tbStatusCode.ReadOnly = false;
		
		hfLocalizedFilePath.Value = "";
		hfLocalizedPrefix.Value = "";

		tbStatusCode.Text = "";
    	tbCustomErrorFilePath.Text = "";
    	tbUrl.Text = "";
    	tbAbsoluteUrl.Text = "";
    	cbClientLanguage.Checked = false;
    	
    	
    	// Set default values
		if (ModeAdd) {
			rbStaticFile.Checked = true;
			this.litTitle.Text = "Add Custom Error Page";
			return;
		}
		
		
		// Set actual values
		List<ErrorPages.ErrorPage> errorPages = (List<ErrorPages.ErrorPage>)CurrentPage.PageViewState["ErrorPages"];
		// Convert.ToInt32(null) returns 0, so with no stored selection the first entry is edited.
		int selIndex = Convert.ToInt32(CurrentPage.PageViewState["ErrorPages.Selected"]);
		ErrorPages.ErrorPage ep = errorPages[selIndex];
		
		// Entries that are not local keep their status code read-only.
		if (ep.IsLocal == false) tbStatusCode.ReadOnly = true;
		
		
		// The text was cleared above. For example, status 404 with sub-status 2 shows "404.2", and
		// a sub-status of -1 shows just "404".
		tbStatusCode.Text += ep.StatusCode.ToString();
		if (ep.SubStatusCode != -1) tbStatusCode.Text += "." + ep.SubStatusCode.ToString();
		
		
		switch (ep.ResponseMode) {
			case ErrorPages.HttpResponseMode.File:
				rbStaticFile.Checked = true;
				
				if (ep.PrefixLanguageFilePath.Length > 0) {
					cbClientLanguage.Checked = true;
					
					hfLocalizedPrefix.Value = ep.PrefixLanguageFilePath;
					hfLocalizedFilePath.Value = ep.Path;
					
					// Both parts get backslashes and lose spaces and backslashes at both ends. For
					// example, prefix "C:/err/" and path "/404.htm" display as
					// "C:\err\[LANGUAGE-TAG]\404.htm".
					string prefixPath = ep.PrefixLanguageFilePath.Replace("/", "\\").Trim(" \\".ToCharArray());
					string filePath = ep.Path.Replace("/", "\\").Trim(" \\".ToCharArray());
					
					// The box is display only; the saved values stay in the hidden fields.
					tbCustomErrorFilePath.Text = prefixPath + @"\[LANGUAGE-TAG]\" + filePath;
				}
				else {
					tbCustomErrorFilePath.Text = ep.Path;
				}
				
				break;
			case ErrorPages.HttpResponseMode.ExecuteURL:
				rbExecuteUrl.Checked = true;
				tbUrl.Text = ep.Path;
				break;
			case ErrorPages.HttpResponseMode.Redirect:
				rbRespond302.Checked = true;
				tbAbsoluteUrl.Text = ep.Path;
				break;
		}
		
		this.litTitle.Text = "Edit Custom Error Page";
    }
    
    #region Events
	
	
	protected void Page_Load(object sender, EventArgs e)
	{
		RegisterTooltipsScripts();
    }
    
    protected void Page_PreRender(object sender, EventArgs e)
	{
		// Only the options panel of the checked radio button is rendered.
		phRb1.Visible = rbStaticFile.Checked;
		phRb2.Visible = rbExecuteUrl.Checked;
		phRb3.Visible = rbRespond302.Checked;
		
		if (cbClientLanguage.Checked) {
			// NOTE: Do not disable the controls, because then their
			// value will not be posted back.
			
			tbCustomErrorFilePath.Attributes.Add("readonly", "readonly");
			
			// With the language option on, the file browser is swapped for the localized-path
			// dialog.
			linkBtnFile.Visible = false;
			linkBtnSetLocal.Visible = true;
		}
		else {
			if (tbCustomErrorFilePath.Attributes["readonly"] != null)
				tbCustomErrorFilePath.Attributes.Remove("readonly");
			
			linkBtnFile.Visible = true;
			linkBtnSetLocal.Visible = false;
		}
	}
    
    
    
    
    
	// Returns true if the file exists and false otherwise.
	private bool FileExists(string path)
	{
		// Environment variables are expanded first, so a path such as %SystemDrive%\x.htm is
		// checked against the real drive.
		return System.IO.File.Exists(Environment.ExpandEnvironmentVariables(path));
	}
    

    protected void btnOK_Click(object sender, EventArgs e)
    {
		// Splits on '.'. "404.2" gives two parts, "404.2.1" is rejected, and an empty box gives
		// one empty part that fails to parse below.
		string[] statuses = tbStatusCode.Text.Trim().Split(".".ToCharArray());
		if (statuses.Length > 2) {
			Alert("Enter valid status code", "Application Message");
			return;
		}
		
		long status = -1;
		int substatus = -1;
		
		bool result = Int64.TryParse(statuses[0], out status);
		
		if (!result || status < 400 || status > 999) {
			Alert("Enter valid status code between 400 and 999", "Application Message");
			return;
		}
		
		// With no dot the sub-status stays -1, the same "none" value that SetControlValues tests.
		if (statuses.Length > 1) {
			result = Int32.TryParse(statuses[1], out substatus);
			
			if (!result || substatus < 0 || substatus > 999) {
				Alert("Enter valid sub-status code between 0 and 999", "Application Message");
				return;
			}
		}
		
		
		List<ErrorPages.ErrorPage> errorPages = (List<ErrorPages.ErrorPage>)CurrentPage.PageViewState["ErrorPages"];
		
		if (ModeAdd) {
			// A clash needs both codes to match, so 404 and 404.2 can coexist.
			foreach (ErrorPages.ErrorPage ep in errorPages) {
				if (ep.StatusCode == status && ep.SubStatusCode == substatus) {
					Alert("An error with this status code already exists", "Application Message");
					return;
				}
			}

		}
		else {
			int index = Convert.ToInt32(CurrentPage.PageViewState["ErrorPages.Selected"]);

			// In edit mode the entry being edited is skipped, so saving it with its own code
			// passes.
			for (int i=0; i<errorPages.Count; i++) {
				if (i != index && errorPages[i].StatusCode == status && errorPages[i].SubStatusCode == substatus) {
					Alert("An error with this status code already exists", "Application Message");
					return;
				}
			}
			
		}
		
		
		// validation of the path
		if (rbStaticFile.Checked && !FileExists(tbCustomErrorFilePath.Text.Trim())
		    && !cbClientLanguage.Checked)
		{
			Alert("Enter valid file path", "Application Message");
			return;
		}
		
		if (rbStaticFile.Checked && cbClientLanguage.Checked) {
			if (hfLocalizedPrefix.Value.Length == 0) {
				Alert("Enter directory path", "Application Message");
				return;
			}
			
			if (hfLocalizedFilePath.Value.Length == 0) {
				Alert("Enter relative file path", "Application Message");
				return;
			}
		}

		// Only execute-URL targets are checked here; redirect URLs go through unvalidated.
		if (rbExecuteUrl.Checked && !tbUrl.Text.Trim().StartsWith("/"))
		{
			Alert("The specified URL is invalid. It must be a relative URL path that begins with &quot;/&quot;", "Application Message");
			return;
		}
		


		ErrorPages.HttpResponseMode mode;
		string path;

		if (rbStaticFile.Checked) {
			mode = ErrorPages.HttpResponseMode.File;
			path = tbCustomErrorFilePath.Text.Trim();
		}
		else if (rbExecuteUrl.Checked) {
			mode = ErrorPages.HttpResponseMode.ExecuteURL;
			path = tbUrl.Text.Trim();
		}
		else {
			mode = ErrorPages.HttpResponseMode.Redirect;
			path = tbAbsoluteUrl.Text.Trim();
		}
		
		string prefix = "";
		// With language on for a static file, the path and prefix come from the hidden fields, not
		// from the read-only text box.
		if (rbStaticFile.Checked && cbClientLanguage.Checked) {
			// Here the trimmed hidden-field values replace the text-box path taken above.
			path = hfLocalizedFilePath.Value.Trim();
			prefix = hfLocalizedPrefix.Value.Trim();
		}
		

		ErrorPages.ErrorPage newErrorPage = new ErrorPages.ErrorPage(status, substatus, path, mode, prefix, true);

		// After a successful write, the cached list and selection are cleared and Rebuild is set,
		// so the action control's Page_Load rebuilds on the full postback.
		ActionWithErrorHandling(delegate() {
			ErrorPages errorPagesConfig = new ErrorPages();

			if (ModeAdd) errorPagesConfig.AddErrorPage(newErrorPage);
			else {
				int index = Convert.ToInt32(CurrentPage.PageViewState["ErrorPages.Selected"]);
				errorPagesConfig.EditErrorPage(index, newErrorPage);
			}

			CurrentPage.PageViewState["Rebuild"] = true;
			CurrentPage.PageViewState["ErrorPages"] = null;
			CurrentPage.PageViewState["ErrorPages.Selected"] = null;

			FullPostBack();

		}, "");

    }
    
    #endregion
    
    
    #region Local select file events
    
    protected void linkBtnFile_Click(object sender, EventArgs e)
    {
    	web_parts_FileBrowser fileBrowser = CurrentPage.SharedControl as web_parts_FileBrowser;

    	fileBrowser.CallerType = "ErrorPagesAddCustomError";
    	fileBrowser.SetControlValues();

    	OpenModal("FileBrowser", "modal-file-browser", "");
    }
    
    
    
    protected void linkBtnSetLocal_Click(object sender, EventArgs e)
    {
    	// The dialog opens with the prefix and path stored so far.
    	this.SetLocalizedPath.SetControlValues(this.hfLocalizedPrefix.Value,
    	                                       this.hfLocalizedFilePath.Value);
    	
    	OpenModal("ModalSetLocalizedPath", "modal-errorpages-setlocalizedpath", "");
    }
    
    
    protected void cbClientLanguage_CheckedChanged(object sender, EventArgs e)
    {
    	// Turning the option on or off clears both the displayed path and the hidden values, since
    	// each mode stores the path in a different way.
    	this.tbCustomErrorFilePath.Text = "";
    	this.hfLocalizedFilePath.Value = "";
    	this.hfLocalizedPrefix.Value = "";
    }
    
    #endregion
}
