/*
 * Shows and edits one IIS site's basic settings: its name, application pool, physical path and
 * connect-as account. Setting SiteID stores the ID in view state and fills the controls from the
 * site's first application and that application's first virtual directory. The connect-as username
 * and password are kept between requests in hidden fields. The password is held there encrypted
 * with SimpleAES and is decrypted before use. Test Settings impersonates that account and lists
 * the path's files to check access. OK sends the values to IIS.EditSiteBasicSettings.
 */
using Microsoft.Web.Administration;
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class web_parts_SitesOverview_BasicSettings : WebPartUserControl
{
	protected HiddenField hfBasicSettingsAppPool;
	protected HiddenField hfBasicSettingsConnectAsUsername;
	protected HiddenField hfBasicSettingsConnectAsPassword;
	protected TextBox tbSiteName;
	protected TextBox tbBasicSettingsApplicationPool;
	protected TextBox tbBasicSettingsPhysicalPath;
	protected HtmlGenericControl spanAuthenticationType;
	protected LinkButton linkBtnTestSettings;
	protected Button btnOK;
	protected UpdatePanel updPnlBasicSettings;

	protected DefaultProfile Profile
	{
		get { return (DefaultProfile)this.Context.Profile; }
	}

	protected ASP.global_asax ApplicationInstance
	{
		get { return (ASP.global_asax)this.Context.ApplicationInstance; }
	}

	/// <summary>
	/// The getter casts the view state entry to long, so SiteID must be set before the getter or
	/// btnOK_Click runs.
	/// </summary>
	public long SiteID
	{
		get { return (long)ViewState["SiteID"]; }
		set
		{
			ViewState["SiteID"] = value;
			// Each assignment reloads every control from IIS, replacing whatever the user typed.
			FillControls(value);
		}
	}

	/// <summary>
	/// A null, empty or whitespace-only name shows pass-through. Any other name is HTML-encoded
	/// because it goes into InnerHtml.
	/// </summary>
	private void SetAuthType(string username)
	{
		if (username != null && username.Trim() != "")
		{
			spanAuthenticationType.InnerHtml = "Connect as '" + Server.HtmlEncode(username) + "'";
		}
		else
		{
			spanAuthenticationType.InnerHtml = "Pass-through authentication";
		}
	}

	private void FillControls(long siteID)
	{
		Site si = IIS.GetSiteInfo(siteID);
		tbSiteName.Text = si.Name;
		tbBasicSettingsApplicationPool.Text = si.Applications[0].ApplicationPoolName;

		tbBasicSettingsPhysicalPath.Text = si.Applications[0].VirtualDirectories[0].PhysicalPath;

		string username = si.Applications[0].VirtualDirectories[0].UserName;
		if (username != null && username.Trim() != "")
		{
			string password = si.Applications[0].VirtualDirectories[0].Password;

			hfBasicSettingsConnectAsUsername.Value = username;
			// An empty password leaves the password hidden field unchanged. A non-empty one
			// reaches the browser only in encrypted form.
			if (password.Length > 0)
			{
				hfBasicSettingsConnectAsPassword.Value = new SimpleAES().Encrypt(password);
			}
		}
		else
		{
			hfBasicSettingsConnectAsUsername.Value = "";
			hfBasicSettingsConnectAsPassword.Value = "";
		}

		SetAuthType(username);
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		tbBasicSettingsApplicationPool.Attributes.Add("readonly", "readonly");
		// Rebuilds the label on every load, so it follows whatever value the hidden field holds
		// now.
		SetAuthType(hfBasicSettingsConnectAsUsername.Value);
	}

	protected void linkBtnTestSettings_Click(object sender, EventArgs e)
	{
		string path = tbBasicSettingsPhysicalPath.Text.Trim();

		if (hfBasicSettingsConnectAsUsername.Value == "")
		{
			Alert("<span class='glyphicon glyphicon-question-sign color-yellow'></span> Cannot verify pass-through authentication, only custom user accounts are supported.", "Test Settings Message");
			return;
		}
		string username = hfBasicSettingsConnectAsUsername.Value;
		string password = hfBasicSettingsConnectAsPassword.Value;
		string decryptedPassword = null;
		if (password.Length > 0)
		{
			decryptedPassword = new SimpleAES().Decrypt(password);
		}

		bool authorized = false;
		string message = "";

		// Variables such as %SystemDrive% are expanded before the path is checked for existence.
		path = Environment.ExpandEnvironmentVariables(path);
		if (!System.IO.Directory.Exists(path))
		{
			Alert("<span class='glyphicon glyphicon-remove-circle color-red'></span> The path does not exist.", "Test Settings Message");
			return;
		}

		try
		{
			// Listing the directory's files as the impersonated user is the access test. Any
			// exception, such as a failed logon or denied access, becomes the alert message, with
			// its line breaks turned into <br/>.
			using (new Impersonator(username, "", decryptedPassword))
			{
				System.IO.Directory.GetFiles(path);
				authorized = true;
			}
		}
		catch (Exception exc)
		{
			message = Server.HtmlEncode(exc.Message).Replace("\n", "<br/>").Replace("\r", "");
		}

		if (!authorized)
		{
			Alert("<span class='glyphicon glyphicon-remove-circle color-red'></span> " + message, "Test Settings Failed");
			return;
		}
		else
		{
			Alert("<span class='glyphicon glyphicon-ok-circle color-green'></span> The specified user credentials are authorized to access the specified physical path.", "Test Settings Message");
		}
	}

	protected void btnOK_Click(object sender, EventArgs e)
	{
		long siteID = SiteID;
		string poolName = tbBasicSettingsApplicationPool.Text.Trim();
		string physicalPath = tbBasicSettingsPhysicalPath.Text.Trim();
		string username = hfBasicSettingsConnectAsUsername.Value.Trim();
		// The username is trimmed but the password is not. An empty password is passed on as an
		// empty string.
		string password = hfBasicSettingsConnectAsPassword.Value;
		if (password.Length > 0)
		{
			password = new SimpleAES().Decrypt(password);
		}

		ActionWithErrorHandling(() =>
		{
			IIS.EditSiteBasicSettings(siteID, poolName, physicalPath, username, password);
			// FullPostBack is reached only if EditSiteBasicSettings returns without throwing.
			FullPostBack();
		}, "");
	}
}
