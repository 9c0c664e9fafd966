/*
 * Mirrors the ASP.NET session state section for the scope getConfigElements resolves, in three
 * groups: general settings, state server settings and SQL Server settings. The constructor loads
 * all thirteen attributes at once. Save writes all thirteen back in one commit whatever Mode is
 * selected, so settings for stores that are not in use are carried through as they were loaded.
 * Load and Save each open their own ServerManager.
 */
using System;
using System.Web.UI;
using System.Web;
using Microsoft.Web.Administration;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.Web.SessionState;
using System.Threading;

public class SessionStateModule : IISModule
{
    public SessionStateMode Mode { get; set; }
    public HttpCookieMode Cookieless { get; set; }
    public string CookieName { get; set; }
    public bool RegenerateExpiredSessionId { get; set; }
    public TimeSpan Timeout { get; set; }
    public bool UseHostingIdentity { get; set; }
    public bool CompressionEnabled { get; set; }

    /// <summary>
    /// Connection settings used when Mode is StateServer.
    /// </summary>
    public string StateConnectionString { get; set; }
    public TimeSpan StateNetworkTimeout { get; set; }

    /// <summary>
    /// Settings used when Mode is SQLServer.
    /// </summary>
    public bool AllowCustomSqlDatabase { get; set; }
    public TimeSpan SqlCommandTimeout { get; set; }
    public string SqlConnectionString { get; set; }
    public TimeSpan SqlConnectionRetryInterval { get; set; }

    public SessionStateModule()
    {
        _sectionPath = "system.web/sessionState";
        Load();
    }

    protected void Load()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            // Each value-type line is an unboxing cast. A stored type that differs from the
            // target, such as a boxed int cast to TimeSpan, throws InvalidCastException and aborts
            // construction.
            Mode = (SessionStateMode)section.GetAttributeValue("mode");
            Cookieless = (HttpCookieMode)section.GetAttributeValue("cookieless");
            CookieName = (string)section.GetAttributeValue("cookieName");
            RegenerateExpiredSessionId = (bool)section.GetAttributeValue("regenerateExpiredSessionId");
            Timeout = (TimeSpan)section.GetAttributeValue("timeout");
            UseHostingIdentity = (bool)section.GetAttributeValue("useHostingIdentity");
            CompressionEnabled = (bool)section.GetAttributeValue("compressionEnabled");

            // A null attribute value casts to a null string without error. The value-type casts,
            // by contrast, throw when the value is null.
            StateConnectionString = (string)section.GetAttributeValue("stateConnectionString");
            StateNetworkTimeout = (TimeSpan)section.GetAttributeValue("stateNetworkTimeout");

            AllowCustomSqlDatabase = (bool)section.GetAttributeValue("allowCustomSqlDatabase");
            SqlCommandTimeout = (TimeSpan)section.GetAttributeValue("sqlCommandTimeout");
            SqlConnectionString = (string)section.GetAttributeValue("sqlConnectionString");
            SqlConnectionRetryInterval = (TimeSpan)section.GetAttributeValue("sqlConnectionRetryInterval");
        }
    }

    public void Save()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            // Every attribute is assigned whether or not it was changed, because Save does not
            // track which properties were edited.
            section.GetAttribute("mode").Value = Mode;
            section.GetAttribute("cookieless").Value = Cookieless;
            section.GetAttribute("cookieName").Value = CookieName;
            section.GetAttribute("regenerateExpiredSessionId").Value = RegenerateExpiredSessionId;
            section.GetAttribute("timeout").Value = Timeout;
            section.GetAttribute("useHostingIdentity").Value = UseHostingIdentity;
            section.GetAttribute("compressionEnabled").Value = CompressionEnabled;

            section.GetAttribute("stateConnectionString").Value = StateConnectionString;
            section.GetAttribute("stateNetworkTimeout").Value = StateNetworkTimeout;

            section.GetAttribute("allowCustomSqlDatabase").Value = AllowCustomSqlDatabase;
            section.GetAttribute("sqlCommandTimeout").Value = SqlCommandTimeout;
            section.GetAttribute("sqlConnectionString").Value = SqlConnectionString;
            section.GetAttribute("sqlConnectionRetryInterval").Value = SqlConnectionRetryInterval;

            // Commits all thirteen attributes together, then sleeps for ManagedIIS.ThreadSleepMs.
            manager.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }
}
