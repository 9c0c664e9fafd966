/*
 * Backs the add/edit MIME type dialog. Actions calls SetControlValues to pick the mode and prefill
 * the fields, and btnOK_Click validates the input, rejects duplicate extensions, then adds or
 * edits through MIMETypes. ModeAdd lives in this control's ViewState so it survives the dialog's
 * postback.
 */
using System;
using System.Linq;
using System.Web.UI;

public partial class web_parts_Modules_MIMETypes_Add : WebPartUserControl
{
	public bool ModeAdd
	{
		// Unboxing throws if SetControlValues has not set the mode yet.
		get { return (bool)ViewState["ModeAdd"]; }
		set { ViewState["ModeAdd"] = value; }
	}

	public void SetControlValues(bool modeAdd, string extension, string mimeType)
	{
		ModeAdd = modeAdd;
		litTitle.Text = modeAdd ? "Add MIME Type" : "Edit MIME Type";
		tbExtension.Text = extension;
		tbMimeType.Text = mimeType;
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		RegisterTooltipsScripts();
	}

	protected void btnOK_Click(object sender, EventArgs e)
	{
		var extension = tbExtension.Text.Trim();
		var mimeType = tbMimeType.Text.Trim();

		// The check runs on the trimmed text, so " .txt " passes as ".txt" while "txt" is
		// rejected.
		if (!extension.StartsWith("."))
		{
			Alert("Enter a file name extension that begins with a dot, such as .txt", "Application Message");
			return;
		}

		if (mimeType.Length == 0)
		{
			Alert("Enter MIME type", "Application Message");
			return;
		}

		// In edit mode the entry being edited is skipped, so keeping its own extension is allowed.
		var mod = new MIMETypes();
		// -1 matches no position, so in add mode every entry is checked.
		int index = ModeAdd ? -1 : Convert.ToInt32(CurrentPage.PageViewState["MIMETypes.Selected"]);
		// With entries ".css" and ".js", editing position 1 to ".JS" passes, but adding ".JS"
		// fails because case is ignored.
		if (mod.MimeMaps.Where((m, i) => i != index).Any(m => string.Equals(m.FileExtensions, extension, StringComparison.OrdinalIgnoreCase)))
		{
			Alert("A MIME type for this file name extension already exists", "Application Message");
			return;
		}

		ActionWithErrorHandling(() =>
		{
			if (ModeAdd) mod.AddMimeType(extension, mimeType);
			else mod.EditMimeType(index, extension, mimeType);

			// The cached list and selection are reset so the list reloads with the saved change.
			CurrentPage.PageViewState["Rebuild"] = true;
			CurrentPage.PageViewState["MIMETypes"] = null;
			CurrentPage.PageViewState["MIMETypes.Selected"] = null;

			// The dialog's update panel alone would not refresh the list.
			FullPostBack();
		});
	}
}
