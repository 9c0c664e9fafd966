public partial class web_parts_SitesOverview_SiteBindings {

    protected global::System.Web.UI.UpdatePanel updPnlSiteBindings;

    protected global::System.Web.UI.WebControls.Literal litBindings;

    protected global::System.Web.UI.WebControls.Button btnAddBinding;

    protected global::System.Web.UI.WebControls.Button btnEditBinding;

    protected global::System.Web.UI.WebControls.Button btnRemoveBinding;

    protected global::web_parts_SitesOverview_AddOrEditBinding AddOrEditBinding;
}
