/*
 * Creates an IIS website from a form. On first load it fills the default application pool from
 * ServerManager, the protocol list from IIS.GetAvailableProtocols, and the certificate list from
 * the LocalMachine store, showing each certificate's friendly name with its thumbprint as the
 * value. The OK handler validates the input, finds which LocalMachine store holds the chosen
 * certificate, and calls one of two IIS.AddWebsite overloads depending on whether the protocol is
 * http/https, then forces a full postback. Credentials come from hidden fields, and the password
 * is passed through SimpleAES().Decrypt before use. Test Settings impersonates that account to
 * probe the path, and the certificate buttons open client-side modals through startup scripts.
 */
using Microsoft.Web.Administration;
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.IO;

public partial class web_parts_SitesOverview_AddWebsite : WebPartUserControl
{
	protected HiddenField hfAddWebsiteAppPool;
	protected HiddenField hfConnectAsUsername;
	protected HiddenField hfConnectAsPassword;
	protected TextBox tbSiteName;
	protected TextBox tbAddWebsiteApplicationPool;
	protected TextBox tbAddWebsitePhysicalPath;
	protected HtmlGenericControl spanAuthenticationType;
	protected LinkButton linkBtnTestSettings;
	protected DropDownList ddlProtocol;
	protected TextBox tbIpAddress;
	protected TextBox tbPort;
	protected TextBox tbHostName;
	protected CheckBox cbRequireServerNameIndication;
	protected DropDownList ddlCertificate;
	protected LinkButton linkBtnSelectCertificate;
	protected LinkButton linkBtnViewCertificate;
	protected TextBox tbBindingInfo;
	protected CheckBox cbStartImmediately;
	protected Button btnOK;
	protected UpdatePanel updPnlAddWebsite;

	protected DefaultProfile Profile
	{
		get { return (DefaultProfile)this.Context.Profile; }
	}

	protected ASP.global_asax ApplicationInstance
	{
		get { return (ASP.global_asax)this.Context.ApplicationInstance; }
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		// Set on every load so the browser keeps the pool box read-only.
		tbAddWebsiteApplicationPool.Attributes.Add("readonly", "readonly");
		RegisterTooltipsScripts();

		// Pool default and protocols are filled only on the first request, and postbacks keep the
		// controls' existing state.
		if (!IsPostBack)
		{
			using (ServerManager mgr = new ServerManager())
			{
				tbAddWebsiteApplicationPool.Text = mgr.ApplicationDefaults.ApplicationPoolName;
			}

			string[] protocols = IIS.GetAvailableProtocols();
			foreach (string p in protocols)
			{
				ddlProtocol.Items.Add(p);
			}
		}

		// An empty username means pass-through. Otherwise the name is HTML-encoded because it is
		// written into InnerHtml.
		if (hfConnectAsUsername.Value.Length == 0)
		{
			spanAuthenticationType.InnerHtml = "Pass-through authentication";
		}
		else
		{
			spanAuthenticationType.InnerHtml = "Connect as '" + Server.HtmlEncode(hfConnectAsUsername.Value) + "'";
		}

		// Registered on every request, including partial postbacks, so ddlProtocolChanged runs
		// again after each round trip.
		ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "ddl", "ddlProtocolChanged();", true);

		if (IsPostBack)
			return;

		// This constructor opens the LocalMachine "My" store. The thumbprint stored as each item's
		// value is what btnOK_Click later searches for across stores.
		X509Store store = new X509Store(StoreLocation.LocalMachine);
		store.Open(OpenFlags.ReadOnly);

		ddlCertificate.Items.Clear();
		foreach (X509Certificate2 cert in store.Certificates)
		{
			ddlCertificate.Items.Add(new ListItem(cert.FriendlyName, cert.Thumbprint));
		}

		store.Close();
	}

	protected void btnOK_Click(object sender, EventArgs e)
	{
		string hfConnectAsUsernameValue = hfConnectAsUsername.Value;
		string hfConnectAsPasswordValue = hfConnectAsPassword.Value;

		string siteName = tbSiteName.Text.Trim();
		string appPool = tbAddWebsiteApplicationPool.Text.Trim();
		string physicalPath = tbAddWebsitePhysicalPath.Text.Trim();
		string protocol = ddlProtocol.SelectedValue;
		string ip = tbIpAddress.Text.Trim();
		string bindingInfo = tbBindingInfo.Text.Trim();

		// Only http and https use the IP, port and host fields. Any other protocol uses the raw
		// bindingInfo text instead.
		bool knownProtocol = protocol == "http" || protocol == "https";

		// A blank IP is accepted, and only non-empty text must parse.
		if (ip.Length > 0 && knownProtocol)
		{
			try
			{
				IPAddress.Parse(ip);
			}
			catch
			{
				Alert("The specified IP address is invalid.", "Application Message");
				return;
			}
		}

		// Port stays 0 for other protocols, and !knownProtocol skips the range test. For http,
		// "8080" passes, "0" or "70000" reach the range alert, and "abc" makes Convert throw.
		int port = 0;
		if (knownProtocol)
		{
			try
			{
				port = Convert.ToInt32(tbPort.Text.Trim());
			}
			catch
			{
				Alert("Enter valid port number", "Application Message");
				return;
			}
		}
		if (!knownProtocol || (port >= 1 && port <= 65535))
		{
			string hostName = tbHostName.Text.Trim();
			bool startImmediately = cbStartImmediately.Checked;

			string username = null;
			string password = null;
			// Empty hidden fields leave username and password null, which selects pass-through.
			if (hfConnectAsUsernameValue.Length > 0)
			{
				username = hfConnectAsUsernameValue;
			}
			if (hfConnectAsPasswordValue.Length > 0)
			{
				password = new SimpleAES().Decrypt(hfConnectAsPasswordValue);
			}

			bool requireServerNameIndication = cbRequireServerNameIndication.Checked;
			// SelectedIndex is -1 when the list is empty, giving an empty thumbprint.
			string certThumbprint = ddlCertificate.SelectedIndex > -1 ? ddlCertificate.SelectedItem.Value : String.Empty;

			// Stores are searched in this fixed order and the first match wins. The result is the
			// enum name, e.g. "My", or "" if no store holds the thumbprint.
			string certStoreName = GetCertStoreName(certThumbprint, StoreName.AddressBook);

			if (certStoreName == "")
				certStoreName = GetCertStoreName(certThumbprint, StoreName.AuthRoot);

			if (certStoreName == "")
				certStoreName = GetCertStoreName(certThumbprint, StoreName.CertificateAuthority);

			if (certStoreName == "")
				certStoreName = GetCertStoreName(certThumbprint, StoreName.Disallowed);

			if (certStoreName == "")
				certStoreName = GetCertStoreName(certThumbprint, StoreName.My);

			if (certStoreName == "")
				certStoreName = GetCertStoreName(certThumbprint, StoreName.Root);

			if (certStoreName == "")
				certStoreName = GetCertStoreName(certThumbprint, StoreName.TrustedPeople);

			if (certStoreName == "")
				certStoreName = GetCertStoreName(certThumbprint, StoreName.TrustedPublisher);

			// Non-https sites never carry a certificate, even if one was selected.
			if (protocol != "https")
			{
				certThumbprint = "";
				certStoreName = "";
			}

			// Checks run in order: name, pool, then path. The path is tested after expanding
			// variables such as %SystemDrive%, but AddWebsite receives the unexpanded text.
			if (siteName.Length == 0)
			{
				Alert("Enter Website name", "Application Message");
			}
			else if (appPool.Length == 0)
			{
				Alert("Enter Application pool name", "Application Message");
			}
			else if (!Directory.Exists(Environment.ExpandEnvironmentVariables(physicalPath)))
			{
				Alert("Enter valid physical path", "Application Message");
			}
			else
			{
				// FullPostBack is reached only if the chosen AddWebsite call returns without
				// throwing.
				ActionWithErrorHandling(() =>
				{
					if (knownProtocol)
					{
						IIS.AddWebsite(siteName, appPool, physicalPath, username, password, protocol, ip, port, hostName, startImmediately, requireServerNameIndication, certThumbprint, certStoreName);
					}
					else
					{
						IIS.AddWebsite(siteName, appPool, physicalPath, protocol, bindingInfo, startImmediately);
					}
					FullPostBack();
				}, "");
			}
		}
		else
		{
			Alert("Port number must be valid integer between 1 and 65535", "Application Message");
		}
	}

	/// <summary>
	/// Opens the given LocalMachine store read-only and compares thumbprints with string ==, so the
	/// match is case-sensitive. Returns "" when nothing matches.
	/// </summary>
	private string GetCertStoreName(string certThumbprint, StoreName storeName)
	{
		X509Store store = new X509Store(storeName, StoreLocation.LocalMachine);
		store.Open(OpenFlags.ReadOnly);

		string certStoreName = "";

		foreach (X509Certificate2 cert in store.Certificates)
		{
			if (cert.Thumbprint == certThumbprint)
			{
				certStoreName = storeName.ToString();
				break;
			}
		}

		store.Close();

		return certStoreName;
	}

	protected void linkBtnTestSettings_Click(object sender, EventArgs e)
	{
		string path = tbAddWebsitePhysicalPath.Text.Trim();

		// Pass-through cannot be tested because there is no account to impersonate.
		if (hfConnectAsUsername.Value == "")
		{
			Alert("<span class='glyphicon glyphicon-question-sign color-yellow'></span> Cannot verify pass-through authentication, only custom user accounts are supported.", "Test Settings Message");
			return;
		}

		string username = hfConnectAsUsername.Value;
		string password = hfConnectAsPassword.Value;
		string decryptedPassword = null;
		if (password.Length > 0)
		{
			decryptedPassword = new SimpleAES().Decrypt(password);
		}

		bool authorized = false;
		string message = "";

		// Expanded before the existence check, so a missing path fails before any impersonation.
		path = Environment.ExpandEnvironmentVariables(path);
		if (!Directory.Exists(path))
		{
			Alert("<span class='glyphicon glyphicon-remove-circle color-red'></span> The path does not exist.", "Test Settings Message");
			return;
		}

		// Listing the files under the impersonated account serves as the access probe. Any
		// exception counts as failure, and its message is HTML-encoded with newlines turned into
		// <br/> for the alert.
		try
		{
			using (new Impersonator(username, "", decryptedPassword))
			{
				Directory.GetFiles(path);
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
		}
		else
		{
			Alert("<span class='glyphicon glyphicon-ok-circle color-green'></span> The specified user credentials are authorized to access the specified physical path.", "Test Settings Message");
		}
	}

	protected void ddlCertificate_SelectedIndexChanged(object sender, EventArgs e)
	{
	}

	protected void linkBtnViewCertificate_Click(object sender, EventArgs e)
	{
		// The selected thumbprint is stored under "sel_certificate" in the page view state for the
		// view-certificate modal.
		CurrentPage.PageViewState["sel_certificate"] = ddlCertificate.SelectedValue;
		ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "addWebsite_ViewCertificate", "$('#modal-view-certificate').modal('show');", true);
	}

	protected void linkBtnSelectCertificate_Click(object sender, EventArgs e)
	{
		// Writes "AddWebsite" into hfSelectCertificateCaller before showing the selection modal.
		ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "addWebsite_SelectCertificate", "$('#hfSelectCertificateCaller').val('AddWebsite');$('#modal-select-certificate').modal('show');", true);
	}
}
