public partial class web_parts_Apps_ChangeAppPool
{
    protected global::System.Web.UI.UpdatePanel updPnlChangeAppPool;
    protected global::System.Web.UI.WebControls.DropDownList ddlPools;
    protected global::System.Web.UI.WebControls.Button btnOK;
}
