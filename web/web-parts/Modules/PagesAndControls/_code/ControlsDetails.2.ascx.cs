using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


public partial class web_parts_Modules_PagesAndControls_ControlsDetails : WebPartUserControl
{
}
