/*
 * Shows a filter notice only when a poolName query value is present, HTML-encoding the name so it
 * renders as text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


public partial class AppPoolViewApps : WebPartsHolderPage
{
	protected void Page_Load(object sender, EventArgs e)
	{
		var poolName = Request.QueryString["poolName"];
		phFilter.Visible = (poolName != null);
		if (phFilter.Visible)
		{
			litFilterHelp.Text = "The applications have been filtered by <em>" + Server.HtmlEncode(poolName) + "</em> application pool.";
		}

	}
}
