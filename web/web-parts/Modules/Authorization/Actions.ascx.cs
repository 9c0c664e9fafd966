/*
 * Handles the toolbar actions for access rules. A posted "remove" event deletes the selected rule,
 * the add buttons open the rule dialog in allow or deny mode, and edit loads the selected rule
 * into that dialog. The selected index and the cached rule list live in page view state, which
 * this control shares with the details table.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class web_parts_Modules_Authorization_Actions : WebPartUserControl
{
	protected void Page_Load(object sender, EventArgs e)
	{
		// It acts only on postbacks aimed at "authorizationrule-action" while a rule is selected,
		// since without a selection there is no index to delete.
		if ( Request.Form.Count > 0 && Request.Form["__EVENTTARGET"] == "authorizationrule-action"
			 && CurrentPage.PageViewState[ "AuthorizationSettings.Selected" ] != null )
		{
			string itemEvent = Request.Form["__EVENTARGUMENT"];

			switch ( itemEvent )
			{
				case "remove":
					// The row click stores the selection as a trimmed string, so it is converted
					// back to an integer index here.
					int ruleIndex = Convert.ToInt32( CurrentPage.PageViewState[ "AuthorizationSettings.Selected" ] );
					ActionWithErrorHandling( () =>
					{
						new Authorization().DeleteAccessRule( ruleIndex );
						// Setting Rebuild and clearing the cached list and selection make the
						// details table reload rules on its next read, so the removed rule
						// disappears and no stale index stays selected.
						CurrentPage.PageViewState[ "Rebuild" ]                      = true;
						CurrentPage.PageViewState[ "AuthorizationSettings" ]         = null;
						CurrentPage.PageViewState[ "AuthorizationSettings.Selected" ] = null;
					} );
					break;
			}
		}
	}


	protected void Page_PreRender( object sender, EventArgs e )
	{
		// The edit and remove controls show only while a rule is selected.
		phSelected.Visible = CurrentPage.PageViewState[ "AuthorizationSettings.Selected" ] != null;
	}


	protected void linkBtnAddAllowRule_Click(object sender, EventArgs e)
	{
		// ModeAllow picks an allow or deny rule and AddRule marks the dialog as adding; both are
		// set before SetControlValues fills the dialog.
		AddRule.ModeAllow = true;
		AddRule.AddRule   = true;
		AddRule.SetControlValues();
		OpenModal( "ModalAuthAddRule", "modal-auth-addrule" );
	}


	protected void linkBtnAddDenyRule_Click(object sender, EventArgs e)
	{
		AddRule.ModeAllow = false;
		AddRule.AddRule   = true;
		AddRule.SetControlValues();
		OpenModal( "ModalAuthAddRule", "modal-auth-addrule" );
	}


	protected void linkBtnEdit_Click(object sender, EventArgs e)
	{
		int ruleIndex = Convert.ToInt32( CurrentPage.PageViewState[ "AuthorizationSettings.Selected" ] );
		AddRule.SetControlValues( ruleIndex );
		OpenModal( "ModalAuthEditRule", "modal-auth-addrule" );
	}
}
