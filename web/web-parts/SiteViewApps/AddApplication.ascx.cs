/*
 * Adds a new application under the IIS site named by the siteID query string. On first load it
 * fills the read-only pool box with the server's default application pool name, then shows the
 * site name and the path of its first application. On every load it re-registers the tooltip
 * script and refreshes the authentication label from the hidden username field. The connect-as
 * username and the SimpleAES-encrypted password travel in hidden fields, and both handlers decrypt
 * the password before using it. The test button lists the path while impersonating that account;
 * OK checks the alias and path, calls IIS.AddApplication, clears the form and forces a full
 * postback.
 */
using Microsoft.Web.Administration;
using System;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class web_parts_SiteViewApps_AddApplication : WebPartUserControl {
	protected HiddenField hfAddApplicationConnectAsUsername;
	protected HiddenField hfAddApplicationConnectAsPassword;
	protected Literal litSiteName;
	protected Literal litPath;
	protected TextBox tbAlias;
	protected TextBox tbAddApplicationApplicationPool;
	protected TextBox tbAddApplicationPhysicalPath;
	protected HtmlGenericControl spanAuthenticationType;
	protected LinkButton linkBtnTestSettings;
	protected CheckBox cbEnabledPreload;
	protected Button btnOK;
	protected UpdatePanel updPnlAddApplication;

	#region properties
	protected DefaultProfile Profile {
		get { return (DefaultProfile)Context.Profile; }
	}
	protected ASP.global_asax ApplicationInstance {
		get { return (ASP.global_asax)Context.ApplicationInstance; }
	}
	#endregion
	#region methods
	void SetAuthType(String username) {
		// A null, empty or whitespace-only name counts as pass-through; a real name is
		// HTML-encoded because it comes back from a posted hidden field.
		if (username != null && username.Trim() != "") {
			spanAuthenticationType.InnerHtml = "Connect as '" + Server.HtmlEncode(username) + "'";
		} else {
			spanAuthenticationType.InnerHtml = "Pass-through authentication";
		}
	}
	void GetSiteInfo(long siteID) {
		Site siteInfo = IIS.GetSiteInfo(siteID);
		litSiteName.Text = Server.HtmlEncode(siteInfo.Name);
		// The first entry in the site's application collection supplies the path shown as the
		// parent location.
		litPath.Text = Server.HtmlEncode(siteInfo.Applications[0].Path);
	}
	#endregion
	#region events
	protected void Page_Load(object sender, EventArgs e) {
		// The box is read-only only in the browser; its text is still posted back, and btnOK_Click
		// reads it.
		tbAddApplicationApplicationPool.Attributes.Add("readonly","readonly");
		if (!IsPostBack) {
			using (ServerManager serverManager = new ServerManager()) {
				String defaultApplicationPoolName = serverManager.ApplicationDefaults.ApplicationPoolName;
				tbAddApplicationApplicationPool.Text = defaultApplicationPoolName;
			}
			long siteID = -1;
			// A missing, non-numeric or negative siteID leaves the site name and path literals
			// empty.
			if (long.TryParse(Request.QueryString["siteID"], out siteID)) {
				if (siteID > -1) {
					GetSiteInfo(siteID);
				}
			}
		}
		// This is registered on partial postbacks as well, so the tooltips are bound again to text
		// boxes that the update panel has rendered again.
		ScriptManager.RegisterStartupScript(
			Page,
			GetType(),
			"setTooltips",
			"$(\"input[type='text'][title]\").tooltip({ trigger: \"focus\" });",
			true);
		// This runs on every request, so the label always matches the username that was last
		// posted back.
		SetAuthType(hfAddApplicationConnectAsUsername.Value);
	}

	protected void linkBtnTestSettings_Click(object sender, EventArgs e) {
		string physicalPath = this.tbAddApplicationPhysicalPath.Text.Trim();
		
		// Only an exactly empty string stops here; a whitespace-only name goes on to
		// impersonation.
		if (hfAddApplicationConnectAsUsername.Value == "") {
			Alert("<span class='glyphicon glyphicon-question-sign color-yellow'></span> Cannot verify pass-through authentication, only custom user accounts are supported.", "Test Settings Message");
			return;
		}

		string authenticationUsernameAndDomain = hfAddApplicationConnectAsUsername.Value;
		string authenticationPasswordEncrypted = hfAddApplicationConnectAsPassword.Value;
		string authenticationPasswordDecrypted = null;
		// With an empty password field, the decrypted password stays null and is passed to
		// Impersonator as it is.
		if (authenticationPasswordEncrypted.Length > 0) {
			authenticationPasswordDecrypted = new SimpleAES().Decrypt(authenticationPasswordEncrypted);
		}
		bool success = false;
		String message = "";

		// Variables are expanded before the check, so a path such as %SystemDrive%\inetpub\app is
		// tested as the real drive path.
		physicalPath = Environment.ExpandEnvironmentVariables(physicalPath);

		if (System.IO.Directory.Exists(physicalPath) == false) {
			Alert("<span class='glyphicon glyphicon-remove-circle color-red'></span> The path does not exist.", "Test Settings Message");
			return;
		}

		try {
			// Listing the files is the test: any exception from the impersonation or the listing
			// becomes the failure message.
			using (Impersonator impersonator = new Impersonator(authenticationUsernameAndDomain, "", authenticationPasswordDecrypted)) {
				System.IO.Directory.GetFiles(physicalPath);
				success = true;
			}
		} catch (Exception ex) {
			// The text is encoded before newlines become <br/>, so the exception text shows on
			// separate lines without adding markup of its own.
			message = Server.HtmlEncode(ex.Message).Replace("\n","<br/>").Replace("\r","");
		}

		if (success == false) {
			Alert("<span class='glyphicon glyphicon-remove-circle color-red'></span> " + message, "Test Settings Failed");
		} else {
			Alert("<span class='glyphicon glyphicon-ok-circle color-green'></span> The specified user credentials are authorized to access the specified physical path.", "Test Settings Message");
		}
	}
	/// <summary>
	/// This uses the same expansion as the test handler, so OK accepts exactly the paths that the
	/// test would find.
	/// </summary>
	bool pathExists(String path) {
		path = Environment.ExpandEnvironmentVariables(path);
		return System.IO.Directory.Exists(path);
	}

	protected void btnOK_Click(object sender, EventArgs e) {
		// Unlike the TryParse in Page_Load, long.Parse throws if siteID is missing or not numeric.
		long siteID = long.Parse(Request.QueryString["siteID"]);
		string alias = tbAlias.Text.Trim();
		string appPool = tbAddApplicationApplicationPool.Text.Trim();
		string physicalPath = tbAddApplicationPhysicalPath.Text.Trim();
		string username = hfAddApplicationConnectAsUsername.Value.Trim();
		string password = hfAddApplicationConnectAsPassword.Value;
		if (password.Length > 0) {
			password = new SimpleAES().Decrypt(password);
		}
		bool enablePreload = cbEnabledPreload.Checked;

		if (alias.Length == 0) {
			Alert("Application Alias is missing", "Application Message");
			return;
		}
		// The existence check expands variables, but the trimmed, unexpanded text is what gets
		// stored.
		if (physicalPath.Length == 0 || pathExists(physicalPath) == false) {
			Alert("Invalid application physical path", "Application Message");
			return;
		}

		ActionWithErrorHandling(delegate {
			IIS.AddApplication(siteID, alias, appPool, physicalPath, username, password, enablePreload);
			// The "apps" page view-state entry is cleared only after IIS.AddApplication returns
			// inside the handled action.
			CurrentPage.PageViewState["apps"] = null;
			this.tbAlias.Text = "";
			this.tbAddApplicationPhysicalPath.Text = "";
			hfAddApplicationConnectAsUsername.Value = "";
			hfAddApplicationConnectAsPassword.Value = "";
			// The username has just been cleared, so this resets the label to pass-through.
			SetAuthType(hfAddApplicationConnectAsUsername.Value);
			FullPostBack();
		}, "");
	}
	#endregion
}
