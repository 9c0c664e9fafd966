public partial class web_parts_AppPools_Actions
{
    protected web_parts_AppPools_EditBasic modalEditPool;
    protected web_parts_AppPools_Recycling modalRecyclingPool;
    protected web_parts_AppPools_AdvancedSettings modalAdvancedSettings;
    protected System.Web.UI.WebControls.LinkButton linkBtnAppPoolDefaults;
    protected System.Web.UI.WebControls.LinkButton btnStopPool;
    protected System.Web.UI.WebControls.LinkButton linkBtnAdvancedSettings;
    protected System.Web.UI.WebControls.LinkButton linkBtnRename;
    protected System.Web.UI.WebControls.LinkButton linkBtnViewApps;
    protected System.Web.UI.WebControls.PlaceHolder phSelectionOnly;
}
