/// <summary>
/// web_parts_Modules_ApplicationSettings_Details control.
/// </summary>
/// <remarks>
/// Auto-generated field.
/// To modify move field declaration from designer file to code-behind file.
/// </remarks>
public partial class web_parts_Modules_ApplicationSettings_Details {
    
    /// <summary>
    /// litDetails control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litDetails;
}
