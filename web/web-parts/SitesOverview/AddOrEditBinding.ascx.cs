/*
 * Fills and submits a dialog for adding or editing a binding on the selected IIS site. On first
 * load, Page_Load fills the protocol list and the certificate list from the local machine store.
 * Setting Caller to "add" clears the fields, and setting CurrentBindingName loads that binding
 * into the fields only when Caller is already "edit", so Caller must be set first. On OK, http,
 * https and ftp inputs are checked, the certificate's store is found, and IIS adds or edits the
 * binding depending on whether the protocol list is enabled, which Page_PreRender sets from
 * Caller.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Web.Administration;

public partial class web_parts_SitesOverview_AddOrEditBinding : WebPartUserControl
{

	// Local variables
	public string Caller
	{
		// The mode lives in a hidden field, so it survives postbacks and is still known in
		// Page_PreRender and btnOK_Click.
		get { return hfAddEditBindingCaller.Value; }
		set
		{
			if (value == "add")
				EmptyControlValues();

			hfAddEditBindingCaller.Value = value;
		}
	}

	public string CurrentBindingName
	{
		get { return ViewState["CurrentBindingName"].ToString(); }
		// Kept in ViewState so btnOK_Click can name the original binding when editing after a
		// postback; the setter also refreshes the form fields.
		set { ViewState["CurrentBindingName"] = value; SetControlValues(value); }
	}



	// Local functions
	private void EmptyControlValues()
	{
		ddlProtocol.SelectedIndex = 0;
		tbIpAddress.Text = "";
		tbPort.Text = "";
		tbHostName.Text = "";
	}


	/// <summary>
	/// Outside edit mode the form is reset, with port defaulting to 80; in edit mode the binding is
	/// read from IIS and split into the fields.
	/// </summary>
	private void SetControlValues( string bindingInfo )
	{
		if (Caller != "edit")
		{
			ddlProtocol.SelectedIndex = 0;
			tbIpAddress.Text = "";
			tbPort.Text = "80";
			tbHostName.Text = "";
			tbBindingInfo.Text = "";

			if( ddlCertificate.Items.Count > 0 )
				ddlCertificate.SelectedIndex = 0;
			return;
		}

		// Find for the selected site
		object selectedSite = CurrentPage.PageViewState["selected_site"];
		// With no selected site in page state, -1 is passed as the site ID.
		long siteID = (selectedSite == null) ? -1 : Convert.ToInt64(selectedSite);

		Microsoft.Web.Administration.Binding siteBinding = IIS.GetSiteBinding(siteID, bindingInfo);
		string hostName = siteBinding.Host;

		// Get protocol
		string protocol = siteBinding.Protocol;

		string port = "";
		string ip = "";
		if (siteBinding.EndPoint != null)
		{
			port = siteBinding.EndPoint.Port.ToString();
			ip = siteBinding.EndPoint.Address.ToString();
			// The any-address endpoint is shown as an empty IP box.
			if (ip == "0.0.0.0")
				ip = "";
		}
		else
		{
			// Without an endpoint the binding text is split as ip:port:host, so "*:8080:www" gives
			// ip "", port "8080" and host "www".
			string[] bindingInfoParts = bindingInfo.Split( ':' );
			if (bindingInfoParts.Length > 0)
				ip = bindingInfoParts[0];
			if (bindingInfoParts.Length > 1)
				port = bindingInfoParts[1];
			if (bindingInfoParts.Length > 2)
			{
				hostName = bindingInfoParts[2];
			}

				if (ip == "*")
				ip = "";
		}

		ddlProtocol.SelectedIndex = -1;
		ddlProtocol.Items.FindByValue( protocol ).Selected = true;
		tbIpAddress.Text = ip;
		tbPort.Text = port;
		tbHostName.Text = hostName;

		// Other protocols have no ip/port/host form, so their raw binding information is shown in
		// the text box instead.
		if (protocol != "http" && protocol != "https" && protocol != "ftp")
		{
			tbBindingInfo.Text = siteBinding.BindingInformation;
		}

		if (protocol == "https")
		{
			cbRequireServerNameIndication.Checked = siteBinding.SslFlags.HasFlag(SslFlags.Sni);

			// Find in the certificates
			X509Store x509Store = new X509Store(StoreLocation.LocalMachine);
			x509Store.Open(OpenFlags.ReadOnly);

			bool gotit = false;
			foreach (X509Certificate2 x509Certificate in x509Store.Certificates)
			{
				// The store certificate is matched by comparing its raw hash bytes with the
				// binding's hash. The drop-down item with the same thumbprint is then selected,
				// and gotit ends both loops.
				if (siteBinding.CertificateHash != null && x509Certificate.GetCertHash().SequenceEqual(siteBinding.CertificateHash))
				{
					foreach (System.Web.UI.WebControls.ListItem listItem in ddlCertificate.Items)
					{
						if (listItem.Value == x509Certificate.Thumbprint)
						{
							ddlCertificate.SelectedIndex = -1;
							ddlCertificate.Items.FindByValue( listItem.Value ).Selected = true;
							gotit = true;
							break;
						}
						if (gotit)
							break;
					}
					if (gotit)
						break;
				}
			}
			x509Store.Close();
		}
	}


	// Events
    protected void Page_Load(object sender, EventArgs e)
	{
		// The lists are filled only on the first request, because they are kept across postbacks
		// and adding them again would duplicate items.
		if (!IsPostBack)
		{
			// Load protocols
			string[] protocols = IIS.GetAvailableProtocols();
			foreach (string protocol in protocols)
				ddlProtocol.Items.Add(protocol);
			if (IIS.IsFtpServerInstalled())
				ddlProtocol.Items.Add("ftp");


			// Load certificates
			X509Store x509Store = new X509Store( StoreLocation.LocalMachine );
			x509Store.Open( OpenFlags.ReadOnly );
			ddlCertificate.Items.Clear();
			foreach (X509Certificate2 x509Certificate in x509Store.Certificates)
			{
				ddlCertificate.Items.Add( new System.Web.UI.WebControls.ListItem( x509Certificate.FriendlyName, x509Certificate.Thumbprint ) ); ;
			}
		}

		// The client script runs on every response, postbacks included, so the protocol-dependent
		// fields are updated again after each round trip.
		ScriptManager.RegisterStartupScript( Page, GetType(), "bindings_ddlProtocolChanged", "bindings_ddlProtocolChanged();", true );
    }
	protected void Page_PreRender(object sender, EventArgs e)
	{
		// ddlProtocol.Enabled doubles as the add-mode flag that btnOK_Click reads.
		if (Caller == "add")
		{
			litTitle.Text = "Add Site Binding";
			ddlProtocol.Enabled = true;
		}
		else
		{
			litTitle.Text = "Edit Site Binding";
			ddlProtocol.Enabled = false;
		}
	}


	/// <summary>
	/// Returns the store's name if a certificate in that store has an equal thumbprint string, and
	/// "" otherwise.
	/// </summary>
	private string GetCertStoreName(string certThumbprint, StoreName storeName)
	{
		X509Store x509Store = new X509Store(storeName, StoreLocation.LocalMachine);
		x509Store.Open(OpenFlags.ReadOnly);
		string friendlyStoreName = "";
		foreach (X509Certificate2 x509Certificate in x509Store.Certificates)
		{
			if (x509Certificate.Thumbprint == certThumbprint)
			{
				friendlyStoreName = storeName.ToString();
				break;
			}
		}
		x509Store.Close();

		return friendlyStoreName;
	}
	protected void btnOK_Click(object sender, EventArgs e)
	{
		// User defined values
		string protocol = ddlProtocol.SelectedValue;
		string ip = tbIpAddress.Text.Trim();
		string bindingInfo = tbBindingInfo.Text.Trim();
		bool knownProtocol = protocol == "http"
			|| protocol == "https"
			|| protocol == "ftp";

		int port = 0;
		// An empty IP skips the check and is passed on as it is; for other protocols the IP box is
		// not validated at all.
		if (ip.Length > 0)
		{
			// check ip validity
			if (knownProtocol)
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
		}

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

		// A numeric port of 0 or 70000 is rejected here; non-numeric text has already been caught
		// above.
		if (knownProtocol && (port < 1 || port > 65535))
		{
			Alert("Port number must be valid integer between 1 and 65535", "Application Message");
			return;
		}
		string hostName = tbHostName.Text.Trim();
		bool requireServerNameIndication = cbRequireServerNameIndication.Checked;
		string certThumbprint = (ddlCertificate.SelectedIndex > -1) ? ddlCertificate.SelectedItem.Value : string.Empty;
		// The stores are tried in a fixed order and the first one holding the thumbprint wins.
		// This runs even for non-https protocols, and the result is cleared below.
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

		if (protocol != "https")
		{
			certThumbprint = "";
			certStoreName = "";
		}

		// Find for the selected site
		object selectedSite = CurrentPage.PageViewState["selected_site"];
		long siteID = (selectedSite == null) ? -1 : Convert.ToInt64(selectedSite);

		// Captured before the delegate runs; Page_PreRender enabled the list only when Caller was
		// "add".
		bool addMode = ddlProtocol.Enabled;
		ActionWithErrorHandling( delegate
		{
			if (addMode)
			{
				if (knownProtocol)
					IIS.AddSiteBinding(siteID, protocol, ip, port, hostName, requireServerNameIndication, certThumbprint, certStoreName);
				else
					IIS.AddSiteBinding(siteID, protocol, bindingInfo);
			}
			else
			{
				if (knownProtocol)
					IIS.EditSiteBinding(siteID, CurrentBindingName, protocol, ip, port, hostName, requireServerNameIndication, certThumbprint, certStoreName);
				else
					IIS.EditSiteBinding(siteID, CurrentBindingName, bindingInfo);
			}

			// Reached only when the IIS call returns without throwing, so a failed add or edit
			// does not refresh the page.
			FullPostBack();

		}, string.Empty );

	}

	protected void linkBtnViewCertificate_Click(object sender, EventArgs e)
	{

		// The view dialog reads the chosen thumbprint from page state; the modal is then opened by
		// startup script.
		CurrentPage.PageViewState["sel_certificate"] = ddlCertificate.SelectedValue;

		ScriptManager.RegisterStartupScript( Page, GetType(), "bindings_ViewCertificate", "$('#modal-view-certificate').modal('show');", true );
	}

	protected void linkBtnSelectCertificate_Click(object sender, EventArgs e)
	{

		// The hidden caller field tells the select dialog that this binding form asked for a
		// certificate.
		ScriptManager.RegisterStartupScript( Page, GetType(), "bindings_SelectCertificate", "$('#hfSelectCertificateCaller').val('EditBinding');$('#modal-select-certificate').modal('show');", true );

	}


}
