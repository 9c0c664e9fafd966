/*
 * Edits the application's globalization settings through dropdowns. On the first request it fills
 * them with the available cultures and encodings and selects the currently configured values. The
 * OK button writes the chosen values back and saves them. Loading and saving each use their own
 * NETGlobalization instance, so only the dropdowns carry the values between the two requests. The
 * filling runs only when the request is not a postback, so afterwards view state keeps the lists
 * and the user's choices.
 */
using System;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_Modules_NETGlobalization_Details : WebPartUserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            NETGlobalization netGlobalization = new NETGlobalization();

            foreach (CultureInfo culture in netGlobalization.Cultures)
            {
                string cultureName = culture.Name;
                string displayName = culture.DisplayName;

                // A culture with an empty name, such as the invariant culture, is listed by its
                // display name alone; otherwise the name is appended in parentheses, as in
                // "English (United States) (en-US)". The item value stays the bare name, which
                // FindByValue matches below.
                if (cultureName.Length > 0)
                {
                    displayName = displayName + " (" + cultureName + ")";
                }

                ddlCulture.Items.Add(new ListItem(displayName, cultureName));
                ddlUiCulture.Items.Add(new ListItem(displayName, cultureName));
            }

            foreach (EncodingInfo encoding in netGlobalization.Encodings)
            {
                ddlFile.Items.Add(encoding.Name);
                ddlRequests.Items.Add(encoding.Name);
                ddlResponseHeaders.Items.Add(encoding.Name);
                ddlResponses.Items.Add(encoding.Name);
            }


            // Clearing the selection first keeps the dropdown from holding two selected items,
            // which DropDownList rejects when it renders.
            ddlCulture.SelectedIndex = -1;
            ddlCulture.Items.FindByValue(netGlobalization.Culture).Selected = true;

            ddlUiCulture.SelectedIndex = -1;
            ddlUiCulture.Items.FindByValue(netGlobalization.UICulture).Selected = true;

            ddlEnableCBC.SelectedIndex = -1;
            // The items are matched against bool.ToString(), so their values must be "True" and
            // "False", the same strings Convert.ToBoolean parses in btnOK_Click.
            ddlEnableCBC.Items.FindByValue(netGlobalization.EnableClientBasedCulture.ToString()).Selected = true;

            ddlFile.SelectedIndex = -1;
            ddlFile.Items.FindByValue(netGlobalization.File).Selected = true;

            ddlRequests.SelectedIndex = -1;
            ddlRequests.Items.FindByValue(netGlobalization.Requests).Selected = true;

            ddlResponseHeaders.SelectedIndex = -1;
            ddlResponseHeaders.Items.FindByValue(netGlobalization.ResponseHeaders).Selected = true;

            ddlResponses.SelectedIndex = -1;
            ddlResponses.Items.FindByValue(netGlobalization.Responses).Selected = true;

        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        ActionWithErrorHandling(() =>
        {
            NETGlobalization netGlobalization = new NETGlobalization();

            netGlobalization.Culture = ddlCulture.SelectedValue;
            netGlobalization.UICulture = ddlUiCulture.SelectedValue;
            netGlobalization.EnableClientBasedCulture = Convert.ToBoolean(ddlEnableCBC.SelectedValue);
            netGlobalization.File = ddlFile.SelectedValue;
            netGlobalization.Requests = ddlRequests.SelectedValue;
            netGlobalization.ResponseHeaders = ddlResponseHeaders.SelectedValue;
            netGlobalization.Responses = ddlResponses.SelectedValue;

            // All seven settings are assigned before this single Save, and the confirmation alert
            // shows only after Save returns.
            netGlobalization.Save();

            Alert(".NET Globalization configuration changes saved", "Application Message");

        }, "");
    }
}
