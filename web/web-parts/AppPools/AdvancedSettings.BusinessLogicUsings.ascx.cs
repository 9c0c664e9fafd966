using System.Web.UI;
using System.Data.SqlClient;
using Microsoft.Web.Administration;
using System.Web.UI.WebControls;
using App.MVC.BusinessLogic.Managers;
using App.MVC.BusinessLogic.Helpers;
using App.MVC.BusinessLogic.Services;

public partial class web_parts_AppPools_AdvancedSettings : System.Web.UI.UserControl
{
}
