/*
 * Renders the list of installations as an HTML table and passes the current filter to client
 * script. Page_Load either redirects a rowClick postback to AppData.aspx for the clicked record,
 * or writes a hidden input carrying the URL-encoded JSON from GetParams and then data-binds.
 * GetParams turns query-string filters into a condition string. GetAppDataFromSiteView runs that
 * condition through the current site's data layer, keeps the result in dt, and builds the header,
 * filter and data rows. GetDashboard and GetDashboardEdit return a stored presentation and app
 * script for the same APPS/App entity.
 */
using System;
using System.Web.UI;
using System.Collections.Generic;
using System.Web;
using System.Web.Configuration;
using System.Text;
using System.Xml.Serialization;
using System.Linq;
using System.Web.Security;
using System.Data.SqlClient;
using System.Data;
using App;



public partial class web_parts_SiteViewApps_Details : UserControl
{
    /// <summary>
    /// Set by GetAppDataFromSiteView and read later in the same call.
    /// </summary>
    DataTable dt;
    protected string hiddenFieldHTML;
    /// <summary>
    /// Per-row scratch values, overwritten for every data row while the table is built.
    /// </summary>
    string uid, name, company, email;


    string currentSiteViewVersion;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A client postback with target rowClick carries the record id as its argument, and that
        // id is URL-encoded into the AppData.aspx query string.
        if (Request.Params["__EVENTTARGET"] == "rowClick") {
            Response.Redirect("~/AppData.aspx?recId=" + Server.UrlEncode(Request.Params["__EVENTARGUMENT"]));
            return;
        }
        hiddenFieldHTML = "<input type='hidden' name='detailsDashboardParams' value='" + GetParams() + "' />";

        // DataBind runs after hiddenFieldHTML is set, so bindings in this control see the current
        // filter.
        this.DataBind();
    }

    /// <summary>
    /// Doubles each single quote so the value stays inside a quoted SQL literal: O'Brien becomes
    /// O''Brien.
    /// </summary>
    private static string SqlLiteral(string value)
    {
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Each filter present in the query string adds COLUMN LIKE '%value%' followed by AND. With
    /// clause X=1 and filterName=ab, the result is X=1 AND NAME LIKE '%ab%'.
    /// </summary>
    public string GetParams()
    {
        string clause = Request.QueryString["clause"] == null ? "" : Request.QueryString["clause"] + " AND";
        if (Request.QueryString["filterName"] != null) clause += " NAME LIKE '%" + SqlLiteral(Request.QueryString["filterName"]) + "%' AND";
        if (Request.QueryString["filterContact"] != null) clause += " CONTACT LIKE '%" + SqlLiteral(Request.QueryString["filterContact"]) + "%' AND";
        if (Request.QueryString["filterEmail"] != null) clause += " EMAIL LIKE '%" + SqlLiteral(Request.QueryString["filterEmail"]) + "%' AND";
        if (Request.QueryString["filteruid"] != null) clause += " UID LIKE '%" + SqlLiteral(Request.QueryString["filteruid"]) + "%' AND";
        if (Request.QueryString["filterCompany"] != null) clause += " COMPANY LIKE '%" + SqlLiteral(Request.QueryString["filterCompany"]) + "%' AND";
        if (Request.QueryString["filterHostname"] != null) clause += " HOST LIKE '%" + SqlLiteral(Request.QueryString["filterHostname"]) + "%' AND";

        // The trailing " AND", four characters including its space, is cut off. An empty result
        // falls back to ISNULL(DELETED,0)=0, which therefore applies only when neither a clause
        // nor any filter is given.
        if (clause.EndsWith(" AND")) clause = clause.Substring(0, clause.Length - 4);
        if (clause == "") clause = "ISNULL(DELETED,0)=0";

        // The condition is JSON-escaped into {"clause":"..."}, and the whole object is then
        // URL-encoded.
        return Server.UrlEncode("{" + 
            "\"clause\":\"" + HttpUtility.JavaScriptStringEncode(clause) + "\"" + 
            "}");
    }

    public string GetDashboard()
    {
        // Takes the PRESENTATION column of the first returned row, so the query must return at
        // least one row.
        DataTable dtDashboardDefinition = LogicalSchema.GetChildData("APPS", "App", GetParams(), "OUTPUT", null, null, 0, App.DataDisplayMode.Dashboard);
        string result = dtDashboardDefinition.Rows[0]["PRESENTATION"].ToString();
        return result;
    }

    public string GetDashboardEdit()
    {
        string appJsFields = App.Data.GetAppJsFields("APPS", "App");
        // The app fields come back as JSON, and only their appJs entry is returned.
        return logicalSchemata.JsonToObject<IDictionary<string, dynamic>>(appJsFields)["appJs"];
    }

    /// <summary>
    /// Returns CHECKED when both values are equal, such as 7 and 7, and an empty string when they
    /// differ or the first value is null.
    /// </summary>
    public string ConvertToStringEq(string siteviewUpgradeInterval, string v)
    {
        if (siteviewUpgradeInterval == null) return "";
        return siteviewUpgradeInterval == v ? "CHECKED" : "";
    }

    public string GetAppDataFromSiteView()
    {
        CoreFactory coreFactory = CoreFactory.Instance;

        try
        {
            JavaScriptObjectNotation javaScriptObjectNotation = new JavaScriptObjectNotation(GetParams());
            // Loads the first table of the ListSelect query, using the same filter that the hidden
            // field sends to the client.
            dt = coreFactory.GetLSForCurrentSite().GetData("APPS", "App", javaScriptObjectNotation, null, 0, App.DataDisplayMode.ListSelect).Tables[0];
        }
        catch (Exception e)
        {
            throw e;
        }
        StringBuilder res = new StringBuilder();
        res.Append("<button class='btn btn-success' style='margin: 15px;'><a href='./versionUpdate.aspx'>Check for SiteView/Module Updates</a></button><br/>");
        res.Append("<table class='table'>");
        // <con{ - headers
        res.AppendFormat("<tr {0}>", App.Controls.DataList.SvConHeaderAttributes);
        res.Append("<th class='control_list_header'>");
            // With selection allowed, the first header cell holds a select-all checkbox and an
            // extra empty header cell follows. Otherwise it holds an empty placeholder div.
            if (pAllowSelection)
            {
                res.AppendFormat(@"<INPUT type='checkbox' id='ddCheckAll_{0}' onclick='setAllCheckboxes(""{0}"", this)' />", App.Controls.DataList.SvConData + App.Controls.DataList.SvConDataListControlId);
            }
            else
            {
                res.Append(@"<div id='noSelector'></div>");
            }
        res.Append("</th>");
        if (pAllowSelection == true) App.Controls.DataList.AddEmptySearchHeader(res);
        res.Append("<th class='control_list_header'>");
        res.Append("Installation UID");
        res.Append("</th>");

        res.Append("<th class='control_list_header'>");
        res.Append("Installation Name");
        res.Append("</th>");

        res.Append("<th class='control_list_header'>");
        res.Append("Company Registered To");
        res.Append("</th>");

        res.Append("<th class='control_list_header'>");
        res.Append("Contact Email");
        res.Append("</th>");

        res.Append("<th class='control_list_header'>");
        res.Append("Location");
        res.Append("</th>");

        res.Append("<th class='control_list_header'>");
        res.Append("Version");
        res.Append("</th>");
        res.Append("</tr>");
        // >


        // <con{ - filters
        if (true)
        {
            // The filter row mirrors the header: an extra empty cell when selection is allowed,
            // one empty cell, five text inputs refilled with their posted values HTML-encoded, and
            // an empty version cell.
            string searchTextBox = App.Localization.Localize("Search") + "...";
            res.AppendFormat("<tr {0}>", App.Controls.DataList.SvConSearchAttributes);
            if (pAllowSelection == true) App.Controls.DataList.AddEmptySearchColumn(res);
            // <column
            App.Controls.DataList.AddEmptySearchColumn(res);

            // <column
            res.Append("<td class='control_list_search' style='white-space:nowrap'>");
            res.AppendFormat("<input type='text' name='filteruid' placeholder='{0}' value='{1}' />", searchTextBox, Server.HtmlEncode(Request.Form["filteruid"]));
            res.Append("</td>");
            // >
            // <column
            res.Append("<td class='control_list_search' style='white-space:nowrap'>");
            res.AppendFormat("<input type='text' name='filterName' placeholder='{0}' value='{1}' />", searchTextBox, Server.HtmlEncode(Request.Form["filterName"]));
            res.Append("</td>");
            // >
            // <column
            res.Append("<td class='control_list_search' style='white-space:nowrap'>");
            res.AppendFormat("<input type='text' name='filterCompany' placeholder='{0}' value='{1}' />", searchTextBox, Server.HtmlEncode(Request.Form["filterCompany"]));
            res.Append("</td>");
            // >
            // <column
            res.Append("<td class='control_list_search' style='white-space:nowrap'>");
            res.AppendFormat("<input type='text' name='filterEmail' placeholder='{0}' value='{1}' />", searchTextBox, Server.HtmlEncode(Request.Form["filterEmail"]));
            res.Append("</td>");
            // >
            // <column
            res.Append("<td class='control_list_search' style='white-space:nowrap'>");
            res.AppendFormat("<input type='text' name='filterHostname' placeholder='{0}' value='{1}' />", searchTextBox, Server.HtmlEncode(Request.Form["filterHostname"]));
            res.Append("</td>");
            // >
            // <column
            res.Append("<td class='control_list_search' style='white-space:nowrap'>");
            res.Append("&nbsp;");
            res.Append("</td>");
            // >
            res.Append("</tr>");
        }
        // >
        try
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                // Rows are emitted in the order dt.Select returns them.
                DataRow[] rows = dt.Select();
                                    foreach (DataRow dr in rows)
                {
                                            uid = Convert.ToString(dr["UID"]);
                   
                                            // UIDs shorter than four characters are left-padded
                                            // with zeros, so 42 becomes 0042; longer ones are
                                            // unchanged.
                                            if (uid.Length < 4) { 
                        for(var i = uid.Length; i < 4; i++)
                        {
                            uid = "0" + uid;
                        }
                    }
                    
                    name = dr["NAME"].ToString();
                    company = dr["COMPANY"].ToString();
                    email = dr["EMAIL"].ToString();

                    currentSiteViewVersion = Convert.ToString(dr["version"]);

                    name = dr["name"].ToString();

                    var latestSiteViewVersion = "";
                   

                        string siteViewVersionUpgradeStatus;
                        // The first matching comparison decides the status, checked in the order
                        // major, minor, other. If none matches, the row counts as up-to-date.
                        if (Tools.VersionsDiffMajor(currentSiteViewVersion, latestSiteViewVersion))
                        {
                            siteViewVersionUpgradeStatus = "major";
                        }
                        else if (Tools.VersionsDiffMinor(currentSiteViewVersion, latestSiteViewVersion))
                        {
                            siteViewVersionUpgradeStatus = "minor";
                        }
                        else if (Tools.VersionsDiffOther(currentSiteViewVersion, latestSiteViewVersion))
                        {
                            siteViewVersionUpgradeStatus = "other";
                        }
                        else
                        {
                            siteViewVersionUpgradeStatus = "up-to-date";
                        }

                        

                        if (currentSiteViewVersion == null) currentSiteViewVersion = "";
                        res.Append("");
                        res.Append("<tr {0}>");
                        res.Append("<td class='valign-top'>");
                            
                        res.Append(@"<INPUT value='" + uid + "' name='dl_sel_1718' class=\"ddCheck\" type='checkbox' onclick='focusChanger(this)' detail='{\"Fields\">");
                        res.Append("</td>");
                        // column>
                        res.Append("<td class='valign-top'>");
                        res.Append(uid);
                        res.Append("</td>");
                        // column>
                        res.Append("<td class='valign-top'>");
                        // Name, company, email and host are HTML-encoded before output.
                        res.Append(Server.HtmlEncode(name.ToString()));
                        res.Append("</td>");
                        // column>
                        res.Append("<td class='valign-top'>");
                        res.Append(Server.HtmlEncode(company));
                        res.Append("</td>");
                        // column>
                        res.Append("<td class='valign-top'>");
                        res.Append(Server.HtmlEncode(email));
                        res.Append("</td>");
                        // column>


                        res.Append("<td class='valign-top'>");
                        res.Append(Server.HtmlEncode(dr["HOST"].ToString()));
                        res.Append("</td>");
                        // column>
                        res.Append("<td class='valign-top'>");
                        res.Append(currentSiteViewVersion);


                        // Only major, minor and other statuses get a button. Each button carries
                        // the UID in data-uid and a class that tells the kinds apart; up-to-date
                        // rows show the version alone.
                        if (siteViewVersionUpgradeStatus == "other")
                        {
                            res.Append("<button data-uid='" + uid + "' class='btn btn-info pull-right siteviewOthers siteview_btn'> Install Missing Patches </button>");

                        }else if(siteViewVersionUpgradeStatus == "major")
                        {
                            res.Append("<button data-uid='" + uid + "' class='btn btn-danger pull-right siteviewMajor siteview_btn'> Upgrade to "+latestSiteViewVersion+" </button>");
                                
                        }
                        else if (siteViewVersionUpgradeStatus == "minor")
                        {
                            res.Append("<button data-uid='" + uid + "' class='btn btn-warning pull-right siteviewMinor siteview_btn'> Install Recommended</button>");

                        }

                        // column>
                        res.Append("</td>");
                        // column>
                        res.Append("</tr>");
                    }
                
            }
            else
            {
                // <row
                res.AppendFormat("<tr {0}>", App.Controls.DataList.SvConNoDataAttributes);
                // When there is no table or no rows, a single No results row spanning seven
                // columns is written instead.
                res.Append("<td class='control_list_data warning' colspan='7'>");
                res.Append("No results");
                res.Append("</td>");
                res.Append("</tr>");
                // >
            }
        }
        catch (Exception ex)
        {
            throw;
        }
        res.Append("</table>");
        return res.ToString();
    }
}
