public partial class web_parts_SiteViewVirtualDirs_Details {

    protected global::System.Web.UI.WebControls.Literal litDirs;
}
