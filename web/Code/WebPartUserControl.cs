using System;
using System.Text;
using System.Linq;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public class WebPartUserControl : System.Web.UI.UserControl
{
    private ManagedIIS _iis;
    public ManagedIIS IIS
    {
        get
        {
            if(_iis == null)
            {
                _iis = ManagedIISProvider.GetIIS();
            }
            return _iis;
        }
    }

    public WebPartsHolderPage CurrentPage
    {
        get
        {
            return Page as WebPartsHolderPage;
        }
    }

    public string RenderHtmlControl(HtmlContainerControl control)
    {
        string res;
        using(StringWriter stringWriter = new StringWriter())
        {
            using(HtmlTextWriter textWriter = new HtmlTextWriter(stringWriter))
            {
                control.RenderControl(textWriter);
                res = stringWriter.ToString();
            }
        }
        return res;
    }

    public void FullPostBack()
    {
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "postback", @"__doPostBack('', '');", true);
    }

    public void ActionWithErrorHandling(Action action, string customError = "")
    {
        try
        {
            action.Invoke();
        }
        catch(Exception ex)
        {
            string err;
            if(customError.Length > 0)
            {
                err = customError.Replace("\n", "<br/>");
            }
            else
            {
                err = Server.HtmlEncode(ex.Message).Replace("\n", "<br/>").Replace("\r", "");
            }

            string msgScript = "bootbox.dialog({message:\"" + HttpUtility.JavaScriptStringEncode(err) + "\", title:\"Application Error\"});";
            System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "appError", msgScript, true);
        }
    }

    public void Alert(string message, string title = "Application Message")
    {
        string msgScript = "bootbox.dialog({message:\"" + HttpUtility.JavaScriptStringEncode(message.Replace("\n", "<br/>")) + "\", title:\"" + HttpUtility.JavaScriptStringEncode(title) + "\"});";
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "appMessage", msgScript, true);
    }

    public void ShowAppMessageAutoHide(string message)
    {
        string encodedMessage = HttpUtility.JavaScriptStringEncode(message.Replace("\n", "<br/>"));
        string msgScript = "setTimeout(function(){$('#app-message-autohide').html(\"" + encodedMessage + "\").fadeIn('1000', function(){ setTimeout(function(){$('#app-message-autohide').fadeOut('2000'); }, 5000); } );}, 300);";
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "app-message-autohide", msgScript, true);
    }

    public void OpenModal(string key, string modalID, string preShowScript = "")
    {
        string script = preShowScript.Trim();
        if(script.Length > 0 && !script.EndsWith(";"))
        {
            script += ";";
        }

        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), key, script + "$('#" + modalID + "').modal('show');", true);
    }

    public string DrawHtmlTableFromPoco(object[] items, string[] header, string selectedIndex, Func<string, string, string> overrideValue = null, bool drawThead = true)
    {
        string result = string.Empty;

        using(HtmlTable table = new HtmlTable())
        {
            table.Attributes.Add("class", "table table-striped table-hover");

            for(int index = -1; index < items.Count(); index++)
            {
                object item = index != -1 ? items.ElementAt(index) : null;
                HtmlTableRow row = new HtmlTableRow();

                if(index > -1)
                {
                    row.Attributes.Add("data-index", index.ToString());

                    string rowClass = string.Empty;
                    if(selectedIndex == index.ToString())
                    {
                        rowClass = "info";
                    }

                    row.Attributes.Add("class", rowClass);
                }

                foreach(string headerVal in header)
                {
                    string headerKey = headerVal;
                    string headerProperty = headerVal;
                    if(headerVal.Contains("|"))
                    {
                        string[] data = headerVal.Split("|".ToArray());
                        headerKey = data[0];
                        headerProperty = data[1];
                    }

                    if(index == -1)
                    {
                        HtmlTableCell th = new HtmlTableCell("th");
                        th.InnerText = headerKey;
                        row.Cells.Add(th);
                    }
                    else
                    {
                        HtmlTableCell td = new HtmlTableCell("td");

                        string tdText = "";
                        tdText = Convert.ToString(item.GetType().GetProperty(headerProperty).GetValue(item));

                        if(overrideValue != null)
                        {
                            tdText = overrideValue(headerKey, tdText);
                        }

                        td.InnerText = tdText;
                        row.Cells.Add(td);
                    }
                }

                table.Rows.Add(row);
            }

            result = RenderHtmlControl(table);
        }

        if(!drawThead)
        {
            return result;
        }
        else
        {
            string[] tableLines = result.Split("\n\r".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            StringBuilder sb = new StringBuilder();
            bool isHeader = true;
            bool gettingHeader = false;
            for(int i = 0; i < tableLines.Length; i++)
            {
                if(isHeader && tableLines[i].Trim().StartsWith("<tr>"))
                {
                    isHeader = false;
                    gettingHeader = true;
                    sb.AppendLine("<thead>");
                    sb.AppendLine(tableLines[i]);
                }
                else if(gettingHeader && tableLines[i].Trim().StartsWith("</tr>"))
                {
                    sb.AppendLine(tableLines[i]);
                    gettingHeader = false;
                    sb.AppendLine("</thead>");
                    sb.AppendLine("<tbody>");
                }
                else if(tableLines[i].Trim().StartsWith("</table>"))
                {
                    sb.AppendLine("</tbody>");
                    sb.AppendLine(tableLines[i]);
                }
                else
                {
                    sb.AppendLine(tableLines[i]);
                }
            }

            return sb.ToString();
        }
    }

    private enum RootManageType
    {
        ModulesOverview,
        Server,
        Site,
        App
    }

    public string GetModuleTitle(string title)
    {
        RootManageType manageType = RootManageType.ModulesOverview;

        if(!string.IsNullOrWhiteSpace(Request.QueryString["module"]))
        {
            manageType = RootManageType.Server;
        }

        string siteName = "";
        string siteAppPath = "";
        string siteID = "";
        string siteNameDisplay = "";
        string siteAppPathDisplay = "";

        if(!string.IsNullOrWhiteSpace(Request.QueryString["siteID"]))
        {
            siteID = Request.QueryString["siteID"].Trim();
            Microsoft.Web.Administration.Site site = IIS.GetSiteInfo(Convert.ToInt64(siteID));
            siteName = site.Name;
            string sitePhysicalPath = site.Applications[0].VirtualDirectories[0].PhysicalPath;

            if(!string.IsNullOrWhiteSpace(Request.QueryString["app"]))
            {
                siteAppPath = Request.QueryString["app"].Trim();
            }

            siteNameDisplay = Server.HtmlEncode(siteName.Trim("/".ToArray()));
            siteAppPathDisplay = Server.HtmlEncode(siteAppPath.Trim("/".ToArray()));

            manageType = RootManageType.Site;
            if(siteAppPath.Length > 0)
            {
                manageType = RootManageType.App;
                string appPhysicalPath = site.Applications[siteAppPath].VirtualDirectories[0].PhysicalPath;
            }
        }

        StringBuilder breadcrumb = new StringBuilder();
        breadcrumb.AppendLine("<ol class='breadcrumb'>");

        switch(manageType)
        {
            case RootManageType.Server:
                breadcrumb.AppendLine(" <li><a href='ManageModules.aspx'>Manage Server</a></li>");
                break;
            case RootManageType.Site:
                breadcrumb.AppendLine(" <li><a href='ManageModules.aspx'>Manage Server</a></li>");
                breadcrumb.AppendLine(string.Format(" <li><a href='ManageModules.aspx?siteID={0}'>{1}</a></li>", siteID, siteNameDisplay));
                break;
            case RootManageType.App:
                breadcrumb.AppendLine(" <li><a href='ManageModules.aspx'>Manage Server</a></li>");
                breadcrumb.AppendLine(string.Format(" <li><a href='ManageModules.aspx?siteID={0}'>{1}</a></li>", siteID, siteNameDisplay));
                breadcrumb.AppendLine(" <li><a href='ManageModules.aspx?siteID=" + siteID + "&app=" + Server.UrlEncode(siteAppPath) + "'>" + siteAppPathDisplay + "</a></li>");
                break;
        }

        breadcrumb.AppendLine(" <li class='active'>" + title + "</li>");
        breadcrumb.AppendLine("</ol>");

        return breadcrumb.ToString();
    }

    public string GetSiteIDAndAppParams()
    {
        string siteID = Request.QueryString["siteID"];
        string app = Request.QueryString["app"];

        if(!string.IsNullOrWhiteSpace(siteID))
        {
            if(string.IsNullOrWhiteSpace(app))
            {
                return "&siteID=" + siteID;
            }

            return "&siteID=" + siteID + "&app=" + Server.UrlEncode(app);
        }

        return string.Empty;
    }

    public void RegisterTooltipsScripts()
    {
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "setTooltips", $"$(\"input[type='text'][title]\").tooltip({{ trigger: \"focus\" }});", true);
    }
}
