public partial class web_parts_SiteViewVirtualDirs_Actions {

    protected global::System.Web.UI.WebControls.LinkButton linkBtnVirDirDefaults;

    protected global::System.Web.UI.WebControls.PlaceHolder phSelection;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnEditPermissions;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnBasicSettings;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnAdvancedSettings;

    protected global::web_parts_SiteViewVirtualDirs_AddVirtualDirectory AddVirtualDirectory;

    protected global::web_parts_SiteViewVirtualDirs_VirtualDirectoryDefaults VirtualDirectoryDefaults;

    protected global::web_parts_SiteViewVirtualDirs_BasicSettings BasicSettings;

    protected global::web_parts_SiteViewVirtualDirs_AdvancedSettings AdvancedSettings;

    protected global::web_parts_DirectoryBrowser DirectoryBrowser;

    protected global::web_parts_SitesOverview_ConnectAs ConnectAs;

    protected global::web_parts_DirectoryPermissions DirectoryPermissions;
}
