/*
 * Renders the selected site's bindings as an HTML table and tracks which row the user picked. A
 * row click posts back with this update panel's ClientID as the event target and the binding name
 * as the argument. Page_Load stores that name in control view state. A
 * 'binding-action'/'remove-binding' post then removes the stored binding from IIS. Each row
 * carries its 'protocol|bindingInformation' name so the client script can report it, and the
 * stored one is highlighted. The Add and Edit buttons set the AddOrEditBinding dialog's mode and
 * name, then show its modal.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using Microsoft.Web.Administration;

public partial class web_parts_SitesOverview_SiteBindings : WebPartUserControl
{
  protected void Page_Load(object sender, EventArgs e)
  {
    // A missing site id becomes -1, which skips building the table but still updates the button
    // states.
    object siteIDObj = CurrentPage.PageViewState["selected_site"]; ;
    Int64 siteID = siteIDObj != null ? Convert.ToInt64(siteIDObj) : -1;

    // Only postbacks carry form keys, so a first GET skips event handling.
    if (Request.Form.AllKeys.Count() > 0) {
      String eventTarget = Request.Form["__EVENTTARGET"];
      String eventArgument = Request.Form["__EVENTARGUMENT"];

      // A post whose target is this panel is a row click, so its argument becomes the new
      // selection.
      if (eventTarget != null && eventTarget == updPnlSiteBindings.ClientID) {
        ViewState["selected_binding"] = eventArgument;
      }

      // Removal uses the selection stored by an earlier postback, not the current argument.
      if (eventTarget != null && eventTarget == "binding-action" && eventArgument != null && eventArgument == "remove-binding") {
        String selectedBinding = ViewState["selected_binding"].ToString();

        ActionWithErrorHandling(delegate() {
          IIS.RemoveSiteBinding(siteID, selectedBinding);
          FullPostBack();
        }, "");
      }
    }


    // Edit and Remove stay disabled until a binding has been selected.
    btnEditBinding.Enabled = ViewState["selected_binding"] != null;
    btnRemoveBinding.Enabled = btnEditBinding.Enabled;


    if (siteID == -1) {
      return;
    }

    GetBindings(siteID);


    // The row-click wiring is registered on every load so the freshly rendered rows respond to
    // clicks.
    ScriptManager.RegisterStartupScript(this.Page, GetType(), "sitebindings_rowclick", "sitebindings_rowclick();", true);
  }

  /// <summary>
  /// Builds a header row plus one row per binding, renders the table to markup, and puts it in the
  /// literal.
  /// </summary>
  private void GetBindings(Int64 siteID)
  {

    string result = string.Empty;

    String[] columns = { "Type", "Host Name", "Port", "IP Address", "Binding Information" };

    using (HtmlTable table = new HtmlTable()) {
      table.Attributes.Add("class", "table table-striped table-hover table-condensed");

      // The id must match exactly one site; Single throws on zero or several matches.
      IEnumerable<Site> sites = from site in IIS.Sites where site.Id == siteID select site;
      if (sites == null) {
        return;
      }

      BindingCollection siteBindings = sites.Single().Bindings;

      // Index -1 produces the header row of th cells; 0 onward produce data rows in binding order.
      for (int i = -1; i < siteBindings.Count; i++) {
        HtmlTableRow row = new HtmlTableRow();

        foreach (String column in columns) {
          if (i == -1) {
            HtmlTableCell headerCell = new HtmlTableCell("th");
            headerCell.InnerText = column;

            row.Cells.Add(headerCell);
          } else {
            HtmlTableCell cell = new HtmlTableCell("td");

            String cellData = "";

            Binding binding = siteBindings[i];


            // highlight the previously selected binding
            if (this.ViewState["selected_binding"] != null) {
              String previouslySelectedBinding = this.ViewState["selected_binding"].ToString();
              String currentBinding = binding.Protocol + "|" + binding.BindingInformation;

              if (currentBinding == previouslySelectedBinding) {
                row.Attributes.Add("class", "info");
              }
            }


            // The name 'protocol|bindingInformation', e.g. 'http|*:80:', is the key shared by the
            // selection, the highlight and the edit dialog.
            row.Attributes.Add("sitebindings-data-name", binding.Protocol + "|" + binding.BindingInformation);

            switch (column) {
              case "Type":
                // Values are HTML-encoded because they are written through InnerHtml.
                cellData = Server.HtmlEncode(binding.Protocol);
                break;
              case "Host Name":
                cellData = Server.HtmlEncode(binding.Host);
                break;
              case "Port":
                if (binding.EndPoint != null) {
                  cellData = Server.HtmlEncode(binding.EndPoint.Port.ToString());
                } else {
                  cellData = "";
                }
                break;
              case "IP Address":
                if (binding.EndPoint != null && binding.EndPoint.Address.ToString() != "0.0.0.0") {
                  cellData = Server.HtmlEncode(binding.EndPoint.Address.ToString());
                } else {
                  cellData = "";
                }
                break;
              case "Binding Information":
                cellData = Server.HtmlEncode(binding.BindingInformation);
                break;
            }

            cell.InnerHtml = cellData;

            row.Cells.Add(cell);
          }
        }

        table.Rows.Add(row);
      }


      result = RenderHtmlControl(table);
    }


    litBindings.Text = result;
  }


  protected void btnAddBinding_Click(object sender, EventArgs e)
  {
    // Add mode starts with an empty binding name, so saving creates a binding without removing
    // one.
    AddOrEditBinding.Caller = "add";
    AddOrEditBinding.CurrentBindingName = "";

    ScriptManager.RegisterStartupScript(Page, GetType(), "sitebindings_addBinding", "$('#modal-addeddit-binding').modal('show');", true);
  }


  protected void btnEditBinding_Click(object sender, EventArgs e)
  {
    // A null or whitespace selection shows an alert instead of opening the dialog in edit mode.
    if (ViewState["selected_binding"] == null || ViewState["selected_binding"].ToString().Trim().Length == 0) {
      Alert("Select Binding to Edit", "Application Message");
      return;
    }


    AddOrEditBinding.Caller = "edit";
    // Copies this control's selection into the dialog's page-level state, which the dialog removes
    // before adding the replacement.
    AddOrEditBinding.CurrentBindingName = ViewState["selected_binding"].ToString();

    ScriptManager.RegisterStartupScript(Page, GetType(), "sitebindings_editBinding", "$('#modal-addeddit-binding').modal('show');", true);
  }
}
