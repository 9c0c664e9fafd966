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
		string tempDirectoryPath = "";
		string tempRelativePath = "";

		// Forward slashes become backslashes, then spaces and backslashes are trimmed from both
		// ends, so " d:/errors/ " becomes "d:\errors".
		tempDirectoryPath = tbDirectoryPath.Text.Replace("/", "\\").Trim(" \\".ToCharArray());
		tempRelativePath = tbRelativePath.Text.Replace("/", "\\").Trim(" \\".ToCharArray());

		// The check runs after trimming, so input made only of spaces or slashes is also rejected.
		if (tempDirectoryPath.Length == 0)
		{
			Alert("Enter directory path", "Application Message"); return;
		}

		if (tempRelativePath.Length == 0)
		{
			Alert("Enter relative file path", "Application Message"); return;
		}

		string formattedTempDirectoryPath = HttpUtility.JavaScriptStringEncode(tempDirectoryPath);
		// JavaScriptStringEncode escapes quotes and backslashes, so "d:\errors" reaches the script
		// as a valid JavaScript string literal.
		string formattedTempRelativePath = HttpUtility.JavaScriptStringEncode(tempRelativePath);

		string script = "setLocalizedPathControlValue(" +
							"\"" + formattedTempDirectoryPath + "\", " +
							"\"" + formattedTempRelativePath + "\"" +
							"); $('#modal-errorpages-setlocalizedpath').modal('hide');";

		// The script runs after the partial postback; it passes both paths to
		// setLocalizedPathControlValue and hides this modal.
		ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "closeLocalizedPathModal", script, true);
	}
}
