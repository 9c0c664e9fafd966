/*
 * Handles the toolbar around the registered-control list: it removes the selected entry through a
 * posted action, opens the add/edit dialog in the right mode and shows the selection-only buttons.
 * The handlers rely on the page view-state keys for the cached list and the selected index, which
 * the dialog also reads and clears.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Collections.Generic;


public partial class web_parts_Modules_PagesAndControls_ControlsActions : WebPartUserControl
{
	#region Page Load
	protected void Page_Load(object sender, EventArgs e)
	{
		if (Request.Form.Count > 0)
		{
			// Only a postback that names this action target while a selection exists is handled,
			// and "remove" is the only argument acted on.
			if (Request.Form["__EVENTTARGET"] == "pagescontrols-action" && CurrentPage.PageViewState["RegisteredControls.Selected"] != null)
			{
				string action = Request.Form["__EVENTARGUMENT"];
				switch (action)
				{
					case "remove":
						// Remove Control
						int selected = Convert.ToInt32(CurrentPage.PageViewState["RegisteredControls.Selected"]);

						ActionWithErrorHandling(() =>
						{
							new PagesAndControls().DeleteControl(selected);

							// This is the same clean-up as after an add or edit: it flags a
							// rebuild and drops the cached list and selection.
							CurrentPage.PageViewState["Rebuild"] = true;
							CurrentPage.PageViewState["RegisteredControls"] = null;
							CurrentPage.PageViewState["RegisteredControls.Selected"] = null;
						}, "");

						break;
				}
			}
		}
	}
	#endregion

	#region On Page PreRender
	protected void Page_PreRender(object sender, EventArgs e)
	{
		// The buttons show only when there is a selection and a cached list, and the selected
		// entry is marked local.
		bool showSelectionButtons = CurrentPage.PageViewState["RegisteredControls.Selected"] != null;
		if (showSelectionButtons)
		{
			if (CurrentPage.PageViewState["RegisteredControls"] == null)
			{
				showSelectionButtons = false;
			}
			else
			{
				List<PagesAndControls.RegisteredControl> registeredControls = (List<PagesAndControls.RegisteredControl>)CurrentPage.PageViewState["RegisteredControls"];
				int selected = Convert.ToInt32(CurrentPage.PageViewState["RegisteredControls.Selected"]);
				if (!registeredControls[selected].IsLocal)
					showSelectionButtons = false;
			}
		}

		phSelectionOnly.Visible = showSelectionButtons;
	}
	#endregion

	#region On Add Control Button Click
	protected void AddCustomControl_Click(object sender, EventArgs e)
	{
		// Both flags are set before SetControlValues, which reads them to pick the title and the
		// panel.
		AddControl.ModeAdd = true;
		AddControl.CustomControl = true;
		AddControl.SetControlValues();
		OpenModal("ModalPagesControlsAddCustomControl", "modal-pagescontrols-addcontrol", "");
	}
	#endregion

	#region On Add User Control Button Click
	protected void AddUserControl_Click(object sender, EventArgs e)
	{
		AddControl.ModeAdd = true;
		AddControl.CustomControl = false;
		AddControl.SetControlValues();
		OpenModal("ModalPagesControlsAddUserControl", "modal-pagescontrols-addcontrol", "");
	}
	#endregion

	#region On Edit Control Button Click
	protected void linkBtnEdit_Click(object sender, EventArgs e)
	{
		// CustomControl is not set here because SetControlValues copies it from the selected entry
		// in edit mode.
		AddControl.ModeAdd = false;
		AddControl.SetControlValues();
		OpenModal("ModalPagesControlsAddCustomControl", "modal-pagescontrols-addcontrol", "");
	}
	#endregion
}
