/*
 * Renders the error-page entries as an HTML table with the selected row marked. Row clicks post
 * back as "rowClick", and Page_Load stores the trimmed argument as the selection. The list is
 * cached in page view state and refetched when the Rebuild flag is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class web_parts_Modules_ErrorPages_Details : WebPartUserControl
{
	public List<ErrorPages.ErrorPage> ErrorPages
	{
		get 
		{
			// Rebuild is a one-shot flag: it is cleared and a fresh collection returned without
			// being cached, so the next read fills the cache from a new fetch.
			if (CurrentPage.PageViewState["Rebuild"] != null)
			{
				CurrentPage.PageViewState["Rebuild"] = null;  return new ErrorPages().ErrorPagesCollection; 
			}

			if (CurrentPage.PageViewState["ErrorPages"] == null)
			{
				CurrentPage.PageViewState["ErrorPages"] = new ErrorPages().ErrorPagesCollection;
			}

			return (List<ErrorPages.ErrorPage>)CurrentPage.PageViewState["ErrorPages"]; 
		}
	}

	private string DrawTable()
	{
		string htmlTable = null;
		var selected = CurrentPage.PageViewState["ErrorPages.Selected"] == null ? "" : CurrentPage.PageViewState["ErrorPages.Selected"].ToString();

		// Each entry is split at "|": the column title is on the left and the name of the per-row
		// accessor on the right.
		string[] header = { "Status Code|GetStatusCode", "Path|GetPath", "Type|GetResponseMode", "Entry Type|GetEntryType" };

		htmlTable = DrawHtmlTableFromPoco(ErrorPages.ToArray(), header, selected);

		return htmlTable;
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		if (Request.Form.AllKeys.Count() > 0)
		{
			string eventTarget = Request.Form["__EVENTTARGET"];
			string eventArgument = Request.Form["__EVENTARGUMENT"];

			// The null check guards the comparison, and only row clicks change the stored
			// selection.
			if (eventTarget != null && eventTarget == "rowClick")
			{
				CurrentPage.PageViewState["ErrorPages.Selected"] = eventArgument.Trim();
			}
		}
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		litDetails.Text = DrawTable();
	}
}
