/*
 * Edits a site's page and control settings through a form of dropdowns and text boxes. On first
 * load, Page_Load copies each setting of a PagesAndControls object built for SiteID into its
 * field, and later post backs keep the posted values. Apply builds a new object for the same site,
 * assigns the fields back to it, sets the Rebuild flag for the registered controls list and shows
 * a success message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_Modules_PagesAndControls_Details : WebPartUserControl
{
	protected DropDownList ddlBuffer;
	protected DropDownList ddlClientIDMode;
	protected TextBox tbControlRenCompVer;
	protected DropDownList ddlRenderAtTop;
	protected TextBox tbMasterPageFile;
	protected TextBox tbStyleSheetTheme;
	protected TextBox tbTheme;
	protected DropDownList ddlEnableAuthenticated;
	protected DropDownList ddlEnableViewState;
	protected TextBox tbMaxPageStateFieldLength;
	protected TextBox tbBaseTypeForPages;
	protected TextBox tbBaseTypeForUserControls;
	protected DropDownList ddlCompilationMode;
	protected TextBox tbNamespaces;
	protected DropDownList ddlEnableSessionState;
	protected DropDownList ddlValidateRequest;
	protected Button btnApply;

	protected void Page_Load( object sender, EventArgs e )
	{
		// Filling only on first load keeps posted values intact, so Apply reads what the user
		// entered.
		if ( !IsPostBack )
		{
			var pconfig = new PagesAndControls( SiteID );
			ddlBuffer.SelectedValue = pconfig.Buffer ? "True" : "False";
			// ClientIDMode and CompilationMode map to dropdown items by position, so a value of 2
			// selects the third item and the item order must match the numeric values.
			ddlClientIDMode.SelectedIndex = pconfig.ClientIDMode;
			tbControlRenCompVer.Text = pconfig.ControlRenderingCompatibilityVersion;
			// The RenderAtTop dropdown carries EnableEventValidation, and the EnableAuthenticated
			// dropdown carries EnableViewStateMAC, both here and in SaveConfiguration.
			ddlRenderAtTop.SelectedValue = pconfig.EnableEventValidation ? "True" : "False";

			tbMasterPageFile.Text = pconfig.MasterPageFile;
			tbStyleSheetTheme.Text = pconfig.StyleSheetTheme;
			tbTheme.Text = pconfig.Theme;

			ddlEnableAuthenticated.SelectedValue = pconfig.EnableViewStateMAC ? "True" : "False";
			ddlEnableViewState.SelectedValue = pconfig.EnableViewState ? "True" : "False";
			tbMaxPageStateFieldLength.Text = pconfig.MaxPageStateFieldLength.ToString();

			tbBaseTypeForPages.Text = pconfig.BasePageType;
			tbBaseTypeForUserControls.Text = pconfig.BaseUserControlType;
			ddlCompilationMode.SelectedIndex = pconfig.CompilationMode;
			// SaveConfiguration splits on commas and line breaks and trims each entry, so "System,
			// System.Web" plus a new line "System.Linq" saves three namespaces.
			tbNamespaces.Text = String.Join( ",", pconfig.Namespaces );
			ddlEnableSessionState.SelectedValue = pconfig.EnableSessionState ? "True" : "False";
			ddlValidateRequest.SelectedValue = pconfig.ValidateRequest ? "True" : "False";
		}
	}

	private void SaveConfiguration()
	{
		var pconfig = new PagesAndControls( SiteID );

		// Boolean dropdowns compare against the exact text "True"; any other selected value saves
		// false.
		pconfig.Buffer = ddlBuffer.SelectedValue == "True";
		pconfig.ClientIDMode = ddlClientIDMode.SelectedIndex;
		pconfig.ControlRenderingCompatibilityVersion = tbControlRenCompVer.Text;
		pconfig.EnableEventValidation = ddlRenderAtTop.SelectedValue == "True";

		pconfig.MasterPageFile = tbMasterPageFile.Text;
		pconfig.StyleSheetTheme = tbStyleSheetTheme.Text;
		pconfig.Theme = tbTheme.Text;

		pconfig.EnableViewStateMAC = ddlEnableAuthenticated.SelectedValue == "True";
		pconfig.EnableViewState = ddlEnableViewState.SelectedValue == "True";
		int f = 0;
		// Empty or non-numeric input skips the assignment and leaves the value the new object
		// already holds, instead of storing zero.
		if ( Int32.TryParse( tbMaxPageStateFieldLength.Text.Trim(), out f ) )
			pconfig.MaxPageStateFieldLength = f;

		pconfig.BasePageType = tbBaseTypeForPages.Text;
		pconfig.BaseUserControlType = tbBaseTypeForUserControls.Text;
		pconfig.CompilationMode = ddlCompilationMode.SelectedIndex;
		pconfig.Namespaces = tbNamespaces.Text.Split( new string[] { "\r\n", "\n", "," }, StringSplitOptions.RemoveEmptyEntries ).Select(s => s.Trim()).ToList<string>();
		pconfig.EnableSessionState = ddlEnableSessionState.SelectedValue == "True";
		pconfig.ValidateRequest = ddlValidateRequest.SelectedValue == "True";

		// The next RegisteredControls read sees this flag and returns a freshly built list instead
		// of the cached one.
		CurrentPage.PageViewState["Rebuild"] = true;
		CurrentPage.ShowSuccess( "Changes saved." );
	}

    protected void btnApply_Click(object sender, EventArgs e)
    {
		SaveConfiguration();
    }
}
