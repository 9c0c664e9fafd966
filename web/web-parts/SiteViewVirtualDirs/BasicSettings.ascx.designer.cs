public partial class web_parts_SiteViewVirtualDirs_BasicSettings {

    protected global::System.Web.UI.UpdatePanel updPnlVirDirBasicSettings;

    protected global::System.Web.UI.WebControls.HiddenField hfSiteID;

    protected global::System.Web.UI.WebControls.HiddenField hfAppPath;

    protected global::System.Web.UI.WebControls.HiddenField hfVirtualPath;

    protected global::System.Web.UI.WebControls.HiddenField hfVirDirBasicSettingsConnectAsUsername;

    protected global::System.Web.UI.WebControls.HiddenField hfVirDirBasicSettingsConnectAsPassword;

    protected global::System.Web.UI.WebControls.Literal litSiteName;

    protected global::System.Web.UI.WebControls.Literal litPath;

    protected global::System.Web.UI.WebControls.TextBox tbAlias;

    protected global::System.Web.UI.WebControls.TextBox tbVirDirBasicSettingsPhysicalPath;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanAuthenticationType;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnTestSettings;

    protected global::System.Web.UI.WebControls.Button btnOK;
}
