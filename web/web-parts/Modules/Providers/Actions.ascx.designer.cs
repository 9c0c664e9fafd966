public partial class web_parts_Modules_Providers_Actions {
    
    protected global::System.Web.UI.WebControls.LinkButton linkBtnAdd;
    
    protected global::System.Web.UI.WebControls.PlaceHolder phSelected;
    
    protected global::System.Web.UI.WebControls.LinkButton linkBtnEdit;
    
    protected global::web_parts_Modules_Providers_AddProvider AddProvider1;
}
