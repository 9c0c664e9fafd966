/*
 * Base page for pages that host web-part user controls. It gives them a lazily created IIS handle,
 * access to its view state, a shared control slot and a message that shows itself.
 */
using Microsoft.Web.Administration;
using System.Web;
using System.Web.Hosting;
using System.Web.Security;
using System.Web.Configuration;
using System.Web.UI;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Net.Mail;
using System.Data.SqlClient;

public class WebPartsHolderPage : System.Web.UI.Page
{
    private ManagedIIS _iis;
    public ManagedIIS IIS
    {
        get
        {
            // Fetched on first access and reused for the rest of this page instance.
            if(_iis == null)
            {
                _iis = ManagedIISProvider.GetIIS();
            }

            return _iis;
        }
    }

    public StateBag PageViewState
    {
        get
        {
            // Exposes the protected ViewState so that controls on this page can store values in
            // it.
            return this.ViewState;
        }
    }

    public UserControl SharedControl { get; set; }

    public void ShowAppMessageAutoHide(string message)
    {
        string msgScript = "$('#app-message-autohide').html(\"" + HttpUtility.JavaScriptStringEncode(message.Replace("\n", "<br/>")) + "\").show('fast');";
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, GetType(), "app-message-autohide", msgScript, true);
    }
}
