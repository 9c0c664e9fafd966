using System.Aeon.Web.UI;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Microsoft.Web.Administration;
using Configuration = System.Configuration.Configuration;
using WebConfigurationManager = System.Web.Configuration.WebConfigurationManager;

public partial class web_parts_ModulesOverview_ServerBackupList : WebPartUserControl
{
}
