/*
 * Renders the connection strings as an HTML table with passwords hidden, caching the list in page
 * view state. Page_Load records a "rowClick" postback argument as the selected row, and PreRender
 * then draws the table with that row marked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

public class web_parts_Modules_ConnectionStrings_Details : WebPartUserControl
{
	protected Literal litDetails;

	public List<IISModule.KeyValue> ConnectionStrings {
		get {
			// Rebuild is a one-shot flag: it is cleared and a fresh list returned without caching,
			// so the next read loads and caches again.
			if (CurrentPage.PageViewState["Rebuild"] != null) {
				CurrentPage.PageViewState["Rebuild"] = null;
				return new ConnectionStringsModule().ConnectionStrings;
			}

			if (CurrentPage.PageViewState["ConnectionStrings"] == null) {
				CurrentPage.PageViewState["ConnectionStrings"] = new ConnectionStringsModule().ConnectionStrings;
			}
			return (List<IISModule.KeyValue>)CurrentPage.PageViewState["ConnectionStrings"];
		}
	}

	private string DrawTable()
	{
		var selected = CurrentPage.PageViewState["ConnectionStrings.Selected"] == null ? "" : CurrentPage.PageViewState["ConnectionStrings.Selected"].ToString();

		var headers = new [] { "Name|Key", "Connection String|Value" };

		return DrawHtmlTableFromPoco(ConnectionStrings.ToArray(), headers, selected, delegate(string key, string value) {
			// Only cells of the "Connection String" column pass through HidePassword; names show
			// unchanged.
			return (key == "Connection String") ? ConnectionStringsModule.HidePassword(value) : value;
		}, true);
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		if (Request.Form.AllKeys.Count() > 0)
		{
			var eventTarget = Request.Form["__EVENTTARGET"];
			var eventArgument = Request.Form["__EVENTARGUMENT"];

			if (eventTarget != null && eventTarget == "rowClick") {
				// Stored trimmed as a string, since DrawTable passes it as a string for matching a
				// row.
				CurrentPage.PageViewState["ConnectionStrings.Selected"] = eventArgument.Trim();
			}
		}
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		litDetails.Text = DrawTable();
	}
}
