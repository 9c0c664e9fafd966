/*
 * Fills a drop-down with the server's application pools on the first load and preselects the pool
 * that IIS uses by default for new applications. Each item shows the pool name, and its value
 * packs the runtime version, the pipeline mode and the name for client script to use. The default
 * pool name is read on every request, including postbacks, which then return early.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;

public class web_parts_SitesOverview_ChooseAppPool : WebPartUserControl
{
    protected HiddenField hfChooseAppPoolCallerType;
    protected DropDownList ddlPools;
    protected UpdatePanel updPnlChangeAppPool;

    protected void Page_Load(object sender, EventArgs e)
    {
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "ddlChooseAppPool", "changePoolSelectChanged(); addbtnChooseAppPoolOKHandler();", true);

        String defaultPoolName;

        using (ServerManager iisManager = new ServerManager())
        {
            defaultPoolName = iisManager.ApplicationDefaults.ApplicationPoolName;
        }

        if (IsPostBack)
            return;

        // Items are added only on the first load, where view state keeps them across postbacks, so
        // adding them again would duplicate every pool.
        var pools = IIS.AppPools.OrderBy(p => p.Name);

        foreach (var pool in pools)
        {
            string poolName = pool.Name;
            string runtimeVersion = pool.ManagedRuntimeVersion;
            string pipelineMode = pool.ManagedPipelineMode.ToString();
            // Item value format: "runtime|mode|name". For example, a pool named Pool1 on v4.0 in
            // Integrated mode gives "v4.0|Integrated|Pool1".
            ddlPools.Items.Add(new ListItem(poolName, runtimeVersion + "|" + pipelineMode + "|" + poolName));
        }

        if (ddlPools.Items.FindByText(defaultPoolName) != null)
        {
            // Clearing the current selection first leaves only one item marked as selected,
            // because a DropDownList with several selected items fails when it renders.
            ddlPools.SelectedIndex = -1;
            ddlPools.Items.FindByText(defaultPoolName).Selected = true;
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {

    }
}
