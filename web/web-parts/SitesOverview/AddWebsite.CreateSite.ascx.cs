/*
 * Handles the add-website form. A test button checks the entered physical path and connect-as
 * credentials. The OK button validates the port, builds an IIS binding string and creates the
 * site. Credentials come from hidden fields rather than text boxes, and both handlers trim every
 * input before use. Creation runs inside ActionWithErrorHandling with a success message naming the
 * site: it checks the path again, adds the site, flushes configuration and forces a full postback,
 * and the form fields are cleared afterwards.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Microsoft.Web.Administration;
using CalsaNo;
using System.Security.AccessControl;
using System.DirectoryServices.AccountManagement;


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

    protected void linkBtnTestSettings_Click(object sender, EventArgs e)
    {
        if (!Page.IsValid)
            return;

        string addWebsitePhysicalPath = tbAddWebsitePhysicalPath.Text.Trim();

        try
        {
            // Check whether the specified physical path is valid
            if (!IIS.IsValidPhysicalPath(addWebsitePhysicalPath))
            {
                Alert("Enter a valid Physical path.", "Application Message");
                return;
            }

            // The connect-as credentials are read from hidden fields, so an unset field reaches
            // TestSettings as an empty string.
            string connectAsUser = hfConnectAsUsername.Value.Trim();
            string connectAsPwd = hfConnectAsPassword.Value.Trim();
            string message = null;

            // TestSettings writes its result text into message by reference, and that text is
            // shown whether the test passes or not.
            if (Security.TestSettings(addWebsitePhysicalPath, connectAsUser, connectAsPwd, ref message))
                Alert(message, "Application Message");
            else
                Alert(message, "Application Message");
            return;
        }
        catch (Exception ex)
        {
            // Any exception from the path check or the test is shown to the user with its message
            // instead of propagating.
            Alert("Specified settings are invalid. Please refer '" + ex.Message + "'", "Application Message");
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        if (!Page.IsValid)
            return;

        string siteName = tbSiteName.Text.Trim();
        string addWebsiteApplicationPool = tbAddWebsiteApplicationPool.Text.Trim();
        string addWebsitePhysicalPath = tbAddWebsitePhysicalPath.Text.Trim();
        string protocol = ddlProtocol.SelectedValue.Trim();
        // A blank IP address becomes the wildcard, so a blank IP, port 80 and no host give the
        // binding "*:80:".
        string ipAddress = string.IsNullOrEmpty(tbIpAddress.Text.Trim()) ? "*" : tbIpAddress.Text.Trim();
        string port = tbPort.Text.Trim();
        string hostName = tbHostName.Text.Trim();
        string bindingInfo = String.Format("{0}:{1}:{2}", ipAddress, port, hostName);
        bool requireSni = cbRequireServerNameIndication.Checked;
        string certificate = ddlCertificate.SelectedValue.Trim();
        bool startSite = cbStartImmediately.Checked;
        string bindingProtocol = "http";
        string connectAsUsername = hfConnectAsUsername.Value.Trim();
        string connectAsPassword = hfConnectAsPassword.Value.Trim();

        // Host name is an optional value
        int portValue;

        // The port is parsed before any range check, so text such as "80a" stops here, while "0"
        // parses and is rejected by the range check below.
        if (!int.TryParse(port, out portValue))
        {
            Alert("Enter valid Int32 value for 'Port'", "Application Message");
            return;
        }

        if (portValue < 1 || portValue > 65535)
        {
            Alert("The value is not in the valid range for the property 'Port'. The valid range is 1 through 65535.", "Application Message");
            return;
        }

        // If the specified protocol is http
        // then we don't have to check for the
        // certificate
        if (protocol == "http")
        {
            bindingInfo = String.Format("{0}:{1}:{2}", ipAddress, port, hostName);
            bindingProtocol = "http";
            // For http the selected certificate and the SNI flag are overwritten, so no
            // certificate choice from the form reaches the binding.
            certificate = "0000000000000000000000000000000000000000";
            requireSni = false;
        }
        else if (protocol == "https")
        {
            // The host name is kept in an https binding only when SNI is required: a blank IP,
            // port 443 and host "shop" give "*:443:" with SNI off and "*:443:shop" with SNI on.
            bindingInfo = String.Format("{0}:{1}:{2}", ipAddress, port, requireSni ? hostName : "");
            bindingProtocol = "https";
        }

        // creating new site

        ActionWithErrorHandling(() =>
        {
            try
            {
                // Check whether the specified physical path is valid
                if (!IIS.IsValidPhysicalPath(addWebsitePhysicalPath))
                {
                    Alert("Enter a valid Physical path.", "Application Message");
                    return;
                }

                IIS.AddWebsite(
                    siteName,
                    addWebsiteApplicationPool,
                    addWebsitePhysicalPath,
                    bindingProtocol,
                    bindingInfo,
                    certificate,
                    requireSni,
                    startSite,
                    connectAsUsername,
                    connectAsPassword
                    );

                // Pending configuration changes are flushed after the site is added and before the
                // full postback refreshes the page.
                IIS.FlushConfigurationChanges();

                FullPostBack();

            }
            catch (Exception ex)
            {
                // Failures inside the lambda are caught here, so they show this alert instead of
                // reaching ActionWithErrorHandling.
                Alert("Specified settings are invalid. Please refer '" + ex.Message + "'", "Application Message");
            }
        }, String.Format("Site '{0}' sucessfully created.", siteName));

        // The fields are cleared once ActionWithErrorHandling returns, including after a failed
        // path check or a caught error, since those paths end inside the lambda.
        tbBindingInfo.Text = "";
        tbSiteName.Text = "";
        tbAddWebsitePhysicalPath.Text = "";
    }
}
