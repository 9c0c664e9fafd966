/*
 * Loads, tests and saves the basic settings of one virtual directory. The actions panel calls
 * GetVirtualDirectoryInfo, which loads the site name, parent application path, alias, physical
 * path and connect-as account from the server. It stores the password SimpleAES-encrypted, and the
 * site ID, application path and virtual path in hidden fields. On postback, btnOK_Click rebuilds
 * the target from those hidden fields instead of the query string, decrypts the password and
 * saves. linkBtnTestSettings_Click lists the folder under the stored account, and Page_PreRender
 * sets the authentication label from the hidden username.
 */
using System;
using System.Security.Principal;
using Microsoft.Web.Administration;

public partial class web_parts_SiteViewVirtualDirs_BasicSettings : WebPartUserControl
{
    private bool pathExists(string path)
    {
        // Environment variables are expanded before the check, so a path like "%SystemDrive%\site"
        // is tested with the variable replaced by its value.
        path = System.Environment.ExpandEnvironmentVariables(path);
        return System.IO.Directory.Exists(path);
    }

    public void GetVirtualDirectoryInfo(long siteID, string appPath, string virtualPath)
    {
        Site siteInfo = IIS.GetSiteInfo(siteID);
        
        litSiteName.Text = Server.HtmlEncode(siteInfo.Name);
        litPath.Text = Server.HtmlEncode(appPath);
        // Only leading and trailing slashes go, so "/images/icons/" becomes "images/icons".
        this.tbAlias.Text = virtualPath.Trim("/".ToCharArray());

        VirtualDirectory vDirInfo = IIS.GetVirtualDirectoryInfo(siteID, appPath, virtualPath);
        tbVirDirBasicSettingsPhysicalPath.Text = vDirInfo.PhysicalPath;

        string password = vDirInfo.Password;

        // An empty password stays empty, which lets the test and save handlers skip decryption.
        if (password.Length > 0)
        {
            password = new SimpleAES().Encrypt(password);
        }

        hfVirDirBasicSettingsConnectAsUsername.Value = vDirInfo.UserName;
        hfVirDirBasicSettingsConnectAsPassword.Value = password;

        // btnOK_Click reads these three fields, so the save targets the directory loaded here.
        this.hfSiteID.Value = siteID.ToString();
        this.hfAppPath.Value = appPath;
        this.hfVirtualPath.Value = virtualPath;
    }

    private void SetAuthType(string username)
    {
        // Null, empty or whitespace-only names all count as pass-through.
        if (username != null && username.Trim() != "")
        {
            spanAuthenticationType.InnerHtml = "Connect as '" + Server.HtmlEncode(username) + "'";
        }
        else
        {
            spanAuthenticationType.InnerHtml = "Pass-through authentication";
        }
    }

    /// <summary>
    /// Runs after the event handlers, so the label matches any username they changed in this
    /// request.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        SetAuthType(hfVirDirBasicSettingsConnectAsUsername.Value);
    }
    protected void linkBtnTestSettings_Click(object sender, EventArgs e)
    {
        string physicalPath = tbVirDirBasicSettingsPhysicalPath.Text.Trim();

        // 'No Authentication' 
        if (hfVirDirBasicSettingsConnectAsUsername.Value == "")
        {
            Alert("<span class='glyphicon glyphicon-question-sign color-yellow'></span> Cannot verify pass-through authentication, only custom user accounts are supported.", "Test Settings Message");
        }
        else // 'Custom Authentication'
        {
            string virDirUsername = hfVirDirBasicSettingsConnectAsUsername.Value;
            string virDirPassword = hfVirDirBasicSettingsConnectAsPassword.Value;
            string decryptedvirDirPassword = null;

            // With no stored password the decrypted value stays null and is passed to Impersonator
            // that way.
            if (virDirPassword.Length > 0)
            {
                decryptedvirDirPassword = (new SimpleAES()).Decrypt(virDirPassword);
            }



            bool accessConfirmed = false;
            string message = "";
            
            // Expanded the same way pathExists does, so the test and the save check the same
            // folder.
            physicalPath = Environment.ExpandEnvironmentVariables(physicalPath);
            
            if (!System.IO.Directory.Exists(physicalPath))
            {
                Alert("<span class='glyphicon glyphicon-remove-circle color-red'></span> The path does not exist.", "Test Settings Message");
                return;
            }

            try
            {
                // The folder listing runs under the given account; an access failure throws and is
                // caught below.
                using (new Impersonator(virDirUsername, "", decryptedvirDirPassword))
                {
                    System.IO.Directory.GetFiles(physicalPath);
                    accessConfirmed = true;
                }
            }
            catch (Exception exc)
            {
                message = exc.Message.Replace("\n", "<br/>").Replace("\r", "");
            }

            if (!accessConfirmed)
            {
                Alert("<span class='glyphicon glyphicon-remove-circle color-red'></span> " + message, "Test Settings Failed");
                return;
            }

            Alert("<span class='glyphicon glyphicon-ok-circle color-green'></span> The specified user credentials are authorized to access the specified physical path.", "Test Settings Message");
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        // Throws if hfSiteID is empty, which happens when GetVirtualDirectoryInfo was not called
        // in an earlier request.
        long siteID = Int64.Parse(hfSiteID.Value);
        string appPath = hfAppPath.Value;
        string virtualPath = hfVirtualPath.Value;
        string physicalPath = tbVirDirBasicSettingsPhysicalPath.Text.Trim();
        string username = hfVirDirBasicSettingsConnectAsUsername.Value.Trim(); ;
        string password = hfVirDirBasicSettingsConnectAsPassword.Value;

        if (password.Length > 0)
        {
            password = (new SimpleAES()).Decrypt(password);
        }

        // An empty path or a missing folder stops here with an alert, before anything is changed.
        if (physicalPath.Length == 0 || !pathExists(physicalPath))
        {
            Alert("Invalid application physical path", "Application Message");
            return;
        }

        ActionWithErrorHandling(delegate
        {
            IIS.EditVirtualPath(siteID, appPath, virtualPath, physicalPath, username, password);
            // Runs only after a successful edit; clearing both entries makes the list reload and
            // drops the selection.
            this.CurrentPage.PageViewState["VirtualDirectories"] = null;
            this.CurrentPage.PageViewState["selected_dir"] = null;
            this.FullPostBack();
        }, "");
    }
}
