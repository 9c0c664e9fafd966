public partial class web_parts_SiteViewApps_Actions {

    protected global::System.Web.UI.WebControls.PlaceHolder phSelection;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnEditPermissions;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnBasicSettings;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnAdvancedSettings;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnVirtDirs;

    protected global::web_parts_SiteViewApps_AddApplication AddApplication;

    protected global::web_parts_SiteViewApps_ApplicationDefaults ApplicationDefaults;

    protected global::web_parts_SiteViewApps_BasicSettings BasicSettings;

    protected global::web_parts_SiteViewApps_AdvancedSettings AdvancedSettings;

    protected global::web_parts_DirectoryBrowser DirectoryBrowser;

    protected global::web_parts_SitesOverview_ConnectAs ConnectAs;

    protected global::web_parts_SitesOverview_ChooseAppPool ChooseAppPool;

    protected global::web_parts_DirectoryPermissions DirectoryPermissions;
}
