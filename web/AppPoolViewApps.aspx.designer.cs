public partial class AppPoolViewApps
{
    protected global::System.Web.UI.WebControls.Literal litFilterHelp;
    protected global::System.Web.UI.WebControls.PlaceHolder phFilter;
    protected global::web_parts_Apps_Actions AppActions;
}
