/*
 * Web part user control with an empty load handler, so it adds no server-side logic of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class web_parts_Modules_PagesAndControls_Actions : WebPartUserControl
{

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
