/*
 * Toolbar for the custom error pages module: it opens the add, edit and settings modals and
 * handles a "remove" postback for the selected row. It shares state with the list and form
 * controls through CurrentPage.PageViewState under the keys "NETCustomErrors.Selected",
 * "CustomErrors" and "Rebuild".
 */
using System;
using System.Web.Profile;
using ASP;

public partial class web_parts_Modules_NETErrorPages_Actions : WebPartUserControl
{
    protected DefaultProfile Profile => (DefaultProfile) Context.Profile;
    protected global_asax ApplicationInstance
    {
        get { return (global_asax) Context.ApplicationInstance; }
    }
    // Bind events
    protected void Page_PreRender(object sender, EventArgs e)
    {
        // PreRender runs after Page_Load, so a removal in Page_Load that clears the selection
        // hides the row-specific actions in the same response.
        phSelected.Visible = (CurrentPage.PageViewState["NETCustomErrors.Selected"] != null);
    }

    protected void linkBtnAdd_Click(object sender, EventArgs e)
    {
        // The ModeAdd setter also resets the form's fields and title, so it has to run before the
        // modal is opened.
        AddCustomError.ModeAdd = true;
        OpenModal("ModalAddCustomError", "modal-neterrorpages-adderror", "");
    }
    protected void linkBtnEditFeature_Click(object sender, EventArgs e)
    {
        Settings.SetControlValues();
        OpenModal("ModalCustomErrorSettings", "modal-neterrorpages-settings", "");
    }

    protected void linkBtnEdit_Click(object sender, EventArgs e)
    {
        // In edit mode the setter prefills the form from the cached list at the selected index, so
        // a row must already be selected here.
        AddCustomError.ModeAdd = false;
        OpenModal("ModalEditCustomError", "modal-neterrorpages-adderror", "");
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Form.Count > 0)
        {
            var eventTarget = Request.Form["__EVENTTARGET"];
            var eventArgument = Request.Form["__EVENTARGUMENT"];
            // Nothing happens without a selected row, and every argument other than "remove" is
            // ignored.
            if (eventTarget == "neterrorpages-action" && CurrentPage.PageViewState["NETCustomErrors.Selected"] != null)
                switch (eventArgument)
                {
                    case "remove":
                        {
                            var selected = Convert.ToInt32(CurrentPage.PageViewState["NETCustomErrors.Selected"]);
                            ActionWithErrorHandling(() =>
                            {
                                var netErrorPages = new NETErrorPages();
                                netErrorPages.DeleteCustomError(selected);
                                // Rebuild makes the list control reload from the source once.
                                // Clearing the cached list and the selection stops a deleted index
                                // from being reused.
                                CurrentPage.PageViewState["Rebuild"] = true;
                                CurrentPage.PageViewState["CustomErrors"] = null;
                                CurrentPage.PageViewState["NETCustomErrors.Selected"] = null;
                            }, "");
                        }

                        break;
                    default:
                        break;
                }
        }
    }
}
