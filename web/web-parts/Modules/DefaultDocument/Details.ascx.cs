/*
 * Renders the default documents as a table and records which row the user clicked. The list is
 * cached in page view state under DefaultDocument; a Rebuild flag set by other controls forces one
 * fresh load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.DirectoryServices.AccountManagement;

using System.Web.UI.HtmlControls;
using Microsoft.Web.Administration;

public partial class web_parts_Modules_DefaultDocument_Details : WebPartUserControl
{
	public List<DefaultDocument.Document> Documents
	{
		get
		{
			// The flag is consumed on first read; because the actions also cleared the cache, the
			// next read reloads and caches.
			if (CurrentPage.PageViewState["Rebuild"] != null)
			{
				CurrentPage.PageViewState["Rebuild"] = null;
				var mod = new DefaultDocument();
				return mod.Documents;
			}

			if (CurrentPage.PageViewState["DefaultDocument"] == null)
			{
				var mod = new DefaultDocument();
				CurrentPage.PageViewState["DefaultDocument"] = mod.Documents;
			}

			return (List<DefaultDocument.Document>)CurrentPage.PageViewState["DefaultDocument"];
		}
	}

	private string DrawTable()
	{
		var selected = (CurrentPage.PageViewState["DefaultDocument.Selected"] == null ? "" : CurrentPage.PageViewState["DefaultDocument.Selected"].ToString());

		var headers = new string[] { "Name|DocumentName", "Entry Type|EntryType" };
		return DrawHtmlTableFromPoco(Documents.ToArray(), headers, selected);
	}

	protected void Page_Load(object sender, EventArgs e)
	{

		if (Request.Form.AllKeys.Count() > 0)
		{
			var eventTarget = Request.Form["__EVENTTARGET"];
			var eventArgument = Request.Form["__EVENTARGUMENT"];

			if (eventTarget != null && eventTarget == "rowClick")
			{
				// Stores the clicked row's argument, which the action handlers later convert to an
				// index.
				CurrentPage.PageViewState["DefaultDocument.Selected"] = eventArgument.Trim();
			}
		}
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		// Runs after Page_Load, so a row click in this request is already highlighted.
		litDetails.Text = DrawTable();
	}
}
