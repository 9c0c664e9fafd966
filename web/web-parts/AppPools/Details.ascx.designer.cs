using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_AppPools_Details
{
    /// <summary>
    /// litPools control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litPools;
}
