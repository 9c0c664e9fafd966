public partial class web_parts_SitesOverview_SiteDefaults {

    protected global::System.Web.UI.WebControls.HiddenField hfSiteDefaultsConnectAsUsername;

    protected global::System.Web.UI.WebControls.HiddenField hfSiteDefaultsConnectAsPassword;

    protected global::System.Web.UI.WebControls.TextBox tbSiteDefaultsAppPool;

    protected global::System.Web.UI.WebControls.TextBox tbSiteDefaultsCredentials;

    protected global::System.Web.UI.WebControls.DropDownList ddlLogonType;

    protected global::System.Web.UI.WebControls.TextBox tbProtocols;

    protected global::System.Web.UI.WebControls.TextBox tbSiteDefaultsDirectory;

    protected global::System.Web.UI.WebControls.DropDownList ddlEnabled;

    protected global::System.Web.UI.WebControls.TextBox tbTraceFilesNum;

    protected global::System.Web.UI.WebControls.TextBox tbConnectionTimeout;

    protected global::System.Web.UI.WebControls.TextBox tbMaxBandwidth;

    protected global::System.Web.UI.WebControls.TextBox tbMaxConnections;

    protected global::System.Web.UI.WebControls.TextBox tbMaxUrlSegments;

    protected global::System.Web.UI.WebControls.Button btnOK;

    protected global::System.Web.UI.UpdatePanel updPnlSiteDefaults;
}
