/*
 * Shows all IIS sites as an HTML table and tracks which one the user picked. Page_Load reads a
 * postback whose event target is "rowClick" and stores its argument, a site ID, in page view state
 * under "selected_site". Page_PreRender then calls DrawGrid, which reads that key, highlights the
 * matching row and writes the rendered table into litSites. Because PreRender runs after Load, a
 * click shows up in the same response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;

public partial class web_parts_SitesOverview_SitesOverview : WebPartUserControl
{
	/// <summary>
	/// ID of the selected site as text; empty means no site is selected.
	/// </summary>
	private string _selectedSite = "";

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Sorted by name and rebuilt from IIS.SitesOverview on every access, including each Count and
    /// ElementAt call in DrawGrid's loop.
    /// </summary>
    public List<SiteOverviewInfo> Sites { get { return IIS.SitesOverview.OrderBy(s => s.Name).ToList(); } }

	private string DrawGrid()
	{
		string html = string.Empty;

		string[] names = {
			"Name"
			,"ID"
			,"Status"
			,"Binding"
			,"Path"
		};

		if (CurrentPage.PageViewState["selected_site"] != null)
		{
			_selectedSite = CurrentPage.PageViewState["selected_site"].ToString();
		}

		using (HtmlTable table = new HtmlTable())
		{
			table.Attributes.Add("class", "table table-striped table-hover");

			// Index -1 builds the header row of th cells. Each index from 0 builds one data row
			// per site, whose data-name attribute carries the site ID.
			for (int i = -1; i < this.Sites.Count(); i++)
			{
				SiteOverviewInfo site = i != -1 ? this.Sites.ElementAt(i) : null;

				HtmlTableRow row = new HtmlTableRow();
				if (i > -1)
				{
					row.Attributes.Add("data-name", site.ID.ToString());
					string css = string.Empty;
					if (_selectedSite == site.ID.ToString())
					{
						css = "info";
						CurrentPage.PageViewState["selected_site"] = site.ID.ToString();
                    }
                    // A site counts as stopped when its HTTP and FTP statuses each contain "stop"
                    // in any case or are empty. A selected stopped site gets the class "info
                    // disabled", an unselected one gets "disabled", and a running unselected one
                    // gets an empty class.
                    bool http = site.StatusHttp.ToLower().Contains("stop") || site.StatusHttp == "";
                    bool ftp = site.StatusFtp.ToLower().Contains("stop") || site.StatusFtp == "";
                    if (http && ftp)
                    {
                        if (css.Length > 0)
                        {
                            css += " disabled";
                        }
                        else
                        {
                            css += "disabled";
                        }
                    }
                    

					row.Attributes.Add("class", css);
				}

				foreach (string columnName in names)
				{
					if (i == -1)
					{
						HtmlTableCell th = new HtmlTableCell("th");
						th.InnerText = columnName;
						row.Cells.Add(th);
					}
					else
					{
						HtmlTableCell td = new HtmlTableCell("td");
						string value = "";
						switch (columnName)
						{
							case "Name":
                                    // Each value is HTML-encoded before going into InnerHtml, so
                                    // names and paths show as literal text.
                                    value = Server.HtmlEncode(site.Name);
								break;
							case "ID":
                                    value = Server.HtmlEncode(site.ID.ToString());
								break;
							case "Status":
                                    value = Server.HtmlEncode(site.GetStatus());
								break;
							case "Binding":
                                    value = Server.HtmlEncode(site.GetProtocolsString());
								break;
							case "Path":
                                    value = Server.HtmlEncode(site.Path);
								break;
						}

						td.InnerHtml = value;
						row.Cells.Add(td);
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
		if (this.Request.Form.AllKeys.Count() > 0)
		{
			string eventTarget = this.Request.Form["__EVENTTARGET"];
			string eventArgument = this.Request.Form["__EVENTARGUMENT"];

			// Only a postback whose __EVENTTARGET is exactly "rowClick" changes the selection.
			// Other postbacks keep the value already in view state.
			if (eventTarget != null && eventTarget == "rowClick")
			{
				_selectedSite = eventArgument.Trim();
				CurrentPage.PageViewState["selected_site"] = _selectedSite;
			}
		}
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		this.litSites.Text = this.DrawGrid();
	}

}
