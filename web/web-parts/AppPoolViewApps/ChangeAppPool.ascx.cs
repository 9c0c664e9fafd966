/*
 * Lists every IIS application pool in a drop-down and moves the selected application into the pool
 * picked there. The pool to preselect comes from page state "selected_app_pool", which the details
 * grid writes while drawing. The application to move comes from "selected_app", a "virtual
 * path|physical path" string.
 */
using Microsoft.Web.Administration;
using System;
using System.Linq;
using System.Web.Profile;
using System.Web.UI.WebControls;

public partial class web_parts_Apps_ChangeAppPool : WebPartUserControl
{
    #region Public Methods

    public void SelectedAppChanged()
    {
        if (CurrentPage.PageViewState["selected_app_pool"] != null)
        {
            selectAppPool(CurrentPage.PageViewState["selected_app_pool"].ToString());
        }
    }

    #endregion
    #region Private Methods

    private void selectAppPool(string poolName)
    {
        // Resets the selection first so that only one item ends up selected; a pool name not found
        // in the list falls back to the first item.
        ddlPools.SelectedIndex = -1;

        if (ddlPools.Items.FindByText(poolName) != null)
        {
            ddlPools.Items.FindByText(poolName).Selected = true;
        }
        else
        {
            ddlPools.SelectedIndex = 0;
        }
    }

    #endregion
    #region Page Events

    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (IsPostBack)
            return;

        foreach (var pool in IIS.AppPools.OrderBy(p => p.Name))
        {
            var itemText = pool.Name;
            var itemVersion = pool.ManagedRuntimeVersion;
            var itemMode = pool.ManagedPipelineMode.ToString();
            // The text is the bare pool name, which both the preselection and the OK handler match
            // on; the value joins runtime version, pipeline mode and name with "|".
            ddlPools.Items.Add(new ListItem(itemText, itemVersion + "|" + itemMode + "|" + itemText));
        }

        if (CurrentPage.PageViewState["selected_app_pool"] != null)
        {
            selectAppPool(CurrentPage.PageViewState["selected_app_pool"].ToString());
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        string selectedPool = ddlPools.SelectedItem.Text.Trim();
        string[] detailsParts = CurrentPage.PageViewState["selected_app"].ToString().Trim().Split('|');
        var appPath = detailsParts[0];
        var appPhysPath = detailsParts[1];

        // Clearing the cached "apps" list makes the details grid query IIS again, so the moved
        // application appears with its new pool.
        ActionWithErrorHandling(() =>
        {
            // change the application's app pool
            IIS.ChangeAppPoolForApplication(appPath, appPhysPath, selectedPool);

            //reload apps and pools
            CurrentPage.PageViewState["apps"] = null;
            FullPostBack();
        }, "");
    }
    #endregion   
}
