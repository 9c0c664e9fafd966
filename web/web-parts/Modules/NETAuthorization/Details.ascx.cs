/*
 * Shows the authorization rules as an HTML table and remembers which row the user clicked. A
 * posted "rowClick" event stores the row's argument in page view state during load, and at
 * pre-render the table is drawn with that key marked as selected. The rule list comes from the
 * Rules property, which caches it in page view state and reloads it when a "Rebuild" flag is
 * present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_Modules_NETAuthorization_Details : WebPartUserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Form.AllKeys.Count() > 0)
        {
            string eventTarget = Request.Form["__EVENTTARGET"];
            string eventArgument = Request.Form["__EVENTARGUMENT"];

            // Only a post raised by a row click changes the selection; other postbacks keep the
            // key stored earlier.
            if ((eventTarget != null) && (eventTarget == "rowClick"))
            {
                CurrentPage.PageViewState["NETAuthorization.Selected"] = eventArgument.Trim();
            }
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        litDetails.Text = DrawTable();
    }

    private string DrawTable()
    {
        string selected = (CurrentPage.PageViewState["NETAuthorization.Selected"] == null ? "" : CurrentPage.PageViewState["NETAuthorization.Selected"].ToString());

        string[] headerElements = { "Mode", "Users", "Roles", "Verbs" };

        return DrawHtmlTableFromPoco(Rules.ToArray<NETAuthorization.Rule>(), headerElements, selected, (string headerElement, string curValue) =>
        {
            // Mode gets its first letter upper-cased, so "allow" shows as "Allow"; in Users "*"
            // shows as "All Users" and "?" as "Anonymous Users"; other columns pass through
            // unchanged.
            if (headerElement == "Mode")
                return char.ToUpper(curValue[0]) + curValue.Substring(1);
            else if (headerElement == "Users")
                return curValue == "*" ? "All Users" : (curValue == "?" ? "Anonymous Users" : curValue);
            else
                return curValue;
        }, true);
    }

    public List<NETAuthorization.Rule> Rules
    {
        get
        {
            if (CurrentPage.PageViewState["Rebuild"] != null)
            {
                // Clearing the flag makes it trigger a single reload; the reloaded list is
                // returned without replacing the cached "Rules" entry.
                CurrentPage.PageViewState["Rebuild"] = null;

                return new NETAuthorization().GetRules();
            }
            else
            {

                if (CurrentPage.PageViewState["Rules"] == null)
                {
                    CurrentPage.PageViewState["Rules"] = new NETAuthorization().GetRules();
                }

                return (List<NETAuthorization.Rule>)CurrentPage.PageViewState["Rules"];
            }
        }
    }
}
