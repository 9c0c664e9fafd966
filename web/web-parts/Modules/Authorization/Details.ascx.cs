/*
 * Renders the access rules as an HTML table and records which row was clicked. The rule list is
 * cached in page view state and reloaded when the Rebuild flag is set. Row clicks store the
 * selected index that the actions control reads. The table is drawn in PreRender, after load-time
 * events have updated the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

public partial class web_parts_Modules_Authorization_Details : WebPartUserControl
{
	public List<Authorization.AccessType> AuthorizationSettings
	{
		get
		{
			// Rebuild yields a fresh list once and clears the flag; the cache stays empty, so the
			// next read reloads and stores it.
			if ( CurrentPage.PageViewState[ "Rebuild" ] != null )
			{
				CurrentPage.PageViewState[ "Rebuild" ] = null;
				return new Authorization().AccessTypes;
			}

			if ( CurrentPage.PageViewState[ "AuthorizationSettings" ] == null )
				CurrentPage.PageViewState[ "AuthorizationSettings" ] = new Authorization().AccessTypes ;

			return (List<Authorization.AccessType>) CurrentPage.PageViewState[ "AuthorizationSettings" ];
		}
	}


	private string DrawTable()
	{
		// An empty string stands for no selection.
		string selectedIndex = CurrentPage.PageViewState[ "AuthorizationSettings.Selected" ] == null ? "" : CurrentPage.PageViewState[ "AuthorizationSettings.Selected" ].ToString();

		return DrawHtmlTableFromPoco( AuthorizationSettings.ToArray(),
			new[] { "Mode|GetAccessType", "Users|GetUsers", "Roles", "Verbs" }, selectedIndex, null, true );
	}


	protected void Page_Load(object sender, EventArgs e)
	{
		if ( Request.Form.AllKeys.Count() > 0 )
		{
			string eventTarget   = Request.Form[ "__EVENTTARGET" ];
			string eventArgument = Request.Form[ "__EVENTARGUMENT" ];

			// The rowClick argument is the row index, trimmed before storing.
			if ( eventTarget != null && eventTarget == "rowClick" )
				CurrentPage.PageViewState[ "AuthorizationSettings.Selected" ] = eventArgument.Trim();
		}
	}


	protected void Page_PreRender(object sender, EventArgs e)
	{
		litDetails.Text = DrawTable();
	}
}
