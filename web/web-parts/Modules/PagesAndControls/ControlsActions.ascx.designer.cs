public partial class web_parts_Modules_PagesAndControls_ControlsActions {
    
    protected global::System.Web.UI.WebControls.PlaceHolder phSelectionOnly;
    
    protected global::System.Web.UI.WebControls.LinkButton linkBtnEdit;
    
    protected global::web_parts_Modules_PagesAndControls_AddControl AddControl;
}
