/*
 * Shows and edits page and control settings through a PagesAndControls object. On first load it
 * copies each setting into a dropdown or text box. On Apply it checks the maximum page state
 * length, reads every control back into a new PagesAndControls, replaces its namespace list and
 * calls Save. Each dropdown's item values must match how its setting prints with ToString, such as
 * "True", "False" or an enum name, because loading looks items up by those strings and saving
 * parses them back.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using System.Web.Configuration;
using System.Web;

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

    protected void Page_Load(object sender, EventArgs e)
    {
        // Controls are filled only on the first request, so on postback view state keeps the
        // user's edits for btnApply_Click to read.
        if (!IsPostBack)
        {
            PagesAndControls pc = new PagesAndControls();

            // Clearing the selection first leaves only the found item selected, since a
            // DropDownList with two selected items throws when it renders.
            this.ddlBuffer.SelectedIndex = -1;
            // Each setting's string must match an item value exactly, or FindByValue returns null
            // and setting Selected throws; the same holds for every dropdown below.
            this.ddlBuffer.Items.FindByValue(pc.Buffer.ToString()).Selected = true;

            this.ddlClientIDMode.SelectedIndex = -1;
            this.ddlClientIDMode.Items.FindByValue(pc.ClientIDMode).Selected = true;

            this.tbControlRenCompVer.Text = pc.ControlRenderingCompatibility;

            this.ddlRenderAtTop.SelectedIndex = -1;
            this.ddlRenderAtTop.Items.FindByValue(pc.RenderASPNetHiddenFieldsAtTop.ToString()).Selected = true;

            this.tbMasterPageFile.Text = pc.UIMasterPageFile;
            this.tbStyleSheetTheme.Text = pc.UIStyleSheetTheme;
            this.tbTheme.Text = pc.UITheme;

            this.ddlEnableAuthenticated.SelectedIndex = -1;
            this.ddlEnableAuthenticated.Items.FindByValue(pc.ViewStateEnableAuthenticated.ToString()).Selected = true;

            this.ddlEnableViewState.SelectedIndex = -1;
            this.ddlEnableViewState.Items.FindByValue(pc.ViewStateEnable.ToString()).Selected = true;

            this.tbMaxPageStateFieldLength.Text = pc.ViewStateMaxPageStateFieldLength.ToString();

            this.tbBaseTypeForPages.Text = pc.BaseTypeForPages;
            this.tbBaseTypeForUserControls.Text = pc.BaseTypeForUserControls;

            this.ddlCompilationMode.SelectedIndex = -1;
            this.ddlCompilationMode.Items.FindByValue(pc.CompilationMode.ToString()).Selected = true;

            // Each namespace is trimmed and put on its own line, and the final Trim drops the
            // trailing newline, so " System.Linq " and "System" become "System.Linq\r\nSystem".
            StringBuilder namespaces = new StringBuilder();

            foreach (string ns in pc.Namespaces)
            {
                namespaces.AppendLine(ns.Trim());
            }

            this.tbNamespaces.Text = namespaces.ToString().Trim();

            this.ddlEnableSessionState.SelectedIndex = -1;
            this.ddlEnableSessionState.Items.FindByValue(pc.EnableSessionState.ToString()).Selected = true;

            this.ddlValidateRequest.SelectedIndex = -1;
            this.ddlValidateRequest.Items.FindByValue(pc.ValidateRequest.ToString()).Selected = true;
        }
    }
    protected void btnApply_Click(object sender, EventArgs e)
    {
        #region Validation

        // TryParse rejects "" and "12a" but accepts negative input such as "-5"; on rejection
        // nothing is saved.
        int iMaxPageStateFieldLength = -1;
        bool parsed = int.TryParse(this.tbMaxPageStateFieldLength.Text.Trim(), out iMaxPageStateFieldLength);

        if (!parsed)
        {
            Alert("Enter valid numeric value for [Maximum Page State Field Length]", "Application Message");
            return;
        }

        #endregion

        // Convert.ToBoolean accepts "True" or "False" in any case and throws FormatException for
        // any other string.
        bool Buffer = Convert.ToBoolean(this.ddlBuffer.SelectedValue);
        string ClientIDMode = this.ddlClientIDMode.SelectedValue.Trim();
        string ControlRenderingCompatibility = tbControlRenCompVer.Text.Trim();
        bool RenderASPNetHiddenFieldsAtTop = Convert.ToBoolean(this.ddlRenderAtTop.SelectedValue);
        string UIMasterPageFile = this.tbMasterPageFile.Text.Trim();
        string UIStyleSheetTheme = this.tbStyleSheetTheme.Text.Trim();
        string UITheme = this.tbTheme.Text.Trim();
        bool ViewStateEnableAuthenticated = Convert.ToBoolean(this.ddlEnableAuthenticated.SelectedValue);
        bool ViewStateEnable = Convert.ToBoolean(this.ddlEnableViewState.SelectedValue);
        string BaseTypeForPages = this.tbBaseTypeForPages.Text.Trim();
        string BaseTypeForUserControls = this.tbBaseTypeForUserControls.Text.Trim();
        // Enum.Parse without the ignoreCase flag matches names case-sensitively and throws
        // ArgumentException for an unknown name.
        CompilationMode CompilationMode = (CompilationMode)Enum.Parse(typeof(CompilationMode), this.ddlCompilationMode.SelectedValue);
        // Splitting on both '\r' and '\n' with RemoveEmptyEntries turns "A\r\nB" into ["A","B"]
        // without an empty entry between them; spaces inside a line are kept.
        string[] Namespaces = this.tbNamespaces.Text.Trim().Split("\n\r".ToArray(), StringSplitOptions.RemoveEmptyEntries);
        PagesEnableSessionState EnableSessionState = (PagesEnableSessionState)Enum.Parse(typeof(PagesEnableSessionState), this.ddlEnableSessionState.SelectedValue);
        bool ValidateRequest = Convert.ToBoolean(this.ddlValidateRequest.SelectedValue);

        PagesAndControls pc = new PagesAndControls();

        pc.Buffer = Buffer;
        pc.ClientIDMode = ClientIDMode;
        pc.ControlRenderingCompatibility = ControlRenderingCompatibility;
        pc.RenderASPNetHiddenFieldsAtTop = RenderASPNetHiddenFieldsAtTop;
        pc.UIMasterPageFile = UIMasterPageFile;
        pc.UIStyleSheetTheme = UIStyleSheetTheme;
        pc.UITheme = UITheme;
        pc.ViewStateEnableAuthenticated = ViewStateEnableAuthenticated;
        pc.ViewStateEnable = ViewStateEnable;
        pc.BaseTypeForPages = BaseTypeForPages;
        pc.BaseTypeForUserControls = BaseTypeForUserControls;
        pc.CompilationMode = CompilationMode;
        pc.EnableSessionState = EnableSessionState;
        pc.ValidateRequest = ValidateRequest;
        pc.ViewStateMaxPageStateFieldLength = iMaxPageStateFieldLength;

        // Clearing before adding makes the saved list match the text box line for line, so deleted
        // lines are dropped.
        pc.Namespaces.Clear();
        foreach (string ns in Namespaces)
        {
            pc.Namespaces.Add(ns);
        }

        // Save runs only after every property has been assigned, and the confirmation alert comes
        // after it.
        pc.Save();

        Alert("Pages and Controls configuration changes saved", "Application Message");
    }
}
