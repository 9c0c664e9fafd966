public partial class web_parts_SitesOverview_Actions {

    protected global::System.Web.UI.WebControls.PlaceHolder phSelection;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnRename;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnBasicSettings;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnAdvancedSettings;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnLimits;

    protected global::System.Web.UI.WebControls.HyperLink hlApplications;

    protected global::System.Web.UI.WebControls.HyperLink hlVirtualDirectories;

    protected global::web_parts_SitesOverview_AddWebsite AddWebsite;

    protected global::web_parts_SitesOverview_SiteBindings SiteBindings;

    protected global::web_parts_SitesOverview_BasicSettings BasicSettings;

    protected global::web_parts_SitesOverview_AdvancedSettings AdvancedSettings;

    protected global::web_parts_SitesOverview_Limits Limits;

    protected global::web_parts_SitesOverview_SiteDefaults SiteDefaults;

    protected global::web_parts_SitesOverview_ChooseAppPool ChooseAppPool;

    protected global::web_parts_SitesOverview_ConnectAs ConnectAs;

    protected global::web_parts_SitesOverview_SelectCertificate SelectCertificate;

    protected global::web_parts_SitesOverview_ViewCertificate ViewCertificate;
}
