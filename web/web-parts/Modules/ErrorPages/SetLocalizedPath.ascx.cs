/*
 * Edits a localized error-page path in a modal dialog: SetControlValues fills the two text boxes,
 * and OK validates them and hands them to client script. Each input is normalized, and an empty
 * value shows an alert and stops. Valid values are JavaScript-encoded into a startup script that
 * calls setLocalizedPathControlValue and hides the modal.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class web_parts_Modules_ErrorPages_SetLocalizedPath : WebPartUserControl
{
	public void SetControlValues(string directoryPath, string relativeFilePath)
	{
		tbDirectoryPath.Text = directoryPath;
		tbRelativePath.Text = relativeFilePath;
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		RegisterTooltipsScripts();
	}

	protected void btnOK_Click(object sender, EventArgs e)
	{
		string directoryPath = "";
		string relativePath = "";

		// Slashes become backslashes and leading or trailing spaces and backslashes are trimmed,
		// e.g. " /errors/en/ " becomes "errors\en".
		directoryPath = tbDirectoryPath.Text.Replace("/", "\\").Trim(" \\".ToCharArray());
		relativePath = tbRelativePath.Text.Replace("/", "\\").Trim(" \\".ToCharArray());

		if (directoryPath.Length == 0)
		{
			Alert("Enter directory path", "Application Message"); return;
		}

		if (relativePath.Length == 0)
		{
			Alert("Enter relative file path", "Application Message"); return;
		}

		// Encoding keeps quotes or backslashes in a path from ending the JavaScript string literal
		// they are placed in.
		string encodedDirectoryPath = HttpUtility.JavaScriptStringEncode(directoryPath);
		string encodedRelativePath = HttpUtility.JavaScriptStringEncode(relativePath);

		string script = "setLocalizedPathControlValue(" +
							"\"" + encodedDirectoryPath + "\", " +
							"\"" + encodedRelativePath + "\"" +
							"); $('#modal-errorpages-setlocalizedpath').modal('hide');";

		// The final true tells ScriptManager to wrap the code in script tags, and the fixed key
		// means it is registered once per request.
		ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "closeLocalizedPathModal", script, true);
	}
}
