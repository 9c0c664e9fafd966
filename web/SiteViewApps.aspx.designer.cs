public partial class SiteViewApps {

    protected global::System.Web.UI.WebControls.Literal litSite;

    protected global::System.Web.UI.WebControls.PlaceHolder phFilter;

    protected global::web_parts_SiteViewApps_Details Details;

    protected global::web_parts_SiteViewApps_Actions Actions;
}
