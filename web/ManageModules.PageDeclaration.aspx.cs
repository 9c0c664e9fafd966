using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;

public partial class ManageModules : System.Web.UI.Page
{
    
}
