public partial class web_parts_AppPools_Actions
{
    protected ASP.web_parts_apppools_editbasic_ascx modalEditPool;
    protected ASP.web_parts_apppools_recycling_ascx modalRecyclingPool;
    protected ASP.web_parts_apppools_advancedsettings_ascx modalAdvancedSettings;
    protected System.Web.UI.WebControls.LinkButton linkBtnAppPoolDefaults;
    protected System.Web.UI.WebControls.LinkButton btnStopPool;
    protected System.Web.UI.WebControls.LinkButton linkBtnAdvancedSettings;
    protected System.Web.UI.WebControls.LinkButton linkBtnRename;
    protected System.Web.UI.WebControls.LinkButton linkBtnViewApps;
    protected System.Web.UI.WebControls.PlaceHolder phSelectionOnly;
}
