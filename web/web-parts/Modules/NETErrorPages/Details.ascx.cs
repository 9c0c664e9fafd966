/*
 * Renders the custom error list as an HTML table and records the index of a clicked row as the
 * shared selection. The list is cached in PageViewState under "CustomErrors", and the add/edit
 * form indexes into it with that selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Profile;
using ASP;

public partial class web_parts_Modules_NETErrorPages_Details : WebPartUserControl
{
    protected DefaultProfile Profile => (DefaultProfile) Context.Profile;
    protected global_asax ApplicationInstance
    {
        get { return (global_asax) Context.ApplicationInstance; }
    }
    public List<NETErrorPages.CustomError> CustomErrors
    {
        get
        {
            // Rebuild acts once: it is cleared and a fresh list is returned without caching it.
            // The next read finds "CustomErrors" null, so it loads and caches the list again.
            if (CurrentPage.PageViewState["Rebuild"] != null)
            {
                CurrentPage.PageViewState["Rebuild"] = null;
                return (new NETErrorPages()).CustomErrors;
            }
            if (CurrentPage.PageViewState["CustomErrors"] == null)
                CurrentPage.PageViewState["CustomErrors"] = (new NETErrorPages()).CustomErrors;
            return (List<NETErrorPages.CustomError>)CurrentPage.PageViewState["CustomErrors"];
        }
    }

    private string DrawTable()
    {
        // The selection is passed as a string, empty when nothing is selected, so the table helper
        // can mark the matching row.
        var selected = CurrentPage.PageViewState["NETCustomErrors.Selected"] == null ? "" : CurrentPage.PageViewState["NETCustomErrors.Selected"].ToString();
        var tableColumns = new[]{
            "Status Code|StatusCode",
            "Redirect"
        };
        return DrawHtmlTableFromPoco(CustomErrors.ToArray(), tableColumns, selected, null, true);
    }

    // Bind events
    protected void Page_Load(object sender, EventArgs e)
    {
        if(Request.Form.AllKeys.Count() > 0)
        {
            var eventTarget = Request.Form["__EVENTTARGET"];
            var eventArgument = Request.Form["__EVENTARGUMENT"];
            // Load runs before PreRender, so a newly clicked row is shown as selected in the same
            // response.
            if (eventTarget != null && eventTarget == "rowClick")
            {
                CurrentPage.PageViewState["NETCustomErrors.Selected"] = eventArgument.Trim();
            }
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        litDetails.Text = DrawTable();
    }
}
