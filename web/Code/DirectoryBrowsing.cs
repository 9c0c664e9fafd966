/*
 * Holds whether directory listings are enabled and which columns they show. Both values are loaded
 * from the resolved directoryBrowse section when the object is constructed and are committed back
 * on Save.
 */
using System;
using System.Web.UI;
using System.Web;
using Microsoft.Web.Administration;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.Web.SessionState;
using System.Threading;

public class DirectoryBrowsing : IISModule
{
    /// <summary>
    /// The bit values combine with |; for example, Date | Size gives 2 + 8 = 10. No member is named
    /// for the value 1.
    /// </summary>
    [Flags]
    public enum DirectoryBrowsingFlags
    {
        None = 0,
        Date = 2,
        Time = 4,
        Size = 8,
        Extension = 16,
        LongDate = 32
    }

    public bool Enabled { get; set; }
    public DirectoryBrowsingFlags ShowFlags { get; set; }

    public DirectoryBrowsing()
    {
        _isMixedConfiguration = true;
        _sectionPath = "system.webServer/directoryBrowse";
        Load();
    }

    protected void Load()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            Enabled = (bool)section.GetAttributeValue("enabled");
            // The boxed attribute is cast directly to the flags enum. The value is kept as read,
            // so any bits outside the named members survive in the property and are written back
            // unchanged.
            ShowFlags = (DirectoryBrowsingFlags)section.GetAttributeValue("showFlags");
        }
    }

    public void Save()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            section.GetAttribute("enabled").Value = Enabled;
            section.GetAttribute("showFlags").Value = ShowFlags;

            manager.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }
}
