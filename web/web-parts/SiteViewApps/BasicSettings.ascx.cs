/*
 * Edits an existing application's pool, physical path, connect-as credentials and preload flag.
 * Setting SelectedApplication to "relativePath|physicalPath" stores the value in ViewState and
 * straight away loads the current settings from IIS into the controls and hidden fields, keeping
 * the password SimpleAES-encrypted. The relative path survives postbacks in hfRelativePath, and
 * siteID is read from the query string both when loading and on OK. PreRender refreshes the
 * authentication label; the test button lists the path while impersonating the account; OK checks
 * the path, calls IIS.EditApplicationBasicSettings, clears two page view-state entries and forces
 * a full postback.
 */
using Microsoft.Web.Administration;
using System;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class web_parts_SiteViewApps_BasicSettings : WebPartUserControl {
	protected HiddenField hfAppBasicSettingsConnectAsUsername;
	protected HiddenField hfAppBasicSettingsConnectAsPassword;
	protected HiddenField hfRelativePath;
	protected Literal litSiteName;
	protected Literal litPath;
	protected TextBox tbAlias;
	protected TextBox tbAppBasicSettingsApplicationPool;
	protected TextBox tbAppBasicSettingsPhysicalPath;
	protected HtmlGenericControl spanAuthenticationType;
	protected LinkButton linkBtnTestSettings;
	protected CheckBox cbEnabledPreload;
	protected Button btnOK;
	protected UpdatePanel updPnlAppBasicSettings;

	#region properties
	protected DefaultProfile Profile {
		get { return (DefaultProfile)Context.Profile; }
	}
	protected ASP.global_asax ApplicationInstance {
		get { return (ASP.global_asax)Context.ApplicationInstance; }
	}
	/// <summary>
	/// The value has the form "relativePath|physicalPath"; reading it before it is set throws,
	/// because ViewState holds null.
	/// </summary>
	public string SelectedApplication {
		get { return ViewState["SelectedApplication"].ToString(); }
		set {
			ViewState["SelectedApplication"] = value;
			// Loading happens inside the setter, so the siteID query parameter must be present
			// whenever the property is set.
			GetApplicationInfo(value);
		}
	}
	#endregion
	#region methods
	void SetAuthType(String username) {
		if (username != null && username.Trim() != "") {
			spanAuthenticationType.InnerHtml = "Connect as '" + Server.HtmlEncode(username) + "'";
		} else {
			spanAuthenticationType.InnerHtml = "Pass-through authentication";
		}
	}

	void GetApplicationInfo(string selectedApp) {
		string relativePath;
		string physicalPath;
		// The value must contain a '|', or reading index 1 throws.
		string[] selectedApplicationSplit = selectedApp.Split('|');
		relativePath = selectedApplicationSplit[0];
		// Only the relative path is used afterwards; the physical path is read again from the server.
		physicalPath = selectedApplicationSplit[1];

		hfRelativePath.Value = relativePath;

		long siteID = long.Parse(Request.QueryString["siteID"]);
		Site site = IIS.GetSiteInfo(siteID);
		Microsoft.Web.Administration.Application app = IIS.GetApplicationInfo(siteID, relativePath);
		string path = app.Path;
		// For an application path "/shop/api", name is "api" and trimmedPath is "/shop"; for
		// "/api", trimmedPath is empty and becomes "/".
		string name = path.Substring(path.LastIndexOf("/") + 1);
		string trimmedPath = path.Substring(0, path.LastIndexOf("/"));
		if (trimmedPath.Length == 0) {
			trimmedPath = "/";
		}

		litSiteName.Text = Server.HtmlEncode(site.Name);
		litPath.Text = Server.HtmlEncode(trimmedPath);
		tbAlias.Text = name;
		tbAppBasicSettingsApplicationPool.Text = app.ApplicationPoolName;
		// The first virtual directory supplies both the physical path and the connect-as
		// credentials.
		tbAppBasicSettingsPhysicalPath.Text = app.VirtualDirectories[0].PhysicalPath;
		object preloadEnabled = app.GetAttributeValue("preloadEnabled");
		// The attribute is compared as lowercase text, so a missing attribute or any value other
		// than true leaves the box unchecked.
		cbEnabledPreload.Checked = (preloadEnabled != null && preloadEnabled.ToString().ToLower() == "true");

		string connectAsUsername = app.VirtualDirectories[0].UserName;
		string authenticationPasswordEncrypted = app.VirtualDirectories[0].Password;
		// Only a non-empty password is encrypted; an empty one stays "", so the handlers skip
		// decryption.
		if (authenticationPasswordEncrypted.Length > 0) {
			authenticationPasswordEncrypted = new SimpleAES().Encrypt(authenticationPasswordEncrypted);
		}
		hfAppBasicSettingsConnectAsUsername.Value = connectAsUsername;
		hfAppBasicSettingsConnectAsPassword.Value = authenticationPasswordEncrypted;
	}
	#endregion
	#region events
	protected void Page_Load(object sender, EventArgs e) {
		tbAppBasicSettingsApplicationPool.Attributes.Add("readonly","readonly");
	}
	protected void Page_PreRender(object sender, EventArgs e) {
		// This runs after the click handlers and after any SelectedApplication set during them, so
		// the label shows the username held at the end of the request.
		SetAuthType(hfAppBasicSettingsConnectAsUsername.Value);
	}
	bool pathExists(String path) {
		path = Environment.ExpandEnvironmentVariables(path);
		return System.IO.Directory.Exists(path);
	}

	protected void btnOK_Click(object sender, EventArgs e) {
		string poolName = tbAppBasicSettingsApplicationPool.Text.Trim();
		string physicalPath = tbAppBasicSettingsPhysicalPath.Text.Trim();
		string username = hfAppBasicSettingsConnectAsUsername.Value.Trim();
		string password = hfAppBasicSettingsConnectAsPassword.Value;
		if (password.Length > 0) {
			password = new SimpleAES().Decrypt(password);
		}
		bool enablePreload = cbEnabledPreload.Checked;

		// long.Parse throws if siteID is missing or not numeric.
		long siteID = long.Parse(Request.QueryString["siteID"]);
		// The relative path comes from the hidden field filled by the last GetApplicationInfo
		// call, not from SelectedApplication.
		string relativePath = hfRelativePath.Value;
		// The existence check expands variables, but the unexpanded text is what is saved.
		if (physicalPath.Length == 0 || pathExists(physicalPath) == false) {
			Alert("Invalid application physical path", "Application Message");
			return;
		}

		ActionWithErrorHandling(delegate {
			IIS.EditApplicationBasicSettings(siteID, relativePath, poolName, physicalPath, username, password, enablePreload);
			// Both entries are cleared only after the edit succeeds inside the handled action.
			CurrentPage.PageViewState["apps"] = null;
			CurrentPage.PageViewState["selected_app"] = null;
			FullPostBack();
		}, "");
	}
	protected void linkBtnTestSettings_Click(object sender, EventArgs e) {
		string physicalPath = this.tbAppBasicSettingsPhysicalPath.Text.Trim();

		// Only an exactly empty name stops here; a whitespace-only name goes on to impersonation.
		if (hfAppBasicSettingsConnectAsUsername.Value == "") {
			Alert("<span class='glyphicon glyphicon-question-sign color-yellow'></span> Cannot verify pass-through authentication, only custom user accounts are supported.", "Test Settings Message");
			return;
		}

		string authenticationUsernameAndDomain = hfAppBasicSettingsConnectAsUsername.Value;
		string authenticationPasswordEncrypted = hfAppBasicSettingsConnectAsPassword.Value;
		string authenticationPasswordDecrypted = null;
		// With an empty password field, Impersonator receives null as the password.
		if (authenticationPasswordEncrypted.Length > 0) {
			authenticationPasswordDecrypted = new SimpleAES().Decrypt(authenticationPasswordEncrypted);
		}
		bool success = false;
		String message = "";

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
			// The text is encoded before newlines become <br/>, so multi-line exception text
			// displays without adding markup.
			message = Server.HtmlEncode(ex.Message).Replace("\n", "<br/>").Replace("\r", "");
		}

		if (success == false) {
			Alert("<span class='glyphicon glyphicon-remove-circle color-red'></span> " + message, "Test Settings Failed");
		} else {
			Alert("<span class='glyphicon glyphicon-ok-circle color-green'></span> The specified user credentials are authorized to access the specified physical path.", "Test Settings Message");
		}
	}
	#endregion
}
