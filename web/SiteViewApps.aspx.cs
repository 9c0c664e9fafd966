/*
 * Resolves the siteID query value to a site and shows its encoded name, sending the browser to
 * Default.aspx when the value is missing or non-numeric.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class SiteViewApps : WebPartsHolderPage, System.Web.SessionState.IRequiresSessionState
{
	protected void Page_Load(object sender, EventArgs e)
	{
		if (String.IsNullOrWhiteSpace(Request.QueryString["siteID"]))
		{
			Response.Redirect("Default.aspx");
			return;
		}

		long siteID = -1;
		// A value such as "12a" fails to parse here and redirects like a missing one.
		var success = Int64.TryParse(Request.QueryString["siteID"], out siteID);

		if (!success)
		{
			Response.Redirect("Default.aspx");
			return;
		}

		var site = IIS.GetSiteInfo(siteID);
		litSite.Text = Server.HtmlEncode(site.Name);
	}
}
