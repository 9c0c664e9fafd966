/*
 * Drives the default-document toolbar: removing, reordering, adding and enabling or disabling
 * entries. The selected row index lives in the shared page view state under
 * DefaultDocument.Selected, and each change sets Rebuild and clears the cached list and selection,
 * so the details control reloads fresh documents. Removal arrives as a custom postback with target
 * defdocum-action and argument remove, handled in Page_Load. PreRender runs afterwards, so labels
 * reflect that request's changes.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.DirectoryServices.AccountManagement;

using System.Web.UI.HtmlControls;
using Microsoft.Web.Administration;

public partial class web_parts_Modules_DefaultDocument_Actions : WebPartUserControl
{
	protected void Page_Load(object sender, EventArgs e)
	{
		if (Request.Form.Count > 0 && Request.Form["__EVENTTARGET"] == "defdocum-action")
		{
			var arg = Request.Form["__EVENTARGUMENT"];

			// With no selected row there is nothing to remove, so the postback is ignored.
			if (CurrentPage.PageViewState["DefaultDocument.Selected"] == null)
			{
				return;
			}
			var selectedIndex = Convert.ToInt32(CurrentPage.PageViewState["DefaultDocument.Selected"]);

			if (arg == "remove")
			{
				ActionWithErrorHandling(() =>
				{
					var mod = new DefaultDocument();
					mod.DeleteDocument(selectedIndex);

					CurrentPage.PageViewState["Rebuild"] = true;
					CurrentPage.PageViewState["DefaultDocument"] = null;
					CurrentPage.PageViewState["DefaultDocument.Selected"] = null;
				});

			}
		}
	}
	protected void Page_PreRender(object sender, EventArgs e)
	{
		// Row-specific actions are shown only once a row has been chosen.
		phSelected.Visible = (CurrentPage.PageViewState["DefaultDocument.Selected"] != null);

		if (DefaultDocumentEnabled)
		{
			linkBtnToggleEnabled.Text = "Disable";
		}
		else
		{
			linkBtnToggleEnabled.Text = "Enable";
		}

	}

	/// <summary>
	/// Caches the module's enabled flag in this control's view state, so only the first read in a
	/// view state's life queries the module.
	/// </summary>
	public bool DefaultDocumentEnabled
	{
		get
		{
			if (ViewState["DefaultDocumentEnabled"] == null)
			{
				var mod = new DefaultDocument();
				ViewState["DefaultDocumentEnabled"] = mod.Enabled;
			}

			return (bool)ViewState["DefaultDocumentEnabled"];
		}
		set
		{
			ViewState["DefaultDocumentEnabled"] = value;
		}
	}

	protected void linkBtnAdd_Click(object sender, EventArgs e)
	{
		Add.SetControlValues("");
		this.OpenModal("ModalDefDocum", "modal-defaultdocument-add");
	}

	protected void linkBtnMoveUp_Click(object sender, EventArgs e)
	{
		var selectedIndex = Convert.ToInt32(CurrentPage.PageViewState["DefaultDocument.Selected"]);
		ActionWithErrorHandling(() =>
		{
			var mod = new DefaultDocument();
			mod.MoveDocument(selectedIndex, true);

			CurrentPage.PageViewState["Rebuild"] = true;
			CurrentPage.PageViewState["DefaultDocument"] = null;
			CurrentPage.PageViewState["DefaultDocument.Selected"] = null;
		});
	}
	protected void linkBtnMoveDown_Click(object sender, EventArgs e)
	{
		var selectedIndex = Convert.ToInt32(CurrentPage.PageViewState["DefaultDocument.Selected"]);
		ActionWithErrorHandling(() =>
		{
			var mod = new DefaultDocument();
			mod.MoveDocument(selectedIndex, false);

			CurrentPage.PageViewState["Rebuild"] = true;
			CurrentPage.PageViewState["DefaultDocument"] = null;
			CurrentPage.PageViewState["DefaultDocument.Selected"] = null;
		});
	}

	protected void linkBtnToggleEnabled_Click(object sender, EventArgs e)
	{
		// Reads the live flag, not the cached one, and writes the new value into the cache so the
		// PreRender label matches.
		ActionWithErrorHandling(() =>
		{
			var mod = new DefaultDocument();
			var enabled = mod.Enabled;
			enabled = !enabled;
			DefaultDocumentEnabled = enabled;
			mod.SetEnabled(enabled);
		});
	}

}
