public partial class web_parts_Apps_Actions
{
    protected global::web_parts_Apps_ChangeAppPool modalChangeAppPool;
    protected global::System.Web.UI.WebControls.PlaceHolder phSelection;
}
