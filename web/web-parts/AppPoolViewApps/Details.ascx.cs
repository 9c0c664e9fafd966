/*
 * Renders the applications of the pool named in the "poolName" query string as an HTML table and
 * tracks which row the user picked. Page_Load accepts a "rowClick" postback argument as the
 * selection only if it matches a listed application, and stores it under "selected_app".
 * Page_PreRender then draws the grid, highlights that row and records its pool in
 * "selected_app_pool" for the change-pool dialog. The application list is cached in page state
 * under "apps" and is fetched from IIS only while that entry is empty.
 */
using System;
using System.Web.Profile;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Linq;
using System.Web.UI.HtmlControls;

public partial class web_parts_Apps_Details : WebPartUserControl
{
    /// <summary>
    /// Holds the selected "virtual path|physical path" key for the current request; PreRender
    /// reloads it from page state before drawing.
    /// </summary>
    private string _selectedApp = "";

    #region Public Methods

    public List<ApplicationDetail> Applications
    {
        get
        {
            var poolName = Request.QueryString["poolName"];
            if (CurrentPage.PageViewState["apps"] == null)
            {
                CurrentPage.PageViewState["apps"] = IIS.GetApplicationsDetailsForAppPool(poolName).OrderBy(sortBy => sortBy.VirtualPath).ToList();
            }
            return CurrentPage.PageViewState["apps"] as List<ApplicationDetail>;
        }
    }
    #endregion
    #region Private Methods

    private string DrawGrid()
    {
        string output = string.Empty;

        string[] columns = { "Virtual Path", "Physical Path", "Site", "Application Pool" };
        var appList = Applications;
        using (HtmlTable table = new HtmlTable())
        {
            table.Attributes.Add("class", "table table-striped table-hover");

            // Index -1 builds the header row of th cells from the column names, and indexes 0 to
            // Count-1 build one data row per application, so three applications give four rows.
            for (int rowIndex = -1; rowIndex < appList.Count(); rowIndex++)
            {
                var app = rowIndex != -1 ? appList.ElementAt(rowIndex) : null;
                HtmlTableRow row = new HtmlTableRow();

                if (rowIndex > -1)
                {
                    // Uses the same "virtual path|physical path" key format that Page_Load
                    // compares a posted argument against.
                    row.Attributes.Add("data-name", app.VirtualPath + "|" + app.PhysicalPath);

                    string css = string.Empty;

                    if (_selectedApp == (app.VirtualPath + "|" + app.PhysicalPath))
                    {
                        css = "info";
                        // Recording the highlighted row's pool is how the change-pool dialog
                        // learns which pool to preselect; when no row matches, the earlier value
                        // stays in place.
                        CurrentPage.PageViewState["selected_app_pool"] = app.ApplicationPool;
                    }

                    row.Attributes.Add("class", css);
                }

                foreach (string col in columns)
                {
                    if (rowIndex == -1)
                    {
                        HtmlTableCell cell = new HtmlTableCell("th");
                        cell.InnerText = col;
                        row.Cells.Add(cell);
                    }
                    else
                    {
                        HtmlTableCell cell = new HtmlTableCell("td");
                        string cellVal = "";
                        switch (col)
                        {
                            case "Virtual Path":
                                cellVal = (app.VirtualPath == "/") ? "Root Application" : app.VirtualPath;
                                break;
                            case "Physical Path":
                                cellVal = app.PhysicalPath;
                                break;
                            case "Site":
                                cellVal = app.Site;
                                break;
                            case "Application Pool":
                                var version = app.ApplicationPoolClrVersion;
                                // An empty CLR version is shown as "No Managed Code", giving for
                                // example "MyPool (No Managed Code)" rather than "MyPool ()".
                                if (version.Length == 0) {
                                    version = "No Managed Code";
                                }
                                cellVal = app.ApplicationPool + " (" + version + ")";
                                break;
                        }
                        cell.InnerText = cellVal;
                        row.Cells.Add(cell);
                    }
                }

                table.Rows.Add(row);
            }

            output = RenderHtmlControl(table);
        }

        return output;
    }
    #endregion
    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only form posts are inspected; a request with no form fields leaves the stored selection
        // unchanged.
        if (Request.Form.AllKeys.Count() > 0)
        {
            var eventTarget = Request.Form["__EVENTTARGET"];
            var eventArg = Request.Form["__EVENTARGUMENT"];

            if (eventTarget != null && eventTarget == "rowClick")
            {
                var selected = (eventArg ?? string.Empty).Trim();

                // Accepting only an argument that matches a listed application keeps an unknown
                // key out of "selected_app", which the change-pool handler later splits into its
                // two paths.
                if (Applications.Any(app => (app.VirtualPath + "|" + app.PhysicalPath) == selected))
                {
                    _selectedApp = selected;

                    //update the post state
                    CurrentPage.PageViewState["selected_app"] = _selectedApp;
                }
            }
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        _selectedApp = CurrentPage.PageViewState["selected_app"] as string;
        litApps.Text = DrawGrid();
    }

    #endregion
}
