/*
 * Edits an existing IIS application pool's CLR version, pipeline mode and started state.
 * GetApplicationPool fills the form from a named pool. btnOK_Click reads the form back, passes it
 * to IIS.EditApplicationPool, clears the shared "selected_pool" view state key and the controls,
 * then forces a full postback; any exception is shown through ShowError instead.
 */
using Microsoft.Web.Administration;
using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_AppPools_EditBasic : WebPartUserControl
{
    protected DefaultProfile Profile
    {
        get { return Context.Profile as DefaultProfile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    public string ModalID { get; set; }

    public void GetApplicationPool(string name)
    {
        // Returns early when this pool is already loaded, so a repeat call on postback keeps the
        // user's unsaved edits.
        if (name == tbPoolName.Text)
            return;

        // Single throws unless exactly one pool has this name.
        ApplicationPool pool = IIS.AppPools.Single(ap => ap.Name == name);
        
        tbPoolName.Text = name;

        // The index depends on the dropdown's item order: a version containing "v4" selects 0,
        // "v2" selects 1, and anything else, including an empty string, selects 2.
        ddlNetClrVersion.SelectedIndex = pool.ManagedRuntimeVersion.Contains("v4")
                            ? 0
                            : (pool.ManagedRuntimeVersion.Contains("v2") ? 1 : 2);

        switch (pool.ManagedPipelineMode)
        {
            case ManagedPipelineMode.Integrated:
                ddlPipelineMode.SelectedIndex = 0;
                break;

            case ManagedPipelineMode.Classic:
                ddlPipelineMode.SelectedIndex = 1;
                break;

            default:
                ddlPipelineMode.SelectedIndex = 0;
                break;
        }

        cbStartImmediately.Checked = pool.State == ObjectState.Started;
    }

    private void ShowError(string errorSource, string errorDescription)
    {
        // Both parts are HTML-encoded because the Literal writes its text into the page as markup.
        litErrors.Text = string.Format("<strong>{0}</strong> {1}",
                                       Server.HtmlEncode(errorSource),
                                       Server.HtmlEncode(errorDescription));

        phErrors.Visible = true;
    }
    
    protected void btnOK_Click(object sender, EventArgs e)
    {
        string poolName = tbPoolName.Text.Trim();
        string clrVersion = ddlNetClrVersion.SelectedValue.Trim();
        bool startImmediately = cbStartImmediately.Checked;
        
        // Only "classic", in any letter case and with any padding, gives Classic; every other
        // value gives Integrated.
        ManagedPipelineMode pipelineMode = (ddlPipelineMode.SelectedValue.Trim().ToLower() == "classic"
                ? ManagedPipelineMode.Classic
                : ManagedPipelineMode.Integrated);

        try
        {
            IIS.EditApplicationPool(poolName, clrVersion, pipelineMode, startImmediately);

            CurrentPage.PageViewState["selected_pool"] = null;

            tbPoolName.Text = "";
            ddlNetClrVersion.SelectedIndex = 0;
            ddlPipelineMode.SelectedIndex = 0;
            
            FullPostBack();
        }
        catch (Exception ex)
        {
            ShowError("IIS Error", ex.Message);
        }
    }
}
