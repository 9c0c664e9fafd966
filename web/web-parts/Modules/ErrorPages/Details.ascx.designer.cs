public partial class web_parts_Modules_ErrorPages_Details {
    
    /// <summary>
    /// litDetails control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litDetails;
}
