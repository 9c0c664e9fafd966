public partial class web_parts_AppPools_Add
{
    protected System.Web.UI.WebControls.TextBox tbPoolName;
    protected System.Web.UI.WebControls.DropDownList ddlNetClrVersion;
    protected System.Web.UI.WebControls.DropDownList ddlPipelineMode;
    protected System.Web.UI.WebControls.CheckBox cbStartImmediately;
    protected System.Web.UI.WebControls.Literal litErrors;
    protected System.Web.UI.WebControls.PlaceHolder phErrors;
    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.UpdatePanel updPnlAddAppPool;
}
