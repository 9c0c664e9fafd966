public partial class web_parts_SiteViewVirtualDirs_VirtualDirectoryDefaults {

    protected global::System.Web.UI.UpdatePanel updPnlVirDirDefaults;

    protected global::System.Web.UI.WebControls.HiddenField hfVirDirDefaultsConnectAsUsername;

    protected global::System.Web.UI.WebControls.HiddenField hfVirDirDefaultsConnectAsPassword;

    protected global::System.Web.UI.WebControls.TextBox tbVirDirDefaultsCredentials;

    protected global::System.Web.UI.WebControls.DropDownList ddlLogonType;

    protected global::System.Web.UI.WebControls.Button btnOK;
}
