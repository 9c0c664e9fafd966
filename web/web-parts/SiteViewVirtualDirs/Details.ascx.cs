/*
 * Renders a site's virtual directories as an HTML table and highlights the row the user clicked.
 * The list comes from IIS once and is cached in CurrentPage.PageViewState["VirtualDirectories"].
 * Other controls set that key to null to force a refetch. Page_Load records a "rowClick"
 * postback's argument in PageViewState["selected_dir"], and Page_PreRender reads it back before
 * drawing, so the highlight survives later postbacks. Rows are identified by the string virtual
 * path, physical path and application path joined with "|".
 */
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class web_parts_SiteViewVirtualDirs_Details : WebPartUserControl
{
    /// <summary>
    /// Page_PreRender overwrites this, and it becomes null when nothing was ever selected; no row
    /// then matches.
    /// </summary>
    private string _selectedDir = "";

    public List<VirtualDirectoryDetail> VirtualDirectories
    {
        get
        {
            long siteID = -1;
            // A missing or non-numeric siteID yields null. Page_PreRender makes the same check and
            // returns early, so DrawGrid never receives null.
            bool success = Int64.TryParse(Request.QueryString["siteID"], out siteID);

            if (!success)
            {
                return null;
            }

            // IIS is queried only when the key is empty. Every later read returns the cached list
            // until something, such as AdvancedSettings after a save, resets the key to null.
            if (CurrentPage.PageViewState["VirtualDirectories"] == null)
            {
                CurrentPage.PageViewState["VirtualDirectories"] = IIS.GetVirtualDirectoryDetailsForSite(siteID);
            }
            return CurrentPage.PageViewState["VirtualDirectories"] as List<VirtualDirectoryDetail>;
        }
    }

    private string DrawGrid()
    {
        const string appPath = "Application Path";
        const string virtualPath = "Virtual Path";
        const string physicalPath = "Physical Path";
        const string identity = "Identity";

        string html = string.Empty;
        // The labels are constants, so they serve both as header text and as the switch case
        // labels below.
        string[] columns = new[] { appPath, virtualPath, physicalPath, identity };

        List<VirtualDirectoryDetail> data = VirtualDirectories;

        using (HtmlTable t = new HtmlTable())
        {
            t.Attributes.Add("class", "table table-striped table-hover");

            // Starting at -1 adds a header row. With 3 directories, i runs -1, 0, 1, 2 and gives 4
            // rows, the first made of th cells.
            for (int i = -1; i < data.Count(); i++)
            {
                VirtualDirectoryDetail dir = ((i != -1) ? data.ElementAt(i) : null);

                HtmlTableRow r = new HtmlTableRow();

                if (i > -1)
                {
                    // For example "/img|/srv/img|/". The rowClick argument must equal this exact
                    // string for the row to be highlighted later.
                    r.Attributes.Add("data-name", dir.VirtualPath + "|" + dir.PhysicalPath + "|" + dir.ApplicationPath);

                    string className = string.Empty;

                    // This is an ordinal string comparison against the trimmed postback argument,
                    // so any difference in case or spacing means no highlight.
                    if (_selectedDir == (dir.VirtualPath + "|" + dir.PhysicalPath + "|" + dir.ApplicationPath))
                    {
                        className = "info";
                    }

                    r.Attributes.Add("class", className);
                }

                foreach (string column in columns)
                {
                    if (i == -1)
                    {
                        HtmlTableCell c = new HtmlTableCell("th");
                        c.InnerText = column;

                        r.Cells.Add(c);
                    }
                    else
                    {
                        HtmlTableCell c = new HtmlTableCell("td");

                        string text = "";

                        switch (column)
                        {
                            case appPath:
                                // The application path "/" is displayed as "Root Application", and
                                // the virtual path below gets the same treatment.
                                text = (dir.ApplicationPath == "/" ? "Root Application" : dir.ApplicationPath);
                                break;
                            case virtualPath:
                                text = (dir.VirtualPath == "/" ? "Root Application" : dir.VirtualPath);
                                break;
                            case physicalPath:
                                text = dir.PhysicalPath;
                                break;
                            case identity:
                                text = dir.Identity;
                                break;
                        }

                        c.InnerText = text;
                        r.Cells.Add(c);
                    }
                }

                t.Rows.Add(r);
            }

            // The table is turned into markup and returned as a string for the litDirs literal
            // rather than being added to the control tree.
            html = RenderHtmlControl(t);
        }

        return html;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only postbacks carry form keys; a first GET skips this block and keeps any stored
        // selection.
        if (Request.Form.AllKeys.Count() > 0)
        {
            string eventTarget = Request.Form["__EVENTTARGET"];
            string eventArgument = Request.Form["__EVENTARGUMENT"];

            // Only a postback whose event target is the literal name "rowClick" changes the
            // selection. Other postbacks leave the stored value alone.
            if (eventTarget != null && eventTarget == "rowClick")
            {
                _selectedDir = eventArgument.Trim();

                CurrentPage.PageViewState["selected_dir"] = _selectedDir;
            }
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // "as string" gives null when no selection is stored, instead of throwing.
        _selectedDir = CurrentPage.PageViewState["selected_dir"] as string;

        long siteID = -1;
        bool success = Int64.TryParse(Request.QueryString["siteID"], out siteID);

        if (!success)
        {
            return;
        }

        this.litDirs.Text = DrawGrid();
    }
}
