/*
 * Edits a site's default connect-as credentials and logon method for its virtual directories.
 * Setting SiteID loads those defaults from IIS into the controls and keeps the ID in ViewState, so
 * btnOK_Click can reuse it on postback. The password stays SimpleAES-encrypted in a hidden field
 * between requests and is decrypted just before IIS.SetVirtualDirectoryDefaults.
 */
using System;
using Microsoft.Web.Administration;

public partial class web_parts_SiteViewVirtualDirs_VirtualDirectoryDefaults : WebPartUserControl
{
    public long SiteID
    {
        set
        {
            this.ViewState["siteid"] = value;
            VirtualDirectoryDefaults defaults = IIS.GetVirtualDirectoryDefaults(value);
            SetControlValues(defaults);
        }
        // Unboxing the stored value throws if SiteID is read before it was ever set on this
        // control.
        get { return (long)this.ViewState["siteid"]; }
    }

    private void SetControlValues(VirtualDirectoryDefaults defaults)
    {
        string username = defaults.UserName;

        string password = defaults.Password;

        if (password.Length > 0)
        {
            password = new SimpleAES().Encrypt(password);
        }

        hfVirDirDefaultsConnectAsUsername.Value = username;
        hfVirDirDefaultsConnectAsPassword.Value = password;

        tbVirDirDefaultsCredentials.Text = username;

        ddlLogonType.SelectedIndex = -1;
        // Matching is done on item Value here, so each item's Value must equal a LogonMethod enum
        // name.
        ddlLogonType.Items.FindByValue(defaults.LogonMethod.ToString()).Selected = true;


    }

    protected void Page_Load(object sender, EventArgs e)
    {
        tbVirDirDefaultsCredentials.Attributes.Add("readonly", "readonly");
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        string username = hfVirDirDefaultsConnectAsUsername.Value.Trim();
        string password = hfVirDirDefaultsConnectAsPassword.Value;

        // An empty password was never encrypted on load, so it is passed through unchanged.
        if (password.Length > 0)
        {
            password = (new SimpleAES()).Decrypt(password);
        }

        // The item's Text is sent, while loading matched its Value. A faithful round trip needs
        // both to carry the same logon method name.
        string logonType = ddlLogonType.SelectedItem.Text;

        ActionWithErrorHandling(delegate
        {
            IIS.SetVirtualDirectoryDefaults(SiteID, username, password, logonType);
            this.FullPostBack();
        }, "");
    }
}
