/*
 * Shows the selection panel only after an application row has been chosen, and before rendering
 * makes the change-pool dialog preselect that application's pool.
 */
using System;
using System.Web.Profile;
using System.Web.UI.WebControls;

public partial class web_parts_Apps_Actions : WebPartUserControl
{
    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        phSelection.Visible = CurrentPage.PageViewState["selected_app"] != null;
    }
    protected void Page_PreRender(object sender, EventArgs e)
    {
        modalChangeAppPool.SelectedAppChanged();
    }

    #endregion
}
