/*
 * Renders the MIME type list as an HTML table and records which row was clicked. Page_Load stores
 * the clicked row's index, and PreRender draws the table from MimeMaps. MimeMaps caches the list
 * in CurrentPage.PageViewState and reloads it once when Actions or Add set "Rebuild". Drawing in
 * PreRender lets the table show changes made by event handlers in the same request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

public partial class web_parts_Modules_MIMETypes_Details : WebPartUserControl
{
	public List<MIMETypes.MimeMap> MimeMaps
	{
		get
		{
			// Rebuild is a one-shot flag: it is cleared and a fresh list returned without caching.
			if (CurrentPage.PageViewState["Rebuild"] != null)
			{
				CurrentPage.PageViewState["Rebuild"] = null;
				return new MIMETypes().MimeMaps;
			}

			if (CurrentPage.PageViewState["MIMETypes"] == null)
			{
				// Actions and Add null this entry after a change, so the next read without the
				// flag reloads and caches the list.
				CurrentPage.PageViewState["MIMETypes"] = new MIMETypes().MimeMaps;
			}

			return (List<MIMETypes.MimeMap>)CurrentPage.PageViewState["MIMETypes"];
		}
	}

	private string DrawTable()
	{
		// An empty string marks no row as selected.
		var selected = (CurrentPage.PageViewState["MIMETypes.Selected"] == null ? "" : CurrentPage.PageViewState["MIMETypes.Selected"].ToString());

		// Each header pairs a column title with a MimeMap member named after the pipe.
		var headers = new string[] { "File Name Extension|FileExtensions", "MIME Type|MimeType", "Entry Type|GetEntryType" };
		return DrawHtmlTableFromPoco(MimeMaps.ToArray(), headers, selected);
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		if (Request.Form.AllKeys.Count() > 0)
		{
			var eventTarget = Request.Form["__EVENTTARGET"];
			var eventArgument = Request.Form["__EVENTARGUMENT"];

			if (eventTarget != null && eventTarget == "rowClick")
			{
				// The argument is the clicked row's index, and Actions and Add read it back with
				// Convert.ToInt32.
				CurrentPage.PageViewState["MIMETypes.Selected"] = eventArgument.Trim();
			}
		}
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		litDetails.Text = DrawTable();
	}
}
