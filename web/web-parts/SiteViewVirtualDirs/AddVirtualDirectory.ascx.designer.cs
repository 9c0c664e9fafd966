public partial class web_parts_SiteViewVirtualDirs_AddVirtualDirectory {

    protected global::System.Web.UI.UpdatePanel updPnlAddVirDir;

    protected global::System.Web.UI.WebControls.HiddenField hfPath;

    protected global::System.Web.UI.WebControls.HiddenField hfAddVirDirConnectAsUsername;

    protected global::System.Web.UI.WebControls.HiddenField hfAddVirDirConnectAsPassword;

    protected global::System.Web.UI.WebControls.Literal litSiteName;

    protected global::System.Web.UI.WebControls.Literal litPath;

    protected global::System.Web.UI.WebControls.TextBox tbAlias;

    protected global::System.Web.UI.WebControls.TextBox tbAddVirDirPhysicalPath;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanAuthenticationType;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnTestSettings;

    protected global::System.Web.UI.WebControls.Button btnOK;
}
