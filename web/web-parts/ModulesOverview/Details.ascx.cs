/*
 * Picks a page heading from the query string: no siteID gives server level, a siteID without app
 * gives site level, and both give application level.
 */
using System;
using System.Web.UI;

public partial class web_parts_ModulesOverview_Details : WebPartUserControl
{
	public string GetTitle()
	{
		string siteID = Request.QueryString["siteID"];
		string app    = Request.QueryString["app"];

		if ( string.IsNullOrWhiteSpace( siteID ) )
			return "Manage Server";

		if ( string.IsNullOrWhiteSpace( app ) )
			return "Manage Site";

		return "Manage Application";
	}


	protected void Page_Load(object sender, EventArgs e)
	{
	}
}
