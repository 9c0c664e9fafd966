public partial class web_parts_Apps_Details
{
    protected global::System.Web.UI.WebControls.Literal litApps;
}
