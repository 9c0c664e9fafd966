/*
 * Drives the MIME type toolbar: a confirmed Remove postback deletes the selected entry, and the
 * Add and Edit links fill the shared Add dialog before opening its modal. The selected row index
 * is shared with the list and dialog controls through the "MIMETypes.Selected" entry in
 * CurrentPage.PageViewState.
 */
using System;
using System.Web.UI;

public partial class web_parts_Modules_MIMETypes_Actions : WebPartUserControl
{
	protected void Page_Load(object sender, EventArgs e)
	{
		// The Remove link posts back through bootbox with this target.
		if (Request.Form.Count > 0 && Request.Form["__EVENTTARGET"] == "mimetypes-action"
			&& CurrentPage.PageViewState["MIMETypes.Selected"] != null)
		{
			// The list control stores the clicked row's index as a trimmed string, so this is a
			// position in the list.
			var selectedIndex = Convert.ToInt32(CurrentPage.PageViewState["MIMETypes.Selected"]);

			if (Request.Form["__EVENTARGUMENT"] == "remove")
			{
				ActionWithErrorHandling(() =>
				{
					new MIMETypes().DeleteMimeType(selectedIndex);

					// Positions shift after a delete, so the next list read reloads the entries
					// and the selection is dropped.
					CurrentPage.PageViewState["Rebuild"] = true;
					CurrentPage.PageViewState["MIMETypes"] = null;
					CurrentPage.PageViewState["MIMETypes.Selected"] = null;
				});
			}
		}
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		// Edit and Remove are shown only while a row is selected.
		phSelected.Visible = (CurrentPage.PageViewState["MIMETypes.Selected"] != null);
	}

	protected void linkBtnAdd_Click(object sender, EventArgs e)
	{
		Add.SetControlValues(true, "", "");
		OpenModal("ModalMimeType", "modal-mimetypes-add");
	}

	protected void linkBtnEdit_Click(object sender, EventArgs e)
	{
		// A fresh list is indexed by the stored position, and a null selection would convert to 0.
		var map = new MIMETypes().MimeMaps[Convert.ToInt32(CurrentPage.PageViewState["MIMETypes.Selected"])];
		Add.SetControlValues(false, map.FileExtensions, map.MimeType);
		OpenModal("ModalMimeType", "modal-mimetypes-add");
	}
}
