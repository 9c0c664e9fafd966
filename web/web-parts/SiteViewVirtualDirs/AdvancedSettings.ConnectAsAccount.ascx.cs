using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using isWeb;
using isTools;
using isConfiguration;

using Microsoft.Web.Administration;

public partial class web_parts_SiteViewVirtualDirs_AdvancedSettings : BaseUserControl
{
	protected void Page_Load( object sender, EventArgs e )
	{
	}

	protected void btnOK_Click( object sender, EventArgs e )
	{
		string sResult = "-1";

		// The hidden password field carries an account id or a status code, not a password; only
		// values other than -2, -1, 0 and empty (cleared by a previous OK) are parsed, and
		// Int32.Parse throws on any other non-numeric text.
		switch (hfVirDirAdvancedConnectAsPassword.Value)
		{
			case "-2":
				tbVirDirAdvancedCredentials.Text = "";
				break;
			case "":
			case "-1":
			case "0": //set but no value selected.
				tbVirDirAdvancedCredentials.Text = "";
				break;
			default:
				ConnectAs.ConnectAsAcct acct = new ConnectAs.ConnectAsAcct( Int32.Parse( hfVirDirAdvancedConnectAsPassword.Value ), Application[ "objConfig" ] as Config );
				tbVirDirAdvancedCredentials.Text = acct.sAccount;
				break;
		}

		// An empty box here means no stored account was resolved, so the typed username is used
		// instead.
		if ( tbVirDirAdvancedCredentials.Text == "" )
		{
			tbVirDirAdvancedCredentials.Text = hfVirDirAdvancedConnectAsUsername.Value;
			if (!string.IsNullOrEmpty(hfVirDirAdvancedConnectAsUsername.Value))
				sResult = "0"; //user has typed credentials.
		}
		else
		{
			foreach (ListItem li in ddlLogonType.Items)
			{
				li.Selected = li.Value == ddlLogonType.SelectedValue;
			}
		}

		// Only typed credentials keep the hidden fields; every other outcome clears them so a
		// stale id is not reused.
		if ( sResult != "0" )
		{
			hfVirDirAdvancedConnectAsUsername.Value = "";
			hfVirDirAdvancedConnectAsPassword.Value = "";
		}
		else
		{
			// Resetting to "0" marks the choice as set without a stored account, matching the "0"
			// case above.
			hfVirDirAdvancedConnectAsPassword.Value = "0";

			ScriptManager.RegisterStartupScript( updPnlVirDirAdvanced, updPnlVirDirAdvanced.GetType(),
				System.Guid.NewGuid().ToString(),
				"<script type=\"text/javascript\">SetVirDirAdvancedConnectAs( '" + hfVirDirAdvancedConnectAsUsername.ClientID + "', '"
					+ hfVirDirAdvancedConnectAsPassword.ClientID + "', '"
					+ tbVirDirAdvancedCredentials.ClientID + "', '" + sResult + "' );</script>", false );
		}

		// Registered under a new GUID key so it is not merged with the script above.
		ScriptManager.RegisterStartupScript( updPnlVirDirAdvanced, updPnlVirDirAdvanced.GetType(),
			System.Guid.NewGuid().ToString(), "<script type=\"text/javascript\">$('#modal-virtualdirectory-advanced').modal('hide');</script>", false );
	}
}
