/*
 * Builds an HTML table of every IIS application pool, sorted by name, and writes it into litPools
 * on each request. Page_Load picks up a posted "rowClick" event and stores its argument, the
 * clicked pool name, under "selected_pool" in CurrentPage.PageViewState. Page_PreRender reads that
 * key back into _selectedPool before rendering, so the highlighted row follows the stored key. The
 * edit and recycling forms set the same key to null after a save, which removes the highlight.
 */
using Microsoft.Web.Administration;
using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class web_parts_AppPools_Details : WebPartUserControl
{
    /// <summary>
    /// Name of the highlighted row. Page_PreRender overwrites it from the view state key, and it
    /// becomes null there if the key is absent, which then matches no pool.
    /// </summary>
    private string _selectedPool = "";

    protected DefaultProfile Profile
    {
        get { return Context.Profile as DefaultProfile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }


    public string ApplicationPools()
    {
        var tableOutput = string.Empty;

        var colNames = new string[] { "Name", "Status", ".NET CLR Version", "Managed Pipeline Mode", "Identity", "Applications" };
        var pools = IIS.AppPools.OrderBy(sortBy => sortBy.Name);

        using (HtmlTable table = new HtmlTable())
        {
            table.Attributes.Add("class", "table table-striped table-hover");

            // Index -1 produces the header row of th cells, and indexes 0 to Count()-1 produce one
            // data row per pool, so three pools give four rows.
            for (var i = -1; i < pools.Count(); i++)
            {
                var pool = (i != -1 ? pools.ElementAt(i) : null);
                var row = new HtmlTableRow();
                
                if (i > -1)
                {
                    row.Attributes.Add("data-name", pool.Name);

                    var cssRow = string.Empty;

                    if (_selectedPool == pool.Name)
                        cssRow = "info";

                    // Classes combine like this: selected and stopped or stopping gives "info
                    // disabled", stopped alone gives "disabled", selected alone gives "info", and
                    // otherwise the class attribute is empty.
                    if (pool.State == ObjectState.Stopped || pool.State == ObjectState.Stopping)
                    {
                        if (cssRow.Length > 0)
                            cssRow += " disabled";
                        else
                            cssRow += "disabled";
                    }

                    row.Attributes.Add("class", cssRow);
                }
                
                foreach (string col in colNames)
                {
                    if (i == -1)
                    {
                        var cell = new HtmlTableCell("th");
                        cell.InnerText = col;
                        
                        row.Cells.Add(cell);
                    }
                    else
                    {
                        var cell = new HtmlTableCell("td");
                        var cellValue = "";
                        
                        // Column names double as case labels, so renaming a header without
                        // renaming its case leaves that column's cells empty.
                        switch (col)
                        {
                            case "Name":
                                cellValue = pool.Name;
                                break;
                            
                            case "Status":
                                cellValue = pool.State.ToString();
                                break;
                            
                            case ".NET CLR Version":
                                cellValue = (pool.ManagedRuntimeVersion.Length > 0 ? pool.ManagedRuntimeVersion : "No Managed Code");
                                break;
                            
                            case "Managed Pipeline Mode":
                                cellValue = pool.ManagedPipelineMode.ToString();
                                break;
                            
                            case "Identity":
                                // A specific-user identity shows the account name; every other
                                // identity type shows its enum name.
                                cellValue = (pool.ProcessModel.IdentityType != ProcessModelIdentityType.SpecificUser ? pool.ProcessModel.IdentityType.ToString() : pool.ProcessModel.UserName);
                                break;
                            
                            case "Applications":
                                // Counts the applications assigned to this pool, with one lookup
                                // per row.
                                cellValue = IIS.GetApplicationsForAppPool(pool.Name).Count().ToString();
                                break;
                        }

                        cell.InnerText = cellValue;
                        
                        row.Cells.Add(cell);
                    }
                }

                table.Rows.Add(row);
            }

            tableOutput = RenderHtmlControl(table);
        }

        return tableOutput;
    }

    /// <summary>
    /// Any request with form fields is treated as a postback. Only an event target of "rowClick"
    /// changes the selection, and the trimmed argument must equal a pool name exactly to highlight
    /// a row.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //On postback
        if (Request.Form.AllKeys.Count() > 0)
        {
            var eventTarget = Request.Form["__EVENTTARGET"];
            var eventArgument = Request.Form["__EVENTARGUMENT"];

            if (eventTarget != null && eventTarget == "rowClick")
            {
                _selectedPool = eventArgument.Trim();
                CurrentPage.PageViewState["selected_pool"] = _selectedPool;
            }
        }
    }
    
    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Runs after Page_Load and the control event handlers, so a save that nulled the key
        // earlier in the same request has already cleared the highlight by this point.
        _selectedPool = CurrentPage.PageViewState["selected_pool"] as string;

        litPools.Text = ApplicationPools();
    }
}
