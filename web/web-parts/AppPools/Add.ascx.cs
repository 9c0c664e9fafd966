/*
 * Creates a new IIS application pool from a name, CLR version, pipeline mode and start-immediately
 * flag. btnOK_Click trims and validates the name and rejects a duplicate before calling
 * IIS.AddApplicationPool. On success it clears the page's pool selection, resets the inputs and
 * calls FullPostBack; on failure it shows the message in the error placeholder.
 */
using Microsoft.Web.Administration;
using System;
using System.Web.UI;

public partial class web_parts_AppPools_Add : WebPartUserControl
{
    // propertis

    public string ModalID { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    //////////////////////////////////////////
    // Methods

    private bool validName(string name)
    {
        // Only emptiness is checked; the caller trims first, so a name of only spaces arrives as
        // "" and is rejected.
        return name.Length > 0;
    }

    private void ShowError(string errorSource, string errorDescription)
    {
        // Both parts are HTML-encoded because the description may be an exception message written
        // out through a Literal.
        litErrors.Text = String.Format("<strong>{0}</strong> {1}", Server.HtmlEncode(errorSource), Server.HtmlEncode(errorDescription));
        phErrors.Visible = true;
    }

    // Events
    protected void btnOK_Click(object sender, EventArgs e)
    {
        string poolName = tbPoolName.Text.Trim();
        string netClrVersion = ddlNetClrVersion.SelectedValue.Trim(); ;
        bool startImmediately = cbStartImmediately.Checked;
        ManagedPipelineMode pipelineMode;
        // Any value other than "classic", in any letter case and including an empty one, becomes
        // Integrated.
        switch (ddlPipelineMode.SelectedValue.Trim().ToLower())
        {
            case "classic":
                pipelineMode = ManagedPipelineMode.Classic;
                break;
            case "integrated":
            default:
                pipelineMode = ManagedPipelineMode.Integrated;
                break;
        }

        // check pool name
        if (!validName(poolName))
        {
            ShowError("Pool Name", "Please enter application pool name.");
            return;
        }

        // check if pool already exists
        if (IIS.ApplicationPoolExists(poolName))
        {
            ShowError("Pool Name", "An application pool with this name already exists.");
            return;
        }

        // carry on
        try
        {
            IIS.AddApplicationPool(poolName, netClrVersion, pipelineMode, startImmediately);
            CurrentPage.PageViewState["selected_pool"] = null;

            tbPoolName.Text = "";
            ddlNetClrVersion.SelectedIndex = 0;
            ddlPipelineMode.SelectedIndex = 0;
           
            FullPostBack();
        }
        catch (Exception exc)
        {
            // The inputs keep their values here, so the user can correct them and retry.
            ShowError("IIS Error", exc.Message);
        }
    }
}
