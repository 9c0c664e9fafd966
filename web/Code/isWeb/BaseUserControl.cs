/*
 * Base class for user controls: on initialization each control registers itself with
 * isUtil.RegisterExpiredLicenseUpdate and turns off theming.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;
using System.Web.SessionState;
using System.Security.Principal;
using System.Net.Sockets;
using System.DirectoryServices.AccountManagement;
using System.Security;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Microsoft.Web.Administration;

using isTools;

namespace isWeb
{
	public class BaseUserControl : System.Web.UI.UserControl
	{
		protected override void OnInit(EventArgs e)
		{
            isUtil.RegisterExpiredLicenseUpdate(this);

			base.EnableTheming = false;

			// The base call raises the Init event, so it comes last and handlers already see
			// theming disabled.
			base.OnInit(e);
		}

	}
}
