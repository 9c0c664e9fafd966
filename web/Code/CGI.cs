/*
 * Reads the server-wide CGI settings from IIS configuration into three properties when the object
 * is constructed, and writes them back on Save. Load and Save each open their own ServerManager
 * and find the section through the inherited getConfigElements. Edits made to the properties
 * between the two calls are applied to the configuration as it stands when Save runs.
 */
using System;
using System.Web.UI;
using System.Web;
using Microsoft.Web.Administration;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.Web.SessionState;
using System.Threading;

public class CGI : IISModule
{
    public TimeSpan Timeout { get; set; }
    public bool UseNewConsoleForEachInvocation { get; set; }
    public bool ImpersonateUser { get; set; }

    public CGI()
    {
        _isForApplicationHost = true;
        _sectionPath = "system.webServer/cgi";
        Load();
    }

    protected void Load()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            // These are unboxing casts, so a stored attribute whose type differs from the target
            // type throws InvalidCastException and the constructor fails.
            Timeout = (TimeSpan)section.GetAttributeValue("timeout");
            UseNewConsoleForEachInvocation = (bool)section.GetAttributeValue("createCGIWithNewConsole");
            ImpersonateUser = (bool)section.GetAttributeValue("createProcessAsUser");
        }
    }

    public void Save()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            section.GetAttribute("timeout").Value = Timeout;
            section.GetAttribute("createCGIWithNewConsole").Value = UseNewConsoleForEachInvocation;
            section.GetAttribute("createProcessAsUser").Value = ImpersonateUser;

            // All three attributes go out in one commit. The calling thread then blocks for
            // ManagedIIS.ThreadSleepMs before Save returns.
            manager.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }
}
