/*
 * Collects the account a site should connect as, inside a modal dialog. If the first option is
 * chosen, the credentials are cleared. Otherwise the username and password are checked against the
 * domain when the server has Active Directory, or against the local machine when it does not. The
 * password is then encrypted, and the name and cipher text are passed to client script. Checks run
 * in a fixed order and stop at the first failure with an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.AccessControl;
using Microsoft.Web.Administration;
using System.Management.Automation;
using System.Security.Principal;
using System.DirectoryServices.AccountManagement;

public class web_parts_SitesOverview_ConnectAs : WebPartUserControl
{
    protected HiddenField hfConnectAsCallerType;
    protected DropDownList ddlSelectUserType;
    protected TextBox tbUsername;
    protected TextBox tbPassword;
    protected TextBox tbPasswordConfirm;
    protected Button btnOK;
    protected UpdatePanel updPnlConnectAs;

    public string WebPartType
    {
        // Reading this before any value has been set throws, because the view-state entry is null.
        get { return ViewState["WebPartType"].ToString(); }
        set { ViewState["WebPartType"] = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registered on every load, including partial postbacks, so the client handler for the
        // user-type list runs again after each round trip.
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "ddlConnectAs", "selectUsertypeChanged();", true);
    }

    /// <summary>
    /// True only when the name is a user account of the store that the password is checked
    /// against (the domain or the machine); groups and unknown names return false.
    /// </summary>
    private bool UsernameExists(string name)
    {
        using (PrincipalContext pc = new PrincipalContext(IIS.ServerHasActiveDirectory ? ContextType.Domain : ContextType.Machine))
        {
            return UserPrincipal.FindByIdentity(pc, name) != null;
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        // Index 0 means no specific account is used. Empty strings clear any stored credentials
        // and close the modal without any validation.
        if (ddlSelectUserType.SelectedIndex == 0)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "setUsername",
                                                "setUsernamePassword(\"\",\"\"); $('#modal-connectas').modal('hide');", true);
            return;
        }
        var username = tbUsername.Text.Trim();
        // The password is not trimmed, unlike the username, so leading and trailing spaces are
        // part of it.
        var password = tbPassword.Text;
        var passwordConfirm = tbPasswordConfirm.Text;

        if (username.Length == 0)
        { Alert("Enter user name.", "Application Message"); return; }
        if (password != passwordConfirm)
        { Alert("The specified passwords do not match.", "Application Message"); return; }

        // Checking that the name exists before validating the password lets an unknown name and a
        // wrong password produce different messages.
        if (!UsernameExists(username))
        { Alert("The specified username does not exist.", "Application Message"); return; }

        bool validCredentials;

        // Uses the same context choice as UsernameExists, so both checks look at the same account
        // store.
        using (PrincipalContext pc = new PrincipalContext(IIS.ServerHasActiveDirectory ? ContextType.Domain : ContextType.Machine))
        {
            validCredentials = pc.ValidateCredentials(username, password);
        }

        if (!validCredentials)
        { Alert("The specified password is invalid. Type a new password", "Application Message"); return; }

        SimpleAES simpleAES = new SimpleAES();
        // The page script receives only this encrypted form of the password.
        var encryptedPassword = simpleAES.Encrypt(password);

        // JavaScriptStringEncode stops quotes or backslashes in the name or cipher text from
        // ending the JavaScript string literals early.
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "setUsername",
                                            "setUsernamePassword(\"" + HttpUtility.JavaScriptStringEncode(username) + "\", \"" + HttpUtility.JavaScriptStringEncode(encryptedPassword) + "\"); $('#modal-connectas').modal('hide');", true);
    }
}
