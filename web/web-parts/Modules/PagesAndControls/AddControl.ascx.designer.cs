public partial class web_parts_Modules_PagesAndControls_AddControl {
    
    protected global::System.Web.UI.UpdatePanel updPnl;
    
    protected global::System.Web.UI.WebControls.Literal litTitle;
    
    protected global::System.Web.UI.WebControls.TextBox tbTagPrefix;
    
    protected global::System.Web.UI.WebControls.PlaceHolder phCustomControl;
    
    protected global::System.Web.UI.WebControls.TextBox tbNamespace;
    
    protected global::System.Web.UI.WebControls.TextBox tbAssembly;
    
    protected global::System.Web.UI.WebControls.PlaceHolder phUserControl;
    
    protected global::System.Web.UI.WebControls.TextBox tbTagName;
    
    protected global::System.Web.UI.WebControls.TextBox tbSrc;
    
    protected global::System.Web.UI.WebControls.Button btnOK;
}
