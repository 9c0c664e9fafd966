using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class _AppPools : System.Web.UI.Page
{
    
}
