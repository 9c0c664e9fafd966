/*
 * Edits the server-wide defaults used for new applications: pool, connect-as credentials, logon
 * type and enabled protocols. On first load it copies these values from IIS.GetSiteDefaults into
 * the controls, and the password is kept only as a SimpleAES-encrypted hidden value. OK decrypts
 * that value, passes all five settings to IIS.SetApplicationDefaults and forces a full postback.
 */
using Microsoft.Web.Administration;
using System;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;

public class web_parts_SiteViewApps_ApplicationDefaults : WebPartUserControl {
	protected HiddenField hfAppDefaultsConnectAsUsername;
	protected HiddenField hfAppDefaultsConnectAsPassword;
	protected TextBox tbApplicationDefaultsAppPool;
	protected TextBox tbAppDefaultsCredentials;
	protected DropDownList ddlLogonType;
	protected TextBox tbProtocols;
	protected Button btnOK;
	protected UpdatePanel updPnlAppDefaults;

	#region properties
	protected DefaultProfile Profile {
		get { return (DefaultProfile)Context.Profile; }
	}
	protected ASP.global_asax ApplicationInstance {
		get { return (ASP.global_asax)Context.ApplicationInstance; }
	}
	#endregion
	#region methods
	#endregion
	#region events
	protected void Page_Load(object sender, EventArgs e) {
		// Both boxes are read-only only in the browser; their posted text is still read by
		// btnOK_Click.
		tbAppDefaultsCredentials.Attributes.Add("readonly","readonly");
		tbApplicationDefaultsAppPool.Attributes.Add("readonly","readonly");
		if (!IsPostBack) {
			SiteDefaults siteDefaults = IIS.GetSiteDefaults();
			tbApplicationDefaultsAppPool.Text = siteDefaults.ApplicationPool;
			tbAppDefaultsCredentials.Text = siteDefaults.PhysicalPathCredentials;
			// The field is cleared first, so an empty stored password leaves it empty and OK sends
			// "" as the password.
			hfAppDefaultsConnectAsPassword.Value = "";
			if (siteDefaults.PhysicalPathCredentialsPassword.Length > 0) {
				hfAppDefaultsConnectAsPassword.Value = new SimpleAES().Encrypt(siteDefaults.PhysicalPathCredentialsPassword);
			}
			// Clearing the selection first stops the item chosen below from leaving two items
			// selected, which a DropDownList rejects.
			ddlLogonType.SelectedIndex = -1;
			ddlLogonType.Items.FindByText(siteDefaults.CredentialsLogonType).Selected = true;
			tbProtocols.Text = siteDefaults.EnabledProtocols;
		}
	}

	protected void btnOK_Click(object sender, EventArgs e) {
		string appPool = tbApplicationDefaultsAppPool.Text.Trim();
		string username = tbAppDefaultsCredentials.Text.Trim();
		string password = "";
		if (hfAppDefaultsConnectAsPassword.Value.Length > 0) {
			password = new SimpleAES().Decrypt(hfAppDefaultsConnectAsPassword.Value);
		}
		// The logon type is sent as the item's display text, the same text Page_Load uses to find
		// the item.
		string logonType = ddlLogonType.SelectedItem.Text.Trim();
		string enabledProtocols = tbProtocols.Text.Trim();

		ActionWithErrorHandling(delegate {
			IIS.SetApplicationDefaults(appPool, username, password, logonType, enabledProtocols);
			FullPostBack();
		}, "");
	}
	#endregion
}
