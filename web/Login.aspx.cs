/*
 * Login page that checks a username and password against local machine accounts, then requires
 * membership in one of the groups listed in "login-valid-groups" when that setting is non-empty.
 * On success it stores the encrypted username in an HttpOnly "UserID" cookie and redirects to
 * ManageModules.aspx. On first load it warms up the IIS provider, showing an error panel instead
 * of the login panel if that fails, and prefills the username from the Windows identity. Messages
 * reach the user as bootbox dialogs registered as startup scripts.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Login : System.Web.UI.Page
{
    protected TextBox tbUsername;
    protected TextBox tbPassword;
    protected PlaceHolder phNoSsl;
    protected UpdatePanel updPnl;
    protected Literal litException;
    protected PlaceHolder phBadIdentity;
    protected System.Web.UI.HtmlControls.HtmlForm mainForm;

    /// <summary>
    /// Action that handles exceptions and displays them to the user
    /// </summary>
    /// <param name="a">Action</param>
    public void ActionWithErrorHandling(Action a, string customError = "")
    {
        try
        {
            a();
        }
        catch (Exception ex)
        {
            string err;
            // A non-empty customError replaces the exception message; only the exception text is
            // HTML-encoded and has carriage returns removed.
            if (customError.Length > 0)
            {
                err = customError.Replace("\n", "<br/>");
            }
            else
            {
                err = Server.HtmlEncode(ex.Message).Replace("\n", "<br/>").Replace("\r", "");
            }
            string s = "bootbox.dialog({message:\"" + err + "\", title:\"Application Error\"});";
            // Registered under key "appError", so within one response only the first error dialog
            // with that key is emitted.
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "appError", s, true);
        }
    }

    public void Alert(string message, string title = "Application Message")
    {
        string s = "bootbox.dialog({message:\"" + message.Replace("\n", "<br/>") + "\", title:\"" + title + "\"});";
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "appMessage", s, true);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The no-SSL notice shows whenever the request is not over HTTPS, postbacks included.
        phNoSsl.Visible = !Request.IsSecureConnection;
        if (!IsPostBack)
        {
            // Warm up
            try
            {
                // Failure here hides the login panel and shows the encoded exception message.
                ManagedIISProvider.GetIIS().Init();
                phBadIdentity.Visible = false;
                updPnl.Visible = true;
            }
            catch (Exception ex)
            {
                phBadIdentity.Visible = true;
                updPnl.Visible = false;
                litException.Text = Server.HtmlEncode(ex.Message);
            }
            // Set login name prefiled
            try
            {
                string name = Request.LogonUserIdentity.Name;
                // Strips a domain prefix: "DOMAIN\alice" becomes "alice".
                if (name.Contains("\\"))
                    name = name.Substring(name.LastIndexOf("\\") + 1);

                tbUsername.Text = name;
            }
            catch { }

        }
    }


    public List<string> GetGroupNames(string userName)
    {
        //create your principal context
        PrincipalContext pc = new PrincipalContext(ContextType.Machine);

        var result = UserPrincipal.FindByIdentity(pc, userName).GetGroups(pc);
        List<string> ret = new List<string>();
        // Group names are collected as each group's SamAccountName, which the configured names are
        // compared against.
        result.ToList().ForEach(sr => { ret.Add(sr.SamAccountName); });
        return ret;

    }

    protected void Login_Click(object sender, EventArgs e)
    {
        string username = tbUsername.Text.Trim();
        string password = tbPassword.Text.Trim();
        if (username.Length == 0)
        {
            Alert("Enter your username");
            return;
        }
        if (password.Length == 0)
        {
            Alert("Enter your password");
            return;
        }

        bool UserAuthOK;
        using (var pc = new PrincipalContext(ContextType.Machine))
        {
            UserAuthOK = pc.ValidateCredentials(username, password);
        }

        if (!UserAuthOK)
        {
            Alert("Invalid username/password");
            return;
        }
        else
        {
            List<string> memberOfGroups = GetGroupNames(username);
            string validGroups = string.Empty;
            if (ConfigurationManager.AppSettings["login-valid-groups"] != null)
                validGroups = ConfigurationManager.AppSettings["login-valid-groups"].Trim();

            bool MemberOfRequiredGroup = false;
            if (validGroups.Length > 0)
            {
                // Setting "Administrators, WebAdmins" yields two names, each trimmed; the match is
                // exact and case-sensitive, and the first hit stops the loop.
                string[] groupNames = validGroups.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string g in groupNames)
                {
                    if (memberOfGroups.Contains(g.Trim()))
                    {
                        MemberOfRequiredGroup = true;
                        break;
                    }
                }
            }
            else
            {
                // With the setting missing or blank, any user with valid credentials is admitted.
                MemberOfRequiredGroup = true;
            }

            if (!MemberOfRequiredGroup)
            {
                Alert("User does not belong to any of enabled groups defined in configuration file");
                return;
            }

             var aes = new SimpleAES();
            string encrypted = aes.Encrypt(username);
            HttpCookie cookie = new HttpCookie("UserID", encrypted);
            cookie.HttpOnly = true;
            // The cookie is marked Secure only when the login itself came over HTTPS.
            cookie.Secure = Request.IsSecureConnection;
            Response.Cookies.Add(cookie);
            // Redirect ends the response, so nothing after it in this handler runs.
            Response.Redirect("ManageModules.aspx");

        }

    }
}
