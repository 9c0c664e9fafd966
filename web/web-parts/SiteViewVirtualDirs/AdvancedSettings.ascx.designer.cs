public partial class web_parts_SiteViewVirtualDirs_AdvancedSettings {

    protected global::System.Web.UI.UpdatePanel updPnlVirDirAdvanced;

    protected global::System.Web.UI.WebControls.HiddenField hfSiteID;

    protected global::System.Web.UI.WebControls.HiddenField hfAppPath;

    protected global::System.Web.UI.WebControls.HiddenField hfVirtualPath;

    protected global::System.Web.UI.WebControls.HiddenField hfVirDirAdvancedConnectAsUsername;

    protected global::System.Web.UI.WebControls.HiddenField hfVirDirAdvancedConnectAsPassword;

    protected global::System.Web.UI.WebControls.TextBox tbVirDirAdvancedPhysicalPath;

    protected global::System.Web.UI.WebControls.TextBox tbVirDirAdvancedCredentials;

    protected global::System.Web.UI.WebControls.DropDownList ddlLogonType;

    protected global::System.Web.UI.WebControls.TextBox tbVirtualPath;

    protected global::System.Web.UI.WebControls.Button btnOK;
}
