/*
 * Sends any visitor who is not authenticated to the site root during page load, before the page
 * renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.DirectoryServices;

public partial class _Default : BasePage
{
	protected void Page_Load(object sender, EventArgs e)
	{
		if (!User.Identity.IsAuthenticated)
		{
			Response.Redirect("/");
		}
	}

}
