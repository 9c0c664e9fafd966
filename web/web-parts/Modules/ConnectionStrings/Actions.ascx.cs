/*
 * Handles the action bar for a connection-string list: on a postback aimed at "connstr-action"
 * with a selected row, a "remove" argument deletes that entry and resets the shared page view
 * state. In PreRender the selection-dependent controls are shown only while a selection still
 * exists. The add and edit buttons reuse one modal and differ only in the mode flag set first.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class web_parts_Modules_ConnectionStrings_Actions : WebPartUserControl
{
	protected void Page_Load(object sender, EventArgs e)
	{
		// The event target and argument come straight from the posted form fields, and a remove is
		// only attempted while a selected index is stored in view state.
		if (Request.Form.Count > 0 && Request.Form["__EVENTTARGET"] == "connstr-action" && CurrentPage.PageViewState["ConnectionStrings.Selected"] != null)
		{
			string eventArgument = Request.Form["__EVENTARGUMENT"];

			switch (eventArgument)
			{
				case "remove":

					// The stored selection is an index, so it is converted to an int before the
					// handler runs.
					int selected = Convert.ToInt32(CurrentPage.PageViewState["ConnectionStrings.Selected"]);

					ActionWithErrorHandling(delegate()
					{
						ConnectionStringsModule connectionStrings = new ConnectionStringsModule();

						connectionStrings.Remove(selected);
						// Setting the Rebuild flag, dropping the cached list and clearing the
						// selection keeps a stale index from pointing at a different entry after
						// removal.
						CurrentPage.PageViewState["Rebuild"] = true;
						CurrentPage.PageViewState["ConnectionStrings"] = null;
						CurrentPage.PageViewState["ConnectionStrings.Selected"] = null;

					}, "");

					break;
			}

		}
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		// Runs after Page_Load, so a selection cleared by a remove hides these controls in the
		// same request.
		phSelected.Visible = (CurrentPage.PageViewState["ConnectionStrings.Selected"] == null) ? false : true;
	}


	protected void linkBtnAdd_Click(object sender, EventArgs e)
	{
		AddConnStr.ModeAdd = true;
		OpenModal("ModalConnstrAdd", "modal-connstrings-add");
	}

	protected void linkBtnEdit_Click(object sender, EventArgs e)
	{
		// ModeAdd must be set before OpenModal so the shared add form opens in edit mode rather
		// than add mode.
		AddConnStr.ModeAdd = false;
		OpenModal("ModalConnstrAdd", "modal-connstrings-add");
	}
}
