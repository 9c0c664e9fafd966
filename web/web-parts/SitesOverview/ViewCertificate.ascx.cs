/*
 * Shows details of a local-machine certificate chosen by thumbprint. At pre-render, the hosting
 * page's "sel_certificate" view-state value is passed to the Certificate property. The setter
 * searches the personal store only when the thumbprint differs from the stored one, and fills the
 * literals through CertificateInfo. CertificateInfo also checks eight named stores to label where
 * the certificate is kept. It formats the serial number, public key and thumbprint as spaced,
 * lower-case byte pairs.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Management.Automation;
using Microsoft.Web.Administration;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography.X509Certificates;
using System.Text;
public class web_parts_SitesOverview_ViewCertificate : WebPartUserControl
{
    protected Literal tbCaRoot;
    protected Literal tbIssuedTo;
    protected Literal tbIssuedby;
    protected Literal tbValidFrom;
    protected Literal tbValidTo;
    protected Literal litPrivateKey;
    protected Literal litVersion;
    protected Literal litSerial;
    protected Literal litSignature;
    protected Literal litIssuer;
    protected Literal litValidFrom;
    protected Literal litValidTo;
    protected Literal litSubject;
    protected Literal litPublicKey;
    protected Literal litThumbprint;
    protected Literal litFriendlyName;
    protected UpdatePanel updPnlSelectCertificate;

    /// <summary>
    /// Returns the store's name when a certificate with this exact thumbprint is found in it, and
    /// an empty string otherwise. Callers use the length as a found flag.
    /// </summary>
    private string GetCertStoreName(string certThumbprint, StoreName storeName)
    {
        X509Store store = new X509Store(storeName, StoreLocation.LocalMachine);
        store.Open(OpenFlags.ReadOnly);

        string certStoreName = "";
        foreach (X509Certificate2 storeCertificate in store.Certificates)
        {
            if (storeCertificate.Thumbprint == certThumbprint)
            {
                certStoreName = storeName.ToString();
                break;
            }
        }
        store.Close();

        return certStoreName;
    }

    private void CertificateInfo(X509Certificate2 cert)
    {
        // Splits a hex string into two-character groups joined by spaces and lower-cased. For
        // "AB12CD": i=0 adds "AB ", i=1 adds "12 ", and at i=2 the test 6>=6 is true, so it adds
        // "CD" and stops, giving "ab 12 cd". An empty string gives "".
        Func<string, string> BeautifyThumbprint = (str) =>
        {
            StringBuilder sb = new StringBuilder();
            for (var i = 0; i < str.Length; i++)
            {
                // The last group takes whatever is left, so an odd length ends with one character:
                // "ABC" gives "ab c".
                if ((i * 2) + 2 >= str.Length)
                { sb.Append(str.Substring(i * 2)); }
                else
                {
                    sb.Append(str.Substring(i * 2, 2));
                    sb.Append(" ");
                }
                // Stops the loop before i*2 goes past the end of the string.
                if ((i * 2) + 2 >= str.Length)
                    break;
            }
            return sb.ToString().ToLower().Trim();
        };

        // Stays empty when the certificate is in none of the eight stores checked below.
        string caRoot = string.Empty;
        var certAB = GetCertStoreName(cert.Thumbprint, StoreName.AddressBook);
        var certCA = GetCertStoreName(cert.Thumbprint, StoreName.AuthRoot);
        var certINTERCA = GetCertStoreName(cert.Thumbprint, StoreName.CertificateAuthority);
        var certREVOKED = GetCertStoreName(cert.Thumbprint, StoreName.Disallowed);
        var certPERSONAL = GetCertStoreName(cert.Thumbprint, StoreName.My);
        var certROOT = GetCertStoreName(cert.Thumbprint, StoreName.Root);
        var certPEOPLE = GetCertStoreName(cert.Thumbprint, StoreName.TrustedPeople);
        var certPUBLISHER = GetCertStoreName(cert.Thumbprint, StoreName.TrustedPublisher);

        // Later matches overwrite earlier ones, so a certificate found in several stores gets the
        // label of the last match in this order. For example, one in both My and Root shows the
        // trusted-root label.
        if (certAB.Length > 0)
            caRoot = "Certificate store for other users";
        if (certCA.Length > 0)
            caRoot = "Certificate store for third-party certificate authorities";
        if (certINTERCA.Length > 0)
            caRoot = "Certificate store for intermediate certificate authorities";
        if (certREVOKED.Length > 0)
            caRoot = "Certificate store for revoked certificates";
        if (certPERSONAL.Length > 0)
            caRoot = "Certificate store for personal certificates";
        if (certROOT.Length > 0)
            caRoot = "Certificate store for trusted root certificate authorities";
        if (certPEOPLE.Length > 0)
            caRoot = "Certificate store for directly trusted people and resources";
        if (certPUBLISHER.Length > 0)
            caRoot = "Certificate store for directly trusted publishers";

        var issuedTo = cert.GetNameInfo(X509NameType.SimpleName, forIssuer: false);
        var issuedBy = cert.GetNameInfo(X509NameType.SimpleName, forIssuer: true);

        // The summary fields show only the short date. The full date-time strings go to the detail
        // literals further down.
        var validFrom = DateTime.Parse(cert.GetEffectiveDateString());
        var validFromStr = validFrom.ToShortDateString();

        var validTo = DateTime.Parse(cert.GetExpirationDateString());
        var validToStr = validTo.ToShortDateString();

        var privateKey = cert.HasPrivateKey;

        tbCaRoot.Text = caRoot;
        tbIssuedTo.Text = issuedTo;
        tbIssuedby.Text = issuedBy;
        tbValidFrom.Text = validFromStr;
        tbValidTo.Text = validToStr;

        if (privateKey)
            litPrivateKey.Text = "<div class='alert alert-success' role='alert'>You have a private key that corresponds to this certificate.</div>";
        else litPrivateKey.Text = "<div class='alert alert-warning' role='alert'>Private key for this certificate is not available.</div>";

        var version = "V" + cert.Version.ToString();
        var serial = BeautifyThumbprint(cert.GetSerialNumberString());
        var signature = cert.SignatureAlgorithm.FriendlyName;
        var issuer = cert.Issuer;
        var subject = cert.Subject;
        var publicKey = BeautifyThumbprint(cert.GetPublicKeyString());
        var thumbprint = BeautifyThumbprint(cert.Thumbprint);
        var friendlyName = cert.FriendlyName;

        // Left unencoded; after formatting, the value holds only hex digits and spaces, which
        // carry no HTML meaning.
        litPublicKey.Text = publicKey;

        // Names and other text fields can contain characters such as & or <, so they are
        // HTML-encoded before going into the Literal controls.
        litVersion.Text = Server.HtmlEncode(version);
        litSerial.Text = Server.HtmlEncode(serial);
        litSignature.Text = Server.HtmlEncode(signature);
        litIssuer.Text = Server.HtmlEncode(issuer);
        litSubject.Text = Server.HtmlEncode(subject);
        litThumbprint.Text = Server.HtmlEncode(thumbprint);
        litFriendlyName.Text = Server.HtmlEncode(friendlyName);
        litValidFrom.Text = cert.GetEffectiveDateString();
        litValidTo.Text = cert.GetExpirationDateString();
    }

    public string Certificate
    {
        // Reading this before any value has been set throws, because the view-state entry is null.
        get { return ViewState["certificate"].ToString(); }
        set
        {
            var currentValue = ViewState["certificate"];
            // An unchanged thumbprint skips the store search and the refill, so repeated
            // pre-renders with the same selection do no extra work.
            if (currentValue != null && currentValue.ToString() == value)
                return;

            // The value is stored before the search. If no certificate matches, it is still
            // remembered and the literals keep whatever they showed before.
            ViewState["certificate"] = value;

            // When no store name is given, X509Store opens the local machine's "My" store, so
            // certificates kept only in other stores are not found here.
            X509Store store = new X509Store(StoreLocation.LocalMachine);

            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 storeCertificate in store.Certificates)
            {
                if (storeCertificate.Thumbprint == value)
                {
                    CertificateInfo(storeCertificate);
                    break;
                }
            }
            store.Close();
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Running at PreRender picks up a selection stored in the page's view state by event
        // handlers earlier in the same request. If there is none, nothing changes.
        var selectedThumbprint = CurrentPage.PageViewState["sel_certificate"];
        if (selectedThumbprint != null)
            Certificate = selectedThumbprint.ToString();
    }
}
