/*
 * Checks a typed username and password against the local machine's accounts and, on success,
 * passes both to CreateCookie. Page load only puts the cursor in the username box. A missing
 * username, rejected credentials and a thrown exception each end with a different message or
 * notice.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.DirectoryServices.AccountManagement;

public partial class Login : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
		ClientScript.RegisterStartupScript(this.GetType(), "setFocus",
			"document.getElementById('" + tbUsername.ClientID + "').focus(); ", true);
	}

	protected void Login_Click(object sender, EventArgs e)
	{
		try
		{
			string username = tbUsername.Text.Trim();
			// Both fields are trimmed, so leading or trailing spaces in a password are dropped
			// before validation.
			string password = tbPassword.Text.Trim();

			if (username.Length == 0)
			{
				Alert("Enter Username", "Application Message");
				return;
			}

			using (var context = new PrincipalContext(ContextType.Machine, Environment.MachineName))
			{
				if (context.ValidateCredentials(username, password) == true)
				{
					CreateCookie(username, password);
					return;
				}
				Alert("Authentication Error: Bad username or password", "Error Message");
			}
		}
		catch (Exception)
		{
			// Any exception, including one raised while creating or querying the PrincipalContext,
			// shows all three notices at once and refreshes the update panel so they appear.
			litException.Visible = phNoSsl.Visible = phBadIdentity.Visible = true;
			updPnl.Update();
		}
	}
}
