/*
 * Renders the registered controls as an HTML table and remembers which row the user clicked. A row
 * click posts back with the event target "rowClick". Page_Load stores that post back's argument as
 * the selected key in page view state. Page_PreRender then draws the table and passes that key
 * along. The control list is cached in page view state and built afresh once when the "Rebuild"
 * flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class web_parts_Modules_PagesAndControls_ControlsDetails : WebPartUserControl
{
	protected Literal litDetails;

	public List<PagesAndControls.RegisteredControl> RegisteredControls
	{
		get
		{
			// A set Rebuild flag is cleared, so only this one read builds a fresh list; the cached
			// "RegisteredControls" entry is left as it was.
			if ( CurrentPage.PageViewState["Rebuild"] != null )
			{
				CurrentPage.PageViewState["Rebuild"] = null;
				return new PagesAndControls().Controls;
			}
			if ( CurrentPage.PageViewState["RegisteredControls"] == null )
				CurrentPage.PageViewState["RegisteredControls"] = new PagesAndControls().Controls;
			return ( List<PagesAndControls.RegisteredControl> )CurrentPage.PageViewState["RegisteredControls"];
		}
	}

	private string DrawTable()
	{
		string html = String.Empty;
		// Before any row has been clicked there is no stored key, so an empty string is passed as
		// the selection.
		var selected = ( CurrentPage.PageViewState["RegisteredControls.Selected"] == null ? "" : CurrentPage.PageViewState["RegisteredControls.Selected"].ToString() );
		string[] fields = { "Tag", "Source Or Assembly|Desc", "Entry Type|EntryType" };

		html = DrawHtmlTableFromPoco( RegisteredControls.ToArray(), fields, selected, null, true );
		return html;
	}

	protected void Page_Load( object sender, EventArgs e )
    {
		if ( Request.Form.AllKeys.Count() > 0 )
		{
			string eventTarget = Request.Form["__EVENTTARGET"], eventArgument = Request.Form["__EVENTARGUMENT"];
			// Only a post back whose event target is exactly "rowClick" changes the selection, and
			// its argument is trimmed before storing.
			if ( eventTarget != null && eventTarget == "rowClick" )
			{
				CurrentPage.PageViewState["RegisteredControls.Selected"] = eventArgument.Trim();
			}
		}
	}

	/// <summary>
	/// Drawing waits for PreRender, after Page_Load and click handlers, so the table shows this
	/// request's selection and any Rebuild flag set during it.
	/// </summary>
	protected void Page_PreRender( object sender, EventArgs e )
	{
		litDetails.Text = DrawTable();
	}
}
