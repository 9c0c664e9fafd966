/*
 * Renders the application settings as an HTML table with a selectable row. The list is cached in
 * PageViewState["AppSettings"], and a Rebuild flag forces one fresh read. Page_Load records a
 * clicked row's index, and PreRender draws the table afterwards so the highlight follows the
 * click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;

public partial class web_parts_Modules_ApplicationSettings_Details : WebPartUserControl
{

	// properties

	public List<IISModule.KeyValue> AppSettings
	{
		get
		{
			// Rebuild is consumed on first read and its fresh list is not cached, so a later read
			// refills the cache once the editor has cleared it.
			if (CurrentPage.PageViewState["Rebuild"] != null)
			{
				CurrentPage.PageViewState["Rebuild"] = null;
				return new ApplicationSettings().AppSettings;
			}

			if (CurrentPage.PageViewState["AppSettings"] == null)
			{
				CurrentPage.PageViewState["AppSettings"] = new ApplicationSettings().AppSettings;
			}
			return (List<IISModule.KeyValue>)CurrentPage.PageViewState["AppSettings"];
		}
	}

	string DrawTable()
	{
		string html = string.Empty;

		// selected
		string selected = (CurrentPage.PageViewState["AppSettings.Selected"] == null) ? "" : CurrentPage.PageViewState["AppSettings.Selected"].ToString();

		// draw data grid
		string[] headers = { "Name|Key", "Value" };

		html = DrawHtmlTableFromPoco(this.AppSettings.ToArray(), headers, selected, null, true);

		return html;
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		if (Request.Form.AllKeys.Count() > 0)
		{
			string eventTarget = Request.Form["__EVENTTARGET"];
			string eventArg = Request.Form["__EVENTARGUMENT"];

			// A rowClick postback carries the row index in __EVENTARGUMENT, kept as a string for
			// DrawTable and the editor.
			if (eventTarget != null && eventTarget == "rowClick")
			{
				CurrentPage.PageViewState["AppSettings.Selected"] = eventArg.Trim();
			}
		}
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		litDetails.Text = this.DrawTable();
	}
}
