/*
 * Shows the stored trust level in the drop-down on the first request and writes the chosen level
 * back when OK is clicked.
 */
using System;
using System.Web.UI.WebControls;

public class web_parts_Modules_NETTrustLevels_Details : WebPartUserControl
{
    protected DropDownList ddlTrustLevel;
    protected Button btnOK;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            NETTrustLevels netTrustLevels = new NETTrustLevels();

            // The old selection is cleared first, since a DropDownList allows only one selected
            // item; a stored level with no matching item makes FindByValue return null and throws.
            ddlTrustLevel.SelectedIndex = -1;
            ddlTrustLevel.Items.FindByValue(netTrustLevels.Level).Selected = true;
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        ActionWithErrorHandling(() =>
        {
            NETTrustLevels netTrustLevels = new NETTrustLevels();

            netTrustLevels.Level = ddlTrustLevel.SelectedValue;

            // The level is written only here.
            netTrustLevels.Save();

            Alert(".NET Trust Levels configuration changes saved", "Application Message");

        }, "");
    }
}
