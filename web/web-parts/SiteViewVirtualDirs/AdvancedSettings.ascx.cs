/*
 * Loads one virtual directory's path, connect-as credentials and logon method from IIS into this
 * dialog, and writes edits back when OK is clicked. GetVirtualDirectoryInfo must run first. It
 * stores the site ID, application path, virtual path and credentials in hidden fields, and
 * btnOK_Click reads them on the later postback. The password crosses that round trip only in
 * SimpleAES-encrypted form. After a save, the cached directory list and the selection are cleared
 * so the Details grid fetches fresh data.
 */
using System;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;

public partial class web_parts_SiteViewVirtualDirs_AdvancedSettings : WebPartUserControl
{
    public void GetVirtualDirectoryInfo(long siteID, string appPath, string virtualPath)
    {
        Site siteInfo = IIS.GetSiteInfo(siteID);

        VirtualDirectory vDirInfo = IIS.GetVirtualDirectoryInfo(siteID, appPath, virtualPath);

        this.tbVirtualPath.Text = virtualPath.Trim();
        tbVirDirAdvancedPhysicalPath.Text = vDirInfo.PhysicalPath;

        string password = vDirInfo.Password;

        // An empty password is left empty rather than encrypted, so btnOK_Click's matching length
        // check never hands Decrypt an empty string.
        if (password.Length > 0)
        {
            password = (new SimpleAES()).Encrypt(password);
        }

        hfVirDirAdvancedConnectAsUsername.Value = vDirInfo.UserName;
        hfVirDirAdvancedConnectAsPassword.Value = password;

        tbVirDirAdvancedCredentials.Text = vDirInfo.UserName;

        // Clearing the selection first leaves exactly one item selected, which a DropDownList
        // requires. The item text must match the LogonMethod enum name exactly.
        ddlLogonType.SelectedIndex = -1;
        ddlLogonType.Items.FindByText(vDirInfo.LogonMethod.ToString()).Selected = true;

        hfSiteID.Value = siteID.ToString();
        hfAppPath.Value = appPath;
        hfVirtualPath.Value = virtualPath;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The HTML attribute stops typing in the browser but, unlike the ReadOnly property, still
        // lets ASP.NET accept the posted value, so btnOK_Click reads whatever script placed in the
        // box.
        tbVirDirAdvancedPhysicalPath.Attributes.Add("readonly", "readonly");
        tbVirDirAdvancedCredentials.Attributes.Add("readonly", "readonly");
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        long siteID = Int64.Parse(hfSiteID.Value);
        string appPath = hfAppPath.Value;
        string virtualPath = hfVirtualPath.Value;
        string physicalPath = tbVirDirAdvancedPhysicalPath.Text.Trim();
        string username = hfVirDirAdvancedConnectAsUsername.Value.Trim();
        string password = hfVirDirAdvancedConnectAsPassword.Value;
        if (password.Length > 0)
        {
            password = (new SimpleAES()).Decrypt(password);
        }
        string logonType = ddlLogonType.SelectedItem.Text.Trim();

        ActionWithErrorHandling(delegate
        {
            IIS.EditVirtualPathAdvanced(siteID, appPath, virtualPath, physicalPath, username, password, logonType);
            // Nulling this key makes the Details control's VirtualDirectories getter reload from
            // IIS instead of showing the pre-edit list.
            this.CurrentPage.PageViewState["VirtualDirectories"] = null;
            this.CurrentPage.PageViewState["selected_dir"] = null;
            this.FullPostBack();
        }, "");
    }
}
