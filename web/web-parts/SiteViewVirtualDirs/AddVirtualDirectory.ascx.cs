/*
 * Adds a virtual directory under a site's first application and lets the user check connect-as
 * credentials against the folder first. The first load reads siteID, shows the site name and
 * application path, and keeps that path in hfPath for btnOK_Click. Connect-as credentials arrive
 * in hidden fields, and the password is decrypted with SimpleAES on the server before it is used.
 * Test Settings impersonates the user and lists the folder's files. OK validates the alias and
 * path, calls IIS.AddVirtualDirectory, clears the stored list and selection, and forces a full
 * postback.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using Microsoft.Web.Administration;

public partial class web_parts_SiteViewVirtualDirs_AddVirtualDirectory : WebPartUserControl
{
    #region Helper Functions
    private void SetAuthType(string username)
    {
        // A blank or whitespace-only username counts as pass-through; the name is HTML-encoded
        // because it goes into InnerHtml.
        if ((username != null) && (username.Trim() != ""))
        {
            spanAuthenticationType.InnerHtml = "Connect as '" + Server.HtmlEncode(username) + "'";
        }
        else
        {
            spanAuthenticationType.InnerHtml = "Pass-through authentication";
        }
    }

    private void GetSiteInfo(long siteID)
    {
        Site site = IIS.GetSiteInfo(siteID);

        litSiteName.Text = Server.HtmlEncode(site.Name);
        litPath.Text = Server.HtmlEncode(site.Applications[0].Path);
        // The raw path is kept across postbacks for btnOK_Click, while the literal holds only the
        // encoded text.
        hfPath.Value = site.Applications[0].Path;
    }
    #endregion
    #region Page Events
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
			// Read query string
			long siteID = -1;
			bool successSiteID = long.TryParse(Request.QueryString["siteID"], out siteID);

			// TryParse sets siteID to 0 on failure, so the success flag guards it; "abc" loads
			// nothing and "5" loads site 5.
			if (successSiteID && (siteID > -1))
			{
                GetSiteInfo(siteID);
            }

        }

        // This is registered on every load, postbacks included, so the tooltips are bound again
        // after each response.
        ScriptManager.RegisterStartupScript(Page, GetType(), "setTooltips", "$(\"input[type='text'][title]\").tooltip({ trigger: \"focus\" });", true);

        // This runs on every load so the label follows any username the client wrote into the
        // hidden field.
        SetAuthType(hfAddVirDirConnectAsUsername.Value);
    }
	protected void linkBtnTestSettings_Click(object sender, EventArgs e)
	{
		string physicalPath = tbAddVirDirPhysicalPath.Text.Trim();

		// This compares the untrimmed value, while btnOK_Click trims the username.
		if (hfAddVirDirConnectAsUsername.Value == "")
		{
			// Pass-through authentication i.e. anonymous access
			Alert("<span class='glyphicon glyphicon-question-sign color-yellow'></span> Cannot verify pass-through authentication, only custom user accounts are supported.", "Test Settings Message");
			return;
		}

		// Username and password
		string username = hfAddVirDirConnectAsUsername.Value;
		string password = hfAddVirDirConnectAsPassword.Value;

		string decryptedPassword = null;

		// Password is set
		if (password.Length > 0)
		{
			// An empty password leaves decryptedPassword null.
			decryptedPassword = (new SimpleAES()).Decrypt(password);
		}

		// Test credentials
		bool success = false;
		string errorMessage = "";

        // For example, %SystemDrive%\inetpub is expanded. The existence check then runs under the
        // process identity, before impersonation.
        physicalPath = Environment.ExpandEnvironmentVariables(physicalPath);

        if (!System.IO.Directory.Exists(physicalPath))
        {
            Alert("<span class='glyphicon glyphicon-remove-circle color-red'></span> The path does not exist.", "Test Settings Message");
            return;
        }

        try
        {
			// Listing the files as the impersonated user is the access test, with an empty domain;
			// any exception, including a failed logon, leaves success false.
			using (Impersonator impersonator = new Impersonator(username, "", decryptedPassword))
			{
                System.IO.Directory.GetFiles(physicalPath);
				success = true;
			}
		}
		catch (Exception ex)
		{
			// Newlines become <br/> and carriage returns are dropped so the message renders inside
			// the alert HTML.
			errorMessage = ex.Message.Replace("\n", "<br/>").Replace("\r", "");
		}

		if (!success)
		{
			Alert("<span class='glyphicon glyphicon-remove-circle color-red'></span> " + errorMessage, "Test Settings Failed");
			return;
		}

		Alert("<span class='glyphicon glyphicon-ok-circle color-green'></span> The specified user credentials are authorized to access the specified physical path.", "Test Settings Message");
	}

    private bool pathExists(string path)
    {
        // This expands a local copy only, so the caller's path keeps its variables.
        path = Environment.ExpandEnvironmentVariables(path);     
        return System.IO.Directory.Exists(path);
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        long siteID = long.Parse(Request.QueryString["siteID"]);
        string application = hfPath.Value;
        string alias = tbAlias.Text.Trim();
        // The path is passed to AddVirtualDirectory as typed; only the existence check sees it
        // expanded.
        string physicalPath = tbAddVirDirPhysicalPath.Text.Trim();
        string username = hfAddVirDirConnectAsUsername.Value.Trim();
        string password = hfAddVirDirConnectAsPassword.Value;
        // An empty password stays empty instead of being decrypted.
        if (password.Length > 0)
        {
            password = (new SimpleAES()).Decrypt(password);
        }

        // The alias is checked before the path, so only the first problem found is reported.
        if (alias.Length == 0)
        {
            Alert("Application Alias is missing", "Application Message");
            return;
        }

        if ((physicalPath.Length == 0) ||
            (!pathExists(physicalPath)))
        {
            Alert("Invalid application physical path", "Application Message");
            return;
        }

        // Try fo add new application and alert the status
        ActionWithErrorHandling(
            delegate()
            {
                // Add application
                IIS.AddVirtualDirectory(siteID, application, alias, physicalPath, username, password);

                // Reset state
                CurrentPage.PageViewState["VirtualDirectories"] = null;
                CurrentPage.PageViewState["selected_dir"] = null;

                // A full postback rebuilds the page, so the list is reloaded without the cleared
                // view state.
                FullPostBack();

            }
        );

    }
    #endregion

}
