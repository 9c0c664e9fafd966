public partial class web_parts_Modules_ErrorPages_Actions {
    
    /// <summary>
    /// linkBtnAdd control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton linkBtnAdd;
    
    /// <summary>
    /// phSelected control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.PlaceHolder phSelected;
    
    /// <summary>
    /// linkBtnEdit control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton linkBtnEdit;
    
    /// <summary>
    /// linkBtnEditFeature control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton linkBtnEditFeature;
    
    /// <summary>
    /// AddCustomError control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::web_parts_Modules_ErrorPages_AddCustomError AddCustomError;
    
    /// <summary>
    /// FeatureSettings control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::web_parts_Modules_ErrorPages_FeatureSettings FeatureSettings;
    
    /// <summary>
    /// FileBrowser control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::web_parts_FileBrowser FileBrowser;
}
