/*
 * Declares click handlers for the path link button and the OK button; both bodies are empty, so
 * raising either one changes nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class web_parts_Modules_ErrorPages_FeatureSettings : WebPartUserControl
{
	protected void linkBtnPath_Click(object sender, EventArgs e)
	{
	}

	protected void btnOK_Click(object sender, EventArgs e)
	{
	}
}
