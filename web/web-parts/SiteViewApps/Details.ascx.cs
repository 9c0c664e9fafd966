/*
 * Renders the IIS applications of the site named by the siteID query string as an HTML table in
 * litApps, and highlights the row the user last clicked. Page_Load catches a "rowClick" postback
 * and saves the row key in PageViewState. Page_PreRender runs later, reads that key back and, when
 * siteID parses, calls DrawGrid, which builds the table from the Applications list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;

public partial class web_parts_SiteViewApps_Details : WebPartUserControl
{
    private string _selectedApp = "";

    public List<ApplicationDetail> Applications
    {
        get
        {
            // Parse throws on a missing or non-numeric siteID; Page_PreRender only reaches this
            // through DrawGrid after TryParse succeeds.
            long siteID = Int64.Parse(Request.QueryString["siteID"]);

            // The list is fetched and sorted by virtual path once, then served from PageViewState
            // on later reads, so changes made after the first load are not shown while the cached
            // entry remains.
            if (CurrentPage.PageViewState["apps"] == null)
            {
                CurrentPage.PageViewState["apps"] = IIS.GetApplicationsDetailsForSite(siteID, true).OrderBy(sortBy => sortBy.VirtualPath).ToList();
            }

            return CurrentPage.PageViewState["apps"] as List<ApplicationDetail>;
        }
    }

    private string DrawGrid() 
    {
        string html = string.Empty;
        
        string[] headers = new string[] { "Virtual Path", "Physical Path", "Site", "Application Pool" };
        var items = Applications;

        using (HtmlTable table = new HtmlTable())
        {
            table.Attributes.Add("class", "table table-striped table-hover");
            
            // Index -1 builds the header row of th cells; 0 to Count-1 build data rows, so three
            // applications give four rows.
            for (int i = -1; i < items.Count(); i++)
            {
                ApplicationDetail item = (i != -1) ? items.ElementAt(i) : null;

                HtmlTableRow row = new HtmlTableRow();

                if (i > -1)
                {
                    // The key joins both paths, e.g. "/app|C:\web\app"; a row gets the "info"
                    // class only when this key equals the clicked one.
                    row.Attributes.Add("data-name", item.VirtualPath + "|" + item.PhysicalPath);
                    string css = string.Empty;

                    if (_selectedApp == item.VirtualPath + "|" + item.PhysicalPath)
                    {
                        css = "info";
                    }

                    row.Attributes.Add("class", css);
                }

                foreach (string header in headers)
                {
                    if (i == -1)
                    {
                        HtmlTableCell cell = new HtmlTableCell("th");
                        cell.InnerText = header;
                        row.Cells.Add(cell);
                    }
                    else
                    {
                        HtmlTableCell cell = new HtmlTableCell("td");
                        
                        string text = "";

                        switch (header)
                        {
                            case "Virtual Path": text = (item.VirtualPath == "/") ? "Root Application" : item.VirtualPath; break;
                            case "Physical Path": text = item.PhysicalPath; break;
                            case "Site": text = item.Site; break;
                            case "Application Pool": string clrVersion = item.ApplicationPoolClrVersion;
                                // An empty CLR version is shown as "No Managed Code", e.g. "Pool1
                                // (No Managed Code)"; otherwise "Pool1 (v4.0)".
                                if (clrVersion.Length == 0) { clrVersion = "No Managed Code"; }
                                text = item.ApplicationPool + " (" + clrVersion + ")"; break;
                        }

                        cell.InnerText = text;

                        row.Cells.Add(cell);
                    }
                }
                table.Rows.Add(row);
            }
            html = RenderHtmlControl(table);
        }

        return html;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Form.AllKeys.Count() > 0) // If there are any parameters, we're probably calling a partial postback.
        {
            string eventTarget = Request.Form["__EVENTTARGET"];
            string eventArgument = Request.Form["__EVENTARGUMENT"];

            if (eventTarget != null && eventTarget == "rowClick")
            {
                _selectedApp = eventArgument.Trim();
                // Stored in state so it outlasts this request; Page_PreRender reads it back from
                // there.
                CurrentPage.PageViewState["selected_app"] = _selectedApp;
            }
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Null when no row has been clicked, so no row matches and none is highlighted.
        _selectedApp = CurrentPage.PageViewState["selected_app"] as string;

        long siteID = -1;
        bool success = Int64.TryParse(Request.QueryString["siteID"], out siteID);

        if (success)
        {
            litApps.Text = DrawGrid();
        }
    }
}
