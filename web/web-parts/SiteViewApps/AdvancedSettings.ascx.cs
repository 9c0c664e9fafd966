/*
 * Loads and saves the advanced settings of one application in the site named by the siteID query
 * string. Setting SelectedApplication to "relative path|physical path" stores it in ViewState and
 * fills the form from the server's configuration for that application. The relative path goes into
 * a hidden field so that btnOK_Click can find the same application on a later postback. The
 * connect-as password reaches the page only as SimpleAES ciphertext and is decrypted again just
 * before saving. A successful save clears the cached application list and selection, then forces a
 * full postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;

public partial class web_parts_SiteViewApps_AdvancedSettings : WebPartUserControl
{
    /// <summary>
    /// Reading this before it is set throws, because ViewState holds null; setting it fills the
    /// dialog at once.
    /// </summary>
    public string SelectedApplication { get { return ViewState["SelectedApplication"].ToString(); } set { ViewState["SelectedApplication"] = value; GetApplicationInfo(value); } }

    private void GetApplicationInfo(string selectedApp)
    {
        // A value with no '|' throws when index 1 is read.
        string[] selectedAppParams = selectedApp.Split('|');

        string relativePath = selectedAppParams[0];
        string physicalPath = selectedAppParams[1];

        // btnOK_Click takes the path from this hidden field, not from the ViewState property.
        hfRelativePath.Value = relativePath;

        long siteID = Int64.Parse(Request.QueryString["siteID"]);
        
        Application application = IIS.GetApplicationInfo(siteID, relativePath);

        // Only the outer slashes are trimmed, so "/shop/api" is shown as "shop/api".
        tbVirtualPath.Text = application.Path.Trim('/');
        tbAppAdvancedAppPool.Text = application.ApplicationPoolName;
        tbAppAdvancedPhysicalPath.Text = application.VirtualDirectories[0].PhysicalPath;

        object enablePreload = application.GetAttributeValue("preloadEnabled");

        // A missing or non-Boolean attribute counts as false; "True" and "true" both count as
        // true.
        bool enablePreloadResult = (enablePreload != null && enablePreload.ToString().ToLower() == "true");

        // Index 0 means enabled and index 1 disabled, the same mapping btnOK_Click reads back.
        if (enablePreloadResult)
        {
            ddlPreloadEnabled.SelectedIndex = 0;
        }
        else
        {
            ddlPreloadEnabled.SelectedIndex = 1;
        }

        string connectAsUsername = application.VirtualDirectories[0].UserName;
        string connectAsPassword = application.VirtualDirectories[0].Password;

        // An empty password stays empty, so btnOK_Click skips decryption for it.
        if (connectAsPassword.Length > 0)
        {
            connectAsPassword = new SimpleAES().Encrypt(connectAsPassword);
        }

        hfAppAdvancedConnectAsUsername.Value = connectAsUsername;
        hfAppAdvancedConnectAsPassword.Value = connectAsPassword;

        tbAppAdvancedCredentials.Text = connectAsUsername;
        tbProtocols.Text = application.EnabledProtocols;

        // The old selection is cleared first so that only one item is selected. FindByValue
        // returns null when no item matches the logon method, and setting Selected on null throws.
        ddlLogonType.SelectedIndex = -1;
        ddlLogonType.Items.FindByValue(application.VirtualDirectories[0].LogonMethod.ToString()).Selected = true;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        tbAppAdvancedAppPool.Attributes.Add("readonly", "readonly");
        tbAppAdvancedPhysicalPath.Attributes.Add("readonly", "readonly");
        tbAppAdvancedCredentials.Attributes.Add("readonly", "readonly");
        tbVirtualPath.Attributes.Add("readonly", "readonly");
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        string appPool = tbAppAdvancedAppPool.Text.Trim();
        string physicalPath = tbAppAdvancedPhysicalPath.Text.Trim();
        string username = hfAppAdvancedConnectAsUsername.Value.Trim();
        string password = hfAppAdvancedConnectAsPassword.Value;

        if (password.Length > 0)
        {
            password = new SimpleAES().Decrypt(password);
        }

        string logonType = ddlLogonType.SelectedValue; // LogonType
        // Index 0 is the "enabled" entry set in GetApplicationInfo.
        bool enablePreload = (ddlPreloadEnabled.SelectedIndex == 0);
        string enabledProtocols = tbProtocols.Text.Trim();

        // Throws if siteID is missing or not numeric, before anything is saved.
        long siteID = Int64.Parse(Request.QueryString["siteID"]);
        string relativePath = hfRelativePath.Value;

        ActionWithErrorHandling(new Action(() =>
        {
            IIS.EditApplicationAdvancedSettings(siteID, relativePath, appPool, physicalPath, username, password, logonType, enablePreload, enabledProtocols);

            // These lines run only if the edit does not throw, so a failed save keeps the cached
            // list and selection.
            CurrentPage.PageViewState["apps"] = null;
            CurrentPage.PageViewState["selected_app"] = null;
            FullPostBack();
        }), "");
    }
}
