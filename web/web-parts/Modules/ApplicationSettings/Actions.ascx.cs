/*
 * Handles the action bar for application settings. A postback aimed at "appsettings-action" with
 * the argument "remove" deletes the selected setting, while the two link buttons open one shared
 * add/edit dialog in add or edit mode. The selected setting's id lives in
 * CurrentPage.PageViewState: Page_Load reads and clears it, and Page_PreRender uses it to show the
 * selection-only controls.
 */
using System;
using System.Management.Automation;
using System.Web.UI.WebControls;


public class web_parts_Modules_ApplicationSettings_Actions : WebPartUserControl
{
	protected LinkButton linkBtnAddSettings;
	protected LinkButton linkBtnEdit;
	protected PlaceHolder phSelected;
	protected web_parts_Modules_ApplicationSettings_AddSettings AddSettings;

    protected void Page_Load(object sender, EventArgs e)
    {
		#region Perform action

		// Runs only for a form post whose event target is this action bar while a setting is
		// selected; other postbacks and unknown arguments pass through unchanged.
		if (Request.Form.Count > 0 && Request.Form["__EVENTTARGET"] == "appsettings-action" && CurrentPage.PageViewState["AppSettings.Selected"] != null)
		{
			string actionName = Request.Form["__EVENTARGUMENT"];

			switch (actionName)
			{
				case "remove":

                    int settingId = Convert.ToInt32(CurrentPage.PageViewState["AppSettings.Selected"]);

					ActionWithErrorHandling(() =>
					{
                        new ApplicationSettings().DeleteSetting(settingId);

						CurrentPage.PageViewState["Rebuild"] = true;
						CurrentPage.PageViewState["AppSettings"] = null;
						CurrentPage.PageViewState["AppSettings.Selected"] = null;
					});
					break;
				
				default:
					break;
			}
		}

		#endregion
    }


    protected void Page_PreRender(object sender, EventArgs e)
    {
        // PreRender runs after Load, so a removal made in this same request already hides the
        // selection-only controls.
        phSelected.Visible = (CurrentPage.PageViewState["AppSettings.Selected"] != null);
    }

	protected void linkBtnAddSettings_Click(object sender, EventArgs e)
	{
		AddSettings.ModeAdd = true;
		OpenModal("ModalAddSetting", "modal-appsettings-add");
	}

	protected void linkBtnEdit_Click(object sender, EventArgs e)
	{
		AddSettings.ModeAdd = false;

		OpenModal("ModalEditSetting", "modal-appsettings-add");
	}
}
