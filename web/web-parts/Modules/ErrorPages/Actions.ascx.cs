/*
 * Hosts the action links for the error pages list and their modals. Each load registers the file
 * browser as the shared control. It then handles an "error-pages-action" postback whose argument
 * "remove" deletes the selected error page by index and resets the cached list and selection.
 * PreRender shows the selection-dependent controls only when a row is selected. The link handlers
 * prime the feature-settings or add/edit control before opening its modal.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;

public partial class web_parts_Modules_ErrorPages_Actions : WebPartUserControl
{
	protected void Page_Load(object sender, EventArgs e)
	{
		// make sure shared control is set
		// this tells the framework what control the file browser modal should post back to
		this.CurrentPage.SharedControl = this.FileBrowser;

		if (Request.Form.Count > 0)
		{
			string eventTarget = Request.Form["__EVENTTARGET"];
			string eventArg = Request.Form["__EVENTARGUMENT"];

			if (eventTarget == "error-pages-action")
			{
				// Row actions do nothing when no row is selected.
				if (CurrentPage.PageViewState["ErrorPages.Selected"] != null)
				{
					switch (eventArg)
					{
						case "remove":
							int selIndex = Convert.ToInt32(CurrentPage.PageViewState["ErrorPages.Selected"]);
							ActionWithErrorHandling(() =>
							{
								ErrorPages ep = new ErrorPages();
								ep.RemoveErrorPage(selIndex);
								// Rebuild forces the list to reload, and the cleared selection
								// hides phSelected in PreRender.
								CurrentPage.PageViewState["Rebuild"] = true;
								CurrentPage.PageViewState["ErrorPages"] = null;
								CurrentPage.PageViewState["ErrorPages.Selected"] = null;
							});
							break;
					}
				}
			}
		}
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		// only show selected controls if there is something selected
		this.phSelected.Visible = (CurrentPage.PageViewState["ErrorPages.Selected"] == null) ? false : true;
	}


	protected void linkBtnEditFeature_Click(object sender, EventArgs e)
	{
		// Loads the current values into the modal's controls before it is shown.
		this.FeatureSettings.SetControlValues();
		this.OpenModal("ModalErrorPagesFeatureSettings", "modal-errorpages-featuresettings");
	}

	protected void linkBtnAdd_Click(object sender, EventArgs e)
	{
		this.AddCustomError.ModeAdd = true;
		this.OpenModal("ModalAddErrorPage", "modal-errorpages-adderror");
	}

	protected void linkBtnEdit_Click(object sender, EventArgs e)
	{
		// Uses the same modal as Add, and only the mode flag differs.
		this.AddCustomError.ModeAdd = false;
		this.OpenModal("ModalAddErrorPage", "modal-errorpages-adderror");
	}
}
