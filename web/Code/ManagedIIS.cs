using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.Generic;
using Microsoft.Web.Administration;
using VirtualDirectory = Microsoft.Web.Administration.VirtualDirectory;
using System.DirectoryServices.AccountManagement;
using System.Diagnostics;
using System.IO;
using System.Web.Hosting;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Management.Automation;
using System.Collections.ObjectModel;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Wraps Microsoft.Web.Administration for the admin pages. Every method opens and disposes its own
/// ServerManager, so changes made in one call are never pending in another. The pool, site and
/// defaults lists are cached in HttpApplicationState, which all users of the web application share,
/// so a refresh by one request is seen by every other.
/// </summary>
public class ManagedIIS

{
    /// <summary>
    /// Pause in milliseconds after each CommitChanges, and in RestartSite between stop and start.
    /// It gives IIS time to apply the change before its state is read back or acted on.
    /// </summary>
    public const int ThreadSleepMs = 100;
    //List of characters not permitted in the application pool name
    private const string PoolInvalidChars = "\\/\"|<>:*?[]+=;,@&";

    //List of characters not permitted in the site start page
    private const string SiteInvalidChars = "\\/?;:@&=+$,|\"<>";

    //List of characters not permitted in the application alias
    private const string ApplicationInvalidChars = "\\/?;:@&=+$,|\"<>*";

    //List of characters not permitted in the virtual directory alias
    private const string VirtualDirectoryInvalidChars = "\\/?;:@&=+$,|\"<>*";


    public string MachineName { get; private set; }

    public string User { get; private set; }

    public bool CanAddApplicationPool { get; private set; }

    public bool CanRemoveApplicationPool { get; private set; }

    public bool ServerHasActiveDirectory { get; private set; }

    public CultureInfo ApplicationCultureInfo { get; private set; }

    /// <summary>
    /// Filled on first read, when the cache slot is empty, from a ServerManager that is disposed
    /// right after. Later reads return that same cached object until Init or the setter replaces
    /// it.
    /// </summary>
    public ApplicationPoolDefaults ApplicationPoolDefaults
    {
        get
        {
            HttpApplicationState app = HttpContext.Current.Application;
            if (app["app-pools-defaults"] == null)
            {
                using (ServerManager manager = new ServerManager())
                {
                    app["app-pools-defaults"] = manager.ApplicationPoolDefaults;
                }
            }

            return app["app-pools-defaults"] as ApplicationPoolDefaults;
        }
        private set
        {
            HttpApplicationState app = HttpContext.Current.Application;
            app["app-pools-defaults"] = value;
        }
    }


    /// <summary>
    /// Represents a collection of application pool information, including their IIS
    /// settings and runtime state.
    /// </summary>
    public ApplicationPool[] AppPools
    {
        // Lazily filled snapshot. The array holds pool objects taken from a ServerManager that is
        // already disposed, so it reflects the state at the last refresh, not live state.
        get
        {
            HttpApplicationState app = HttpContext.Current.Application;
            if (app["app-pools"] == null)
            {
                using (ServerManager manager = new ServerManager())
                {
                    // ToArray copies the collection into an array before the manager is disposed,
                    // so the cached value is a fixed list.
                    app["app-pools"] = manager.ApplicationPools.ToArray();
                }
            }

            return app["app-pools"] as ApplicationPool[];
        }
        private set
        {
            HttpApplicationState app = HttpContext.Current.Application;
            app["app-pools"] = value;
        }
    }

    /// <summary>
    /// Represents a collection of site information, including their IIS
    /// settings and runtime state.
    /// </summary>
    public Site[] Sites
    {
        // Same lazy caching as AppPools, under the "sites" key.
        get
        {
            HttpApplicationState app = HttpContext.Current.Application;
            if (app["sites"] == null)
            {
                using (ServerManager manager = new ServerManager())
                {
                    app["sites"] = manager.Sites.ToArray();
                }
            }

            return app["sites"] as Site[];
        }
        private set
        {
            HttpApplicationState app = HttpContext.Current.Application;
            app["sites"] = value;
        }
    }

    /// <summary>
    /// Returns a list of available protocols on the server except from http and https
    /// </summary>
    /// <returns>the list of available protocols on the server except from http and https</returns>
    public string[] GetAvailableProtocols()
    {
        List<string> protocols = new List<string>();
        using (ServerManager manager = new ServerManager())
        {
            Configuration config = manager.GetApplicationHostConfiguration();
            ConfigurationSection listenerAdaptersSection = config.GetSection("system.applicationHost/listenerAdapters");
            ConfigurationElementCollection listenerAdaptersCollection = listenerAdaptersSection.GetCollection();
            foreach (ConfigurationElement listenerAdapterElement in listenerAdaptersCollection)
            {
                // Names are trimmed and compared without regard to case, so "HTTP" and " https"
                // are also left out.
                string protocolName = listenerAdapterElement.Attributes["name"].Value.ToString().Trim();
                if (protocolName.ToLower() != "http" && protocolName.ToLower() != "https") protocols.Add(protocolName);
            }
        }
        return protocols.ToArray();
    }

    /// <summary>
    /// Returns true in case the server supports FTP protocol
    /// </summary>
    public bool IsFtpServerInstalled()
    {
        bool isFTPInstalled = false;
        using (ServerManager manager = new ServerManager())
        {
            Configuration config = manager.GetApplicationHostConfiguration();
            foreach (SectionGroup sg in config.RootSectionGroup.SectionGroups)
            {
                // This is a substring match on section group names, so any group whose name
                // contains "ftpServer" counts.
                if (sg.Name.Contains("ftpServer"))
                {
                    isFTPInstalled = true;
                    break;
                }

            }
        }
        return isFTPInstalled;
    }

    /// <summary>
    /// Gets an application pool by its name.
    /// </summary>
    /// <param name="poolName">The name of the pool.</param>
    public ApplicationPool GetApplicationPoolByName(string poolName)
    {
        using (ServerManager manager = new ServerManager())
        {
            return manager.ApplicationPools[poolName];
        }
    }

    /// <summary>
    /// Gets all the applications for a given application pool.
    /// </summary>
    public IEnumerable<Application> GetApplicationsForAppPool(string poolName)        
    {
        // This is an iterator. The ServerManager is opened only when enumeration starts, and it is
        // disposed when enumeration ends or the enumerator is disposed. Each new enumeration opens
        // a new manager.
        using (ServerManager manager = new ServerManager())
        {
            foreach (Site site in manager.Sites)
            {
                foreach (Application app in site.Applications)
                {
                    // Pool names are compared without regard to case.
                    if (app.ApplicationPoolName.ToLower() == poolName.ToLower())
                    {
                        yield return app;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns a list of all the applications running in the given pool. 
    /// If poolName is empty then returns a list of all the applications in the server.
    /// </summary>
    /// <param name="poolName">the application pool name</param>
    public List<ApplicationDetail> GetApplicationsDetailsForAppPool(string poolName)
    {
        List<ApplicationDetail> appList = new List<ApplicationDetail>();
        // A null, empty or whitespace-only name means every application on the server is listed.
        bool allPools = string.IsNullOrWhiteSpace(poolName);
        // For a single pool, the pool is looked up once and reused for every matching application.
        // Each lookup opens a separate ServerManager.
        ApplicationPool pool = allPools ? null : GetApplicationPoolByName(poolName);

        using (ServerManager manager = new ServerManager())
        {
            foreach (Site site in manager.Sites)
            {
                foreach (Application app in site.Applications)
                {
                    if (allPools || app.ApplicationPoolName.ToLower() == poolName.ToLower())
                    {
                        ApplicationDetail appDetail = new ApplicationDetail();
                        appDetail.VirtualPath = app.Path;
                        // The application's first virtual directory is taken as its physical path.
                        appDetail.PhysicalPath = app.VirtualDirectories[0].PhysicalPath;
                        appDetail.Site = site.Name;
                        appDetail.ApplicationPool = app.ApplicationPoolName;
                        if (allPools)
                        {
                            //since we are listing all the applications in the server we need to get the clr 
                            //version for each application's pool
                            pool = GetApplicationPoolByName(app.ApplicationPoolName);
                            if (pool != null)
                            {
                                appDetail.ApplicationPoolClrVersion = pool.ManagedRuntimeVersion;
                            }
                            else
                            {
                                appDetail.ApplicationPoolClrVersion = string.Empty;
                            }
                        }
                        else
                        {
                            appDetail.ApplicationPoolClrVersion = pool.ManagedRuntimeVersion;
                        }
                        appList.Add(appDetail);
                    }
                }
            }
        }
        return appList;
    }

    /// <summary>
    /// Returns a list of all the applications details for a given site.
    /// The list also contains the length of each application for the given site.
    /// </summary>
    /// <param name="siteID">the ID of the site</param>
    /// <param name="excludeRootApps">exclude the site root application detail but use it to calculate the length</param>
    public List<ApplicationDetail> GetApplicationsDetailsForSite(long siteID, bool excludeRootApps = true)
    {
        List<ApplicationDetail> appList = new List<ApplicationDetail>();
        using (ServerManager manager = new ServerManager())
        {
            // Single throws if no site has this ID.
            Site site = manager.Sites.Single(s => s.Id == siteID);
            foreach (Application app in site.Applications)
            {
                ApplicationDetail appDetail = new ApplicationDetail();
                appDetail.VirtualPath = app.Path;
                appDetail.PhysicalPath = app.VirtualDirectories[0].PhysicalPath;
                appDetail.Site = site.Name;
                appDetail.ApplicationPool = app.ApplicationPoolName;
                ApplicationPool pool = GetApplicationPoolByName(app.ApplicationPoolName);
                appDetail.ApplicationPoolClrVersion = pool != null ? pool.ManagedRuntimeVersion : string.Empty;
                // The root application "/" still gets a detail built, but it is only added to the
                // list when excludeRootApps is false.
                if (appDetail.VirtualPath != "/" || !excludeRootApps)
                {
                    appList.Add(appDetail);
                }
            }
        }
        return appList;
    }

    /// <summary>
    /// Modifies properties of an application pool.
    /// </summary>
    /// <param name="poolName">The name of the pool.</param>
    /// <param name="clrVersion">The .NET Common Language Runtime (CLR) version to be used.</param>
    /// <param name="pipelineMode">The mode to run all managed content.</param>
    /// <param name="startImmediately">Whether or not the pool needs to immedialtely start.</param>
    public void EditApplicationPool(string poolName, string clrVersion, ManagedPipelineMode pipelineMode, bool startImmediately)
    {
        // Settings are committed first. The pool state is then read after the pause, and the pool
        // is started or stopped only if it is not already in the wanted state.
        using (ServerManager manager = new ServerManager())
        {
            // Single throws when no pool has exactly this name; the match is case-sensitive.
            ApplicationPool pool = manager.ApplicationPools.Single(pn => pn.Name == poolName);
            pool.ManagedRuntimeVersion = clrVersion;
            pool.ManagedPipelineMode = pipelineMode;
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            if (startImmediately && pool.State != ObjectState.Started)
            {
                manager.ApplicationPools[poolName].Start();
            }
            else if (!startImmediately && pool.State != ObjectState.Stopped)
            {
                manager.ApplicationPools[poolName].Stop();
            }
            // Refreshes the shared cache so other requests see the change.
            AppPools = manager.ApplicationPools.ToArray();
        }
    }

    /// <summary>
    /// Adds a new application pool.
    /// </summary>
    /// <param name="poolName">The name of the pool being added.</param>
    private void addApplicationPool(string poolName)
    {
        // Adds a pool with library defaults only. AddWebsite uses this when the pool it is given
        // does not exist yet.
        using (ServerManager manager = new ServerManager())
        {
            manager.ApplicationPools.Add(poolName);
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            AppPools = manager.ApplicationPools.ToArray();
        }
    }

    /// <summary>
    /// Adds a new application pool.
    /// </summary>
    /// <param name="poolName">The name of the pool to be added.</param>
    /// <param name="clrVersion">The .NET Common Language Runtime (CLR) version to be used.</param>
    /// <param name="pipelineMode">The mode to run all managed content.</param>
    /// <param name="startImmediately">Whether or not the pool needs to immedialtely start.</param>
    public void AddApplicationPool(string poolName, string clrVersion, ManagedPipelineMode pipelineMode, bool startImmediately)
    {
        // Every character is checked before any change is made, so a bad name leaves IIS
        // untouched.
        foreach (char c in poolName.ToCharArray())
        {
            if (ManagedIIS.PoolInvalidChars.Contains(c.ToString()))
            {
                string msg = "The application pool name cannot contain the following characters:" + string.Join(", ", ManagedIIS.PoolInvalidChars.ToCharArray()) + ".";
                // Backslashes in the message are doubled, so the message text is escaped the way a
                // string literal would be. The same escaping is used for every validation message
                // in this class.
                msg = msg.Replace("\\", "\\\\");
                throw new ArgumentException(msg); ;
            }
        }
        using (ServerManager manager = new ServerManager())
        {
            // A duplicate pool name is not checked here, so the library or the commit decides what
            // happens.
            ApplicationPool ap = manager.ApplicationPools.Add(poolName);
            ap.ManagedRuntimeVersion = clrVersion;
            ap.ManagedPipelineMode = pipelineMode;
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs); //allow IIS to update

            if (startImmediately)
            {
                manager.ApplicationPools[poolName].Start();
            }
            else
            {
                // When startImmediately is false the new pool is explicitly stopped.
                manager.ApplicationPools[poolName].Stop();
            }

            AppPools = manager.ApplicationPools.ToArray();
        }
    }

    /// <summary>
    /// Remove the application pool.
    /// </summary>
    /// <param name="poolName">The name of the pool to remove.</param>
    public void RemoveApplicationPool(string poolName)
    {
        using (ServerManager manager = new ServerManager())
        {
            // Single throws if no pool matches the name exactly.
            manager.ApplicationPools.Remove(manager.ApplicationPools.Single(pool => pool.Name == poolName));
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            AppPools = manager.ApplicationPools.ToArray();
        }
    }

    /// <summary>
    /// Start the application pool.
    /// </summary>
    /// <param name="poolName">The name of the pool to start.</param>
    public void StartApplicationPool(string poolName)
    {
        using (ServerManager manager = new ServerManager())
        {
            // The indexer is used here instead of Single, so a missing pool shows up as a null
            // result rather than a "no match" exception.
            manager.ApplicationPools[poolName].Start();
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            AppPools = manager.ApplicationPools.ToArray();
        }
    }

    /// <summary>
    /// Stop the application pool.
    /// </summary>
    /// <param name="poolName">The name of the pool to stop.</param>
    public void StopApplicationPool(string poolName)
    {
        using (ServerManager manager = new ServerManager())
        {
            manager.ApplicationPools[poolName].Stop();
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            AppPools = manager.ApplicationPools.ToArray();
        }
    }

    /// <summary>
    /// Recycle the application pool.
    /// </summary>
    /// <param name="poolName">The name of the pool to recycle.</param>
    public void RecycleApplicationPool(string poolName)
    {
        using (ServerManager manager = new ServerManager())
        {
            manager.ApplicationPools[poolName].Recycle();
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            AppPools = manager.ApplicationPools.ToArray();
        }
    }

    /// <summary>
    /// Rename an application pool.
    /// </summary>
    /// <param name="existingPoolName">The existing name of the pool to rename.</param>
    /// <param name="newPoolName">The new name for the pool to rename.</param>
    public void RenameApplicationPool(string existingPoolName, string newPoolName)
    {
        // The new name is validated before the manager is opened.
        foreach (char c in newPoolName.ToCharArray())
        {
            if (ManagedIIS.PoolInvalidChars.Contains(c.ToString()))
            {
                string msg = "The application pool name cannot contain the following characters:\n" + string.Join(", ", ManagedIIS.PoolInvalidChars.ToCharArray()) + ".";
                msg = msg.Replace("\\", "\\\\");
                throw new ArgumentException(msg); ;
            }
        }

        using (ServerManager manager = new ServerManager())
        {
            ApplicationPool ap = manager.ApplicationPools.Single(p => p.Name == existingPoolName);
            // This existence check is case-sensitive, unlike ApplicationPoolExists.
            bool NewNotExists = manager.ApplicationPools.Where(p => p.Name == newPoolName).Count() == 0;
            // A pool that still has applications assigned is refused, so no application is ever
            // left pointing at the old name. This call opens its own ServerManager.
            int numofApps = GetApplicationsForAppPool(existingPoolName).Count();
            // The stopped state is read before the rename, so it can be applied again to the
            // renamed pool after the commit. A failure to stop is ignored.
            bool existingStopped = ap.State == ObjectState.Stopped;

            if (!NewNotExists)
            {
                throw new ArgumentException("An application pool with this name already exists.");
            }
            if (numofApps > 0)
            {
                throw new ArgumentException(string.Format("The application pool '{0}' cannot be renamed because it has {1} application(s) assigned to it.", existingPoolName, numofApps));
            }

            ap.Name = newPoolName;
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            if (existingStopped)
            {
                try
                {
                    manager.ApplicationPools[newPoolName].Stop();
                }
                catch
                {
                }
            }
            AppPools = manager.ApplicationPools.ToArray();
        }
    }

    /// <summary>
    /// Determine if application pool already exists with that name.
    /// </summary>
    /// <param name="poolName">Name of the application pool in question.</param>
    /// <returns>True if an application pool already exists with that name.</returns>
    public bool ApplicationPoolExists(string poolName)
    {
        using (ServerManager manager = new ServerManager())
        {
            // The comparison ignores case, so "DefaultAppPool" and "defaultapppool" count as the
            // same pool.
            var appPools = manager.ApplicationPools.Where(pool => String.Equals(pool.Name, poolName, StringComparison.OrdinalIgnoreCase));
            return appPools.Count() > 0;
        }
    }


    /// <summary>
    /// Returns the first element with the given tag whose attributes match every name/value pair,
    /// or null if none matches. keyValues alternates attribute name and value, for example ("name",
    /// "Default Web Site"). A missing attribute compares as null. Both tag and values are compared
    /// without regard to case.
    /// </summary>
    private static ConfigurationElement FindElement(ConfigurationElementCollection collection, string elementTagName, params string[] keyValues)
    {
        foreach (ConfigurationElement element in collection)
        {
            if (String.Equals(element.ElementTagName, elementTagName, StringComparison.OrdinalIgnoreCase))
            {
                bool matches = true;

                // The index steps by 2 because the pairs are stored flat: i is the attribute name
                // and i + 1 is its value.
                for (int i = 0; i < keyValues.Length; i += 2)
                {
                    object o = element.GetAttributeValue(keyValues[i]);
                    string value = null;
                    if (o != null)
                    {
                        value = o.ToString();
                    }

                    if (!String.Equals(value, keyValues[i + 1], StringComparison.OrdinalIgnoreCase))
                    {
                        matches = false;
                        break;
                    }
                }
                if (matches)
                {
                    return element;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Append server wide properties to the Application
    /// </summary>
    public void Init()
    {
        // Needs a live HttpContext, because it reads the logon identity and writes the shared
        // caches.
        WindowsIdentity winId = WindowsIdentity.GetCurrent();
        ApplicationCultureInfo = CultureInfo.CurrentCulture;
        MachineName = Environment.MachineName;
        User = winId.Name;
        ServerHasActiveDirectory = false;

        using (ServerManager manager = new ServerManager())
        {
            // Read once here; the pages use these to decide whether pools may be added or removed.
            CanAddApplicationPool = manager.ApplicationPools.AllowsAdd;
            CanRemoveApplicationPool = manager.ApplicationPools.AllowsRemove;

            // Replaces every cached list in one pass, under one ServerManager.
            AppPools = manager.ApplicationPools.ToArray();
            Sites = manager.Sites.ToArray();

            ApplicationPoolDefaults = manager.ApplicationPoolDefaults;

            List<SiteOverviewInfo> sitesOverview = new List<SiteOverviewInfo>();
            foreach (Site site in this.Sites)
            {
                SiteOverviewInfo info = new SiteOverviewInfo();
                info.ID = site.Id;
                info.Name = site.Name;
                info.Protocols = new List<SiteOverviewInfo.Protocol>();
                // Single throws if a site has no root application or that application has no root
                // virtual directory.
                info.Path = site.Applications.Single(a => a.Path == "/").VirtualDirectories.Single(vd => vd.Path == "/").PhysicalPath;
                foreach (Binding binding in site.Bindings)
                {
                    SiteOverviewInfo.Protocol p = new SiteOverviewInfo.Protocol();
                    p.Type = binding.Protocol;
                    p.HostName = binding.Host;
                    string[] bindingExtracted = binding.BindingInformation.Split(':');
                    p.IP = bindingExtracted[0];
                    p.Port = bindingExtracted.Length > 1 ? bindingExtracted[1] : string.Empty;
                    // The host taken from the split overwrites the Binding.Host value set a few
                    // lines above.
                    p.HostName = bindingExtracted.Length > 2 ? bindingExtracted[2] : string.Empty;
                    info.Protocols.Add(p);
                }
                if (info.HasHttp())
                {
                    info.StatusHttp = site.State.ToString();
                }
                else
                {
                    info.StatusHttp = "";
                }

                if (info.HasFtp())
                {
                    // FTP state is not exposed on Site, so it is read from the raw applicationHost
                    // "ftpServer" element of this site.
                    Configuration config = manager.GetApplicationHostConfiguration();
                    ConfigurationSection sitesSection = config.GetSection("system.applicationHost/sites");
                    ConfigurationElementCollection sitesCollection = sitesSection.GetCollection();
                    ConfigurationElement siteElement = FindElement(sitesCollection, "site", "name", site.Name);
                    ConfigurationElement ftpServer = siteElement.GetChildElement("ftpServer");
                    string ftpStateValue = ftpServer.Attributes["state"].Value.ToString();
                    // Only "1" and "3" are mapped; any other value is shown as "Unknown".
                    switch (ftpStateValue)
                    {
                        case "1":
                            info.StatusFtp = "Started";
                            break;
                        case "3":
                            info.StatusFtp = "Stopped";
                            break;
                        default:
                            info.StatusFtp = "Unknown";
                            break;
                    }
                }
                else
                {
                    info.StatusFtp = "";
                }

                sitesOverview.Add(info);
            }
            this.SitesOverview = sitesOverview.ToArray();
            this.GetSiteDefaults();
        }
    }

    /// <summary>
    /// Represents a collection of site information, including their IIS
    /// settings and runtime state set as latest.
    /// </summary>
    public SiteOverviewInfo[] SitesOverview
    {
        // Unlike the other cached lists, this one has no lazy fill, so it is null until Init has
        // run.
        get
        {
            HttpApplicationState app = HttpContext.Current.Application;
            return app["sitesOverview"] as SiteOverviewInfo[];
        }
        private set
        {
            HttpApplicationState app = HttpContext.Current.Application;
            app["sitesOverview"] = value;
        }
    }

    /// <summary>
    /// Modifies settings for recycle an application pool..
    /// </summary>
    /// <param name="poolName">The name of the pool.</param>
    /// <param name="timeInterval">The interval in minutes.</param>
    /// <param name="numRequests">The number of requests before recycling.</param>
    /// <param name="specificTimes">The specific times in a 24 hour period to recycle.</param>
    /// <param name="virtualMemoryUsage">The maximum virtual memory used in KB.</param>
    /// <param name="privateMemoryUsage">The maximum private memory used in KB.</param>
    /// <param name="logTimeIntervals">Log an event when recycling for time intervals.</param>
    /// <param name="logScheduledTimes">Log an event when recycling for scheduled times.</param>
    /// <param name="logVirtualMemoryUsage">Log an event when recycling for virtual memory usage.</param>
    /// <param name="logPrivateMemoryUsage">Log an event when recycling for private memory usage.</param>
    /// <param name="logRequests">Log an event when recycling for number of requests.</param>
    /// <param name="logOnDemand">Log an event when recycling because of on-demand recycling.</param>
    /// <param name="logConfigChanges">Log an event when recycling because of configuration changes.</param>
    /// <param name="logUnhealthyIsapi">Log an event when recycling because of isapi runtime error.</param>
    public void SetApplicationPoolRecycling(string poolName, long timeInterval, long numRequests, string specificTimes, long virtualMemoryUsage, long privateMemoryUsage,
        bool logTimeIntervals, bool logScheduledTimes, bool logVirtualMemoryUsage, bool logPrivateMemoryUsage, bool logRequests, bool logOnDemand, bool logConfigChanges, bool logUnhealthyIsapi,
        ServerManager smInstance = null)
    {
        // The work is wrapped in a delegate so it can run either on a fresh manager or on one
        // supplied by the caller. With a supplied manager, the commit below also saves any changes
        // the caller has pending on it.
        Action<ServerManager> act = new Action<ServerManager>(sm =>
        {
            ApplicationPool ap = sm.ApplicationPools[poolName];
            RecyclingLogEventOnRecycle logEvents = RecyclingLogEventOnRecycle.None;

            if (logTimeIntervals) logEvents |= RecyclingLogEventOnRecycle.Time;
            if (logRequests) logEvents |= RecyclingLogEventOnRecycle.Requests;
            if (logScheduledTimes) logEvents |= RecyclingLogEventOnRecycle.Schedule;
            if (logVirtualMemoryUsage) logEvents |= RecyclingLogEventOnRecycle.Memory;
            if (logPrivateMemoryUsage) logEvents |= RecyclingLogEventOnRecycle.PrivateMemory;
            if (logOnDemand) logEvents |= RecyclingLogEventOnRecycle.OnDemand;
            if (logConfigChanges) logEvents |= RecyclingLogEventOnRecycle.ConfigChange;
            if (logUnhealthyIsapi) logEvents |= RecyclingLogEventOnRecycle.IsapiUnhealthy;

            ap.Recycling.LogEventOnRecycle = logEvents;
            // timeInterval is in minutes, so 1740 becomes a period of 29 hours.
            ap.Recycling.PeriodicRestart.Time = TimeSpan.FromMinutes(timeInterval);
            ap.Recycling.PeriodicRestart.Requests = numRequests;
            ap.Recycling.PeriodicRestart.Memory = virtualMemoryUsage;
            ap.Recycling.PeriodicRestart.PrivateMemory = privateMemoryUsage;

            // The schedule is rebuilt: it is cleared, then filled from specificTimes. If the
            // collection does not allow clearing or adding, an exception is thrown before anything
            // is committed.
            if (ap.Recycling.PeriodicRestart.Schedule.AllowsClear)
            {
                ap.Recycling.PeriodicRestart.Schedule.Clear();
                if (ap.Recycling.PeriodicRestart.Schedule.AllowsAdd)
                {
                    //we need to parse the string containing times with ';' to split
                    string[] times = specificTimes.Split(';');
                    foreach (string time in times)
                    {
                        if (time.Trim().Length > 0)
                        {
                            // DateTime.Parse uses the current culture, and only the time of day is
                            // kept. For example "03:00; 15:30" adds 03:00:00 and 15:30:00. An
                            // unparsable entry throws before the commit, so nothing is saved.
                            DateTime dt = DateTime.Parse(time.Trim());
                            ap.Recycling.PeriodicRestart.Schedule.Add(dt.TimeOfDay);
                        }
                    }
                }
                else
                {
                    throw new ServerManagerException("Application pool does not allow changes.");
                }
            }
            else
            {
                throw new ServerManagerException("Application pool does not allow changes.");
            }
            // This single commit also saves every pool setting the caller made on the same
            // manager.
            sm.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            AppPools = sm.ApplicationPools.ToArray();
        });
        if (smInstance == null)
        {
            using (ServerManager manager = new ServerManager())
                act(manager);
        }
        else
            act(smInstance);
    }

    /// <summary>
    /// Modifies all settings for an application pool.
    /// </summary>
    /// <param name="poolName">The name of the pool.</param>
    /// <param name="clrVersion">The .NET Common Language Runtime (CLR) version to be used.</param>
    /// <param name="enable32Bit">Gets a value indicating whether 32-bit applications are supported on 64-bit computer systems.</param>
    /// <param name="pipelineMode">The mode to run all managed content.</param>
    /// <param name="queueLength">The number of requests for a given application that HTTP.sys queues on behalf of the application pool's workers.</param>
    /// <param name="startMode">The start mode of the application pool, determining whether the worker process associated with the application pool is started automatically after an IIS restart.</param>
    /// <param name="limitPercent">The processor usage in percent.</param>
    /// <param name="processorAction">The action for when the limit has reached.</param>
    /// <param name="limitInterval">The time interval in minutes to gather perfomance data.</param>
    /// <param name="affinityEnabled">Indicates whether an application pool's worker processes are assigned to processors.</param>
    /// <param name="affinityMask">The cpu used for mask 32 Bit.</param>
    /// <param name="affinityMask64">The cpu used for mask 64 Bit.</param>
    /// <param name="idleTimeoutReached">Indicates whether to log an event when an application pool's process shuts down due to inactivity.</param>
    /// <param name="identity">The type of identity of the account under which the application runs.</param>
    /// <param name="identityUsername">The username in 'domain\username' format.</param>
    /// <param name="identityPassword">The password of that user.</param>
    /// <param name="idleTimeout">The time, in minutes, that an application pool stays active waiting for requests before it shuts itself down.</param>
    /// <param name="idleTimeoutAction">The action to take when the process idle time-out value elapses.</param>
    /// <param name="loadUserProfile">Indicates whether IIS loads the user profile for the identity under which the application pool process runs.</param>
    /// <param name="maxWorkerProcesses">The maximum number of worker processes that an application pool can contain when it is running.</param>
    /// <param name="pingEnabled">Indicates whether Internet Information Services (IIS) 7 determines whether to terminate an unhealthy worker process.</param>
    /// <param name="pingMaxResponseTime">Gets the amount of time, in minutes, the request-routing component waits for a health status message from a worker process before it concludes that the worker process is unhealthy.</param>
    /// <param name="pingPeriod">The time, in seconds, that the request-routing component waits between health status requests to the worker process.</param>
    /// <param name="shutdownTimeLimit">The amount of time, in seconds, that the worker process has to finish processing requests before it shuts itself down.</param>
    /// <param name="startupTimeLimit">The amount of time, in seconds, that the worker process has to start and to complete initialization tasks before the worker process times out and is terminated.</param>
    /// <param name="orphaning">Gets a value that determines whether an application pool's worker processes are terminated (orphaned) when the application pool is unloaded by the World Wide Web Publishing Service because the pool has failed too many times.</param>
    /// <param name="orphanExecutable">Gets the script or executable to run on an unhealthy worker process before the process is terminated (orphaned) or debugged.</param>
    /// <param name="orphanExeParams">Gets the parameters to use when executing a script or executable before an unhealthy worker process is terminated (orphaned) or debugged.</param>
    /// <param name="serviceUnavailableResponse">Gets a value that indicates whether the listener channel for Hypertext Transfer Protocol (HTTP) should abort a connection or send an HTTP 503 (Service Unavailable) response when it receives a request for an application pool that is unavailable.</param>
    /// <param name="rapidFailProtectionEnabled">Gets a value that specifies whether the World Wide Web Publishing Service (WWW Service) places an application pool in a failed state when the pool exceeds the failure interval that is configured for rapid fail protection.</param>
    /// <param name="failureInterval">Gets the amount of time, in minutes, during which the Windows Process Activation Service (WAS) counts worker process failures for the application pool.</param>
    /// <param name="maxFailures">Gets the number of times that worker processes for an application pool can fail before the World Wide Web Publishing Service (WWW Service) places the pool in a failed state.</param>
    /// <param name="shutdownExecutable">Gets the script or executable to run when rapid fail protection has put an application pool in a failed state.</param>
    /// <param name="shutdownExeParams">Gets the parameters to use when executing an action due to rapid failure.</param>
    /// <param name="disableOverlapped">whether to disable the overlapped recycle of worker processes in an application pool.</param>
    /// <param name="disableRecyclingConfig">whether to disable the recycling of worker processes in an application pool when the configuration changes.</param>
    /// <param name="privateMemoryLimit">The maximum private memory used in KB.</param>
    /// <param name="recycleTimeInterval">Gets or sets the regular time interval, in minutes, between recycling of the worker process for an application pool.</param>
    /// <param name="requestLimit">Gets or sets the maximum number of requests that an application pool processes before its worker process is recycled.</param>
    /// <param name="memoryLimit">The maximum virtual memory used in KB.</param>
    /// <param name="specificTimes">Gets the specific times during a day that the worker process for an application pool is recycled.</param>
    /// <param name="logAppPoolConfigChanges">Gets or sets a value that indicates whether the worker process logs a recycle event due to application pool configuration changes.</param>
    /// <param name="logIsapiUnhealthy">Gets or sets a value that indicates whether the worker process logs a recycle event due to an ISAPI runtime error.</param>
    /// <param name="logManualRecycle">Gets or sets a value that indicates whether the worker process logs a recycle event due to an on-demand recycle event.</param>
    /// <param name="logPrivateMemory">Gets or sets a value that indicates whether the worker process logs a recycle event due to private memory limits.</param>
    /// <param name="logRegularTimeInterval">Gets or sets a value that indicates whether the worker process logs a recycle event due to regular time intervals between recycling.</param>
    /// <param name="logRequestLimit">Gets or sets a value that indicates whether the worker process logs a recycle event due to the number of requests that an application pool has processed.</param>
    /// <param name="logSpecificTime">Gets or sets a value that indicates whether the worker process logs a recycle event due to elapsing a set time of day to recycle.</param>
    /// <param name="logMemory">Gets or sets a value that indicates whether the worker process logs a recycle event due to virtual memory limits.</param>
    public void AdvancedSettingsApplicationPool(string name, string clrVersion, bool enable32Bit, ManagedPipelineMode pipelineMode,
        long queueLength, StartMode startMode, long limitPercent, ProcessorAction processorAction, long limitInterval, bool affinityEnabled, long affinityMask, long affinityMask64,
        bool idleTimeoutReached, ProcessModelIdentityType identity, string identityUsername, string identityPassword, TimeSpan idleTimeout, IdleTimeoutAction idleTimeoutAction, bool loadUserProfile, long maxWorkerProcesses,
        bool pingEnabled, TimeSpan pingMaxResponseTime, TimeSpan pingPeriod, TimeSpan shutdownTimeLimit, TimeSpan startupTimeLimit,
        bool orphaning, string orphanExecutable, string orphanExeParams, LoadBalancerCapabilities serviceUnavailableResponse, bool rapidFailProtectionEnabled,
        TimeSpan failureInterval, long maxFailures, string shutdownExecutable, string shutdownExeParams,
        bool disableOverlapped, bool disableRecyclingConfig, long privateMemoryLimit, TimeSpan recycleTimeInterval, long requestLimit, long memoryLimit, string specificTimes,
        bool logAppPoolConfigChanges, bool logIsapiUnhealthy, bool logManualRecycle, bool logPrivateMemory, bool logRegularTimeInterval, bool logRequestLimit, bool logSpecificTime, bool logMemory
        )
    {
        using (ServerManager manager = new ServerManager())
        {
            // The indexer gives null for an unknown pool, and the first assignment then fails.
            ApplicationPool ap = manager.ApplicationPools[name];

            ap.ManagedRuntimeVersion = clrVersion;
            ap.Enable32BitAppOnWin64 = enable32Bit;
            ap.ManagedPipelineMode = pipelineMode;
            ap.QueueLength = queueLength;
            ap.StartMode = startMode;
            // Cpu.Limit is stored in thousandths of a percent, so 30 becomes 30000.
            ap.Cpu.Limit = limitPercent * 1000;
            ap.Cpu.Action = processorAction;
            // limitInterval is in minutes and is cast to int for the TimeSpan constructor.
            ap.Cpu.ResetInterval = new TimeSpan(0, (int)limitInterval, 0);
            ap.Cpu.SmpAffinitized = affinityEnabled;
            ap.Cpu.SmpProcessorAffinityMask = affinityMask;
            ap.Cpu.SmpProcessorAffinityMask2 = affinityMask64;
            ap.ProcessModel.LogEventOnProcessModel = idleTimeoutReached ? ProcessModelLogEventOnProcessModel.IdleTimeout : ProcessModelLogEventOnProcessModel.None;
            ap.ProcessModel.IdleTimeout = idleTimeout;
            ap.ProcessModel.IdleTimeoutAction = idleTimeoutAction;
            ap.ProcessModel.IdentityType = identity;
            // The user name and password are only written for SpecificUser; other identity types
            // keep whatever account is already stored.
            if (identity == ProcessModelIdentityType.SpecificUser)
            {
                ap.ProcessModel.UserName = identityUsername;
                ap.ProcessModel.Password = identityPassword;
            }
            ap.ProcessModel.LoadUserProfile = loadUserProfile;
            ap.ProcessModel.MaxProcesses = maxWorkerProcesses;
            ap.ProcessModel.PingingEnabled = pingEnabled;
            ap.ProcessModel.PingResponseTime = pingMaxResponseTime;
            ap.ProcessModel.PingInterval = pingPeriod;
            ap.ProcessModel.ShutdownTimeLimit = shutdownTimeLimit;
            ap.ProcessModel.StartupTimeLimit = startupTimeLimit;
            ap.Failure.OrphanWorkerProcess = orphaning;
            ap.Failure.OrphanActionExe = orphanExecutable;
            ap.Failure.OrphanActionParams = orphanExeParams;
            ap.Failure.LoadBalancerCapabilities = serviceUnavailableResponse;
            ap.Failure.RapidFailProtection = rapidFailProtectionEnabled;
            ap.Failure.RapidFailProtectionInterval = failureInterval;
            ap.Failure.RapidFailProtectionMaxCrashes = maxFailures;
            ap.Failure.AutoShutdownExe = shutdownExecutable;
            ap.Failure.AutoShutdownParams = shutdownExeParams;
            ap.Recycling.DisallowOverlappingRotation = disableOverlapped;
            ap.Recycling.DisallowRotationOnConfigChange = disableRecyclingConfig;
            // The same manager is passed on, so all settings above are committed together by that
            // method. TotalMinutes is truncated, so 90.5 minutes becomes 90.
            SetApplicationPoolRecycling(name, (long)recycleTimeInterval.TotalMinutes, requestLimit, specificTimes, memoryLimit, privateMemoryLimit,
                logRegularTimeInterval, logSpecificTime, logMemory, logPrivateMemory, logRequestLimit, logManualRecycle, logAppPoolConfigChanges, logIsapiUnhealthy, manager);
        }
    }

    /// <summary>
    /// Modifies all settings for the application pools defaults.
    /// </summary>
    /// <param name="clrVersion">The .NET Common Language Runtime (CLR) version to be used.</param>
    /// <param name="enable32Bit">Gets a value indicating whether 32-bit applications are supported on 64-bit computer systems.</param>
    /// <param name="pipelineMode">The mode to run all managed content.</param>
    /// <param name="queueLength">The number of requests for a given application that HTTP.sys queues on behalf of the application pool's workers.</param>
    /// <param name="startMode">The start mode of the application pool, determining whether the worker process associated with the application pool is started automatically after an IIS restart.</param>
    /// <param name="limitPercent">The processor usage in percent.</param>
    /// <param name="processorAction">The action for when the limit has reached.</param>
    /// <param name="limitInterval">The time interval in minutes to gather perfomance data.</param>
    /// <param name="affinityEnabled">Indicates whether an application pool's worker processes are assigned to processors.</param>
    /// <param name="affinityMask">The cpu used for mask 32 Bit.</param>
    /// <param name="affinityMask64">The cpu used for mask 64 Bit.</param>
    /// <param name="idleTimeoutReached">Indicates whether to log an event when an application pool's process shuts down due to inactivity.</param>
    /// <param name="identity">The type of identity of the account under which the application runs.</param>
    /// <param name="identityUsername">The username in 'domain\username' format.</param>
    /// <param name="identityPassword">The password of that user.</param>
    /// <param name="idleTimeout">The time, in minutes, that an application pool stays active waiting for requests before it shuts itself down.</param>
    /// <param name="idleTimeoutAction">The action to take when the process idle time-out value elapses.</param>
    /// <param name="loadUserProfile">Indicates whether IIS loads the user profile for the identity under which the application pool process runs.</param>
    /// <param name="maxWorkerProcesses">The maximum number of worker processes that an application pool can contain when it is running.</param>
    /// <param name="pingEnabled">Indicates whether Internet Information Services (IIS) 7 determines whether to terminate an unhealthy worker process.</param>
    /// <param name="pingMaxResponseTime">Gets the amount of time, in minutes, the request-routing component waits for a health status message from a worker process before it concludes that the worker process is unhealthy.</param>
    /// <param name="pingPeriod">The time, in seconds, that the request-routing component waits between health status requests to the worker process.</param>
    /// <param name="shutdownTimeLimit">The amount of time, in seconds, that the worker process has to finish processing requests before it shuts itself down.</param>
    /// <param name="startupTimeLimit">The amount of time, in seconds, that the worker process has to start and to complete initialization tasks before the worker process times out and is terminated.</param>
    /// <param name="orphaning">Gets a value that determines whether an application pool's worker processes are terminated (orphaned) when the application pool is unloaded by the World Wide Web Publishing Service because the pool has failed too many times.</param>
    /// <param name="orphanExecutable">Gets the script or executable to run on an unhealthy worker process before the process is terminated (orphaned) or debugged.</param>
    /// <param name="orphanExeParams">Gets the parameters to use when executing a script or executable before an unhealthy worker process is terminated (orphaned) or debugged.</param>
    /// <param name="serviceUnavailableResponse">Gets a value that indicates whether the listener channel for Hypertext Transfer Protocol (HTTP) should abort a connection or send an HTTP 503 (Service Unavailable) response when it receives a request for an application pool that is unavailable.</param>
    /// <param name="rapidFailProtectionEnabled">Gets a value that specifies whether the World Wide Web Publishing Service (WWW Service) places an application pool in a failed state when the pool exceeds the failure interval that is configured for rapid fail protection.</param>
    /// <param name="failureInterval">Gets the amount of time, in minutes, during which the Windows Process Activation Service (WAS) counts worker process failures for the application pool.</param>
    /// <param name="maxFailures">Gets the number of times that worker processes for an application pool can fail before the World Wide Web Publishing Service (WWW Service) places the pool in a failed state.</param>
    /// <param name="shutdownExecutable">Gets the script or executable to run when rapid fail protection has put an application pool in a failed state.</param>
    /// <param name="shutdownExeParams">Gets the parameters to use when executing an action due to rapid failure.</param>
    /// <param name="disableOverlapped">whether to disable the overlapped recycle of worker processes in an application pool.</param>
    /// <param name="disableRecyclingConfig">whether to disable the recycling of worker processes in an application pool when the configuration changes.</param>
    /// <param name="privateMemoryLimit">The maximum private memory used in KB.</param>
    /// <param name="recycleTimeInterval">Gets or sets the regular time interval, in minutes, between recycling of the worker process for an application pool.</param>
    /// <param name="requestLimit">Gets or sets the maximum number of requests that an application pool processes before its worker process is recycled.</param>
    /// <param name="memoryLimit">The maximum virtual memory used in KB.</param>
    /// <param name="specificTimes">Gets the specific times during a day that the worker process for an application pool is recycled.</param>
    /// <param name="logAppPoolConfigChanges">Gets or sets a value that indicates whether the worker process logs a recycle event due to application pool configuration changes.</param>
    /// <param name="logIsapiUnhealthy">Gets or sets a value that indicates whether the worker process logs a recycle event due to an ISAPI runtime error.</param>
    /// <param name="logManualRecycle">Gets or sets a value that indicates whether the worker process logs a recycle event due to an on-demand recycle event.</param>
    /// <param name="logPrivateMemory">Gets or sets a value that indicates whether the worker process logs a recycle event due to private memory limits.</param>
    /// <param name="logRegularTimeInterval">Gets or sets a value that indicates whether the worker process logs a recycle event due to regular time intervals between recycling.</param>
    /// <param name="logRequestLimit">Gets or sets a value that indicates whether the worker process logs a recycle event due to the number of requests that an application pool has processed.</param>
    /// <param name="logSpecificTime">Gets or sets a value that indicates whether the worker process logs a recycle event due to elapsing a set time of day to recycle.</param>
    /// <param name="logMemory">Gets or sets a value that indicates whether the worker process logs a recycle event due to virtual memory limits.</param>
    public void SetApplicationPoolDefaults(string clrVersion, bool enable32Bit, ManagedPipelineMode pipelineMode,
        long queueLength, StartMode startMode, long limitPercent, ProcessorAction processorAction, long limitInterval, bool affinityEnabled, long affinityMask, long affinityMask64,
        bool idleTimeoutReached, ProcessModelIdentityType identity, string identityUsername, string identityPassword, TimeSpan idleTimeout, IdleTimeoutAction idleTimeoutAction, bool loadUserProfile, long maxWorkerProcesses,
        bool pingEnabled, TimeSpan pingMaxResponseTime, TimeSpan pingPeriod, TimeSpan shutdownTimeLimit, TimeSpan startupTimeLimit,
        bool orphaning, string orphanExecutable, string orphanExeParams, LoadBalancerCapabilities serviceUnavailableResponse, bool rapidFailProtectionEnabled,
        TimeSpan failureInterval, long maxFailures, string shutdownExecutable, string shutdownExeParams,
        bool disableOverlapped, bool disableRecyclingConfig, long privateMemoryLimit, TimeSpan recycleTimeInterval, long requestLimit, long memoryLimit, string specificTimes,
        bool logAppPoolConfigChanges, bool logIsapiUnhealthy, bool logManualRecycle, bool logPrivateMemory, bool logRegularTimeInterval, bool logRequestLimit, bool logSpecificTime, bool logMemory
        )
    {
        using (ServerManager manager = new ServerManager())
        {

            // Same assignments as AdvancedSettingsApplicationPool, applied to the server-wide
            // defaults. The shared ApplicationPoolDefaults cache is not refreshed here.
            manager.ApplicationPoolDefaults.ManagedRuntimeVersion = clrVersion;
            manager.ApplicationPoolDefaults.Enable32BitAppOnWin64 = enable32Bit;
            manager.ApplicationPoolDefaults.ManagedPipelineMode = pipelineMode;
            manager.ApplicationPoolDefaults.QueueLength = queueLength;
            manager.ApplicationPoolDefaults.StartMode = startMode;
            // Thousandths of a percent, as for single pools: 30 becomes 30000.
            manager.ApplicationPoolDefaults.Cpu.Limit = limitPercent * 1000;
            manager.ApplicationPoolDefaults.Cpu.Action = processorAction;
            manager.ApplicationPoolDefaults.Cpu.ResetInterval = new TimeSpan(0, (int)limitInterval, 0);
            manager.ApplicationPoolDefaults.Cpu.SmpAffinitized = affinityEnabled;
            manager.ApplicationPoolDefaults.Cpu.SmpProcessorAffinityMask = affinityMask;
            manager.ApplicationPoolDefaults.Cpu.SmpProcessorAffinityMask2 = affinityMask64;
            manager.ApplicationPoolDefaults.ProcessModel.LogEventOnProcessModel = idleTimeoutReached ? ProcessModelLogEventOnProcessModel.IdleTimeout : ProcessModelLogEventOnProcessModel.None;
            manager.ApplicationPoolDefaults.ProcessModel.IdleTimeout = idleTimeout;
            manager.ApplicationPoolDefaults.ProcessModel.IdleTimeoutAction = idleTimeoutAction;
            manager.ApplicationPoolDefaults.ProcessModel.IdentityType = identity;
            if (identity == ProcessModelIdentityType.SpecificUser)
            {
                manager.ApplicationPoolDefaults.ProcessModel.UserName = identityUsername;
                manager.ApplicationPoolDefaults.ProcessModel.Password = identityPassword;
            }
            manager.ApplicationPoolDefaults.ProcessModel.LoadUserProfile = loadUserProfile;
            manager.ApplicationPoolDefaults.ProcessModel.MaxProcesses = maxWorkerProcesses;
            manager.ApplicationPoolDefaults.ProcessModel.PingingEnabled = pingEnabled;
            manager.ApplicationPoolDefaults.ProcessModel.PingResponseTime = pingMaxResponseTime;
            manager.ApplicationPoolDefaults.ProcessModel.PingInterval = pingPeriod;
            manager.ApplicationPoolDefaults.ProcessModel.ShutdownTimeLimit = shutdownTimeLimit;
            manager.ApplicationPoolDefaults.ProcessModel.StartupTimeLimit = startupTimeLimit;
            manager.ApplicationPoolDefaults.Failure.OrphanWorkerProcess = orphaning;
            manager.ApplicationPoolDefaults.Failure.OrphanActionExe = orphanExecutable;
            manager.ApplicationPoolDefaults.Failure.OrphanActionParams = orphanExeParams;
            manager.ApplicationPoolDefaults.Failure.LoadBalancerCapabilities = serviceUnavailableResponse;
            manager.ApplicationPoolDefaults.Failure.RapidFailProtection = rapidFailProtectionEnabled;
            manager.ApplicationPoolDefaults.Failure.RapidFailProtectionInterval = failureInterval;
            manager.ApplicationPoolDefaults.Failure.RapidFailProtectionMaxCrashes = maxFailures;
            manager.ApplicationPoolDefaults.Failure.AutoShutdownExe = shutdownExecutable;
            manager.ApplicationPoolDefaults.Failure.AutoShutdownParams = shutdownExeParams;
            manager.ApplicationPoolDefaults.Recycling.DisallowOverlappingRotation = disableOverlapped;
            manager.ApplicationPoolDefaults.Recycling.DisallowRotationOnConfigChange = disableRecyclingConfig;

            RecyclingLogEventOnRecycle logEvents = RecyclingLogEventOnRecycle.None;

            if (logRegularTimeInterval) logEvents |= RecyclingLogEventOnRecycle.Time;
            if (logRequestLimit) logEvents |= RecyclingLogEventOnRecycle.Requests;
            if (logSpecificTime) logEvents |= RecyclingLogEventOnRecycle.Schedule;
            if (logMemory) logEvents |= RecyclingLogEventOnRecycle.Memory;
            if (logPrivateMemory) logEvents |= RecyclingLogEventOnRecycle.PrivateMemory;
            if (logManualRecycle) logEvents |= RecyclingLogEventOnRecycle.OnDemand;
            if (logAppPoolConfigChanges) logEvents |= RecyclingLogEventOnRecycle.ConfigChange;
            if (logIsapiUnhealthy) logEvents |= RecyclingLogEventOnRecycle.IsapiUnhealthy;

            manager.ApplicationPoolDefaults.Recycling.LogEventOnRecycle = logEvents;
            // Here the TimeSpan is stored as given, with no truncation to whole minutes.
            manager.ApplicationPoolDefaults.Recycling.PeriodicRestart.Time = recycleTimeInterval;
            manager.ApplicationPoolDefaults.Recycling.PeriodicRestart.Requests = requestLimit;
            manager.ApplicationPoolDefaults.Recycling.PeriodicRestart.Memory = memoryLimit;
            manager.ApplicationPoolDefaults.Recycling.PeriodicRestart.PrivateMemory = privateMemoryLimit;

            // Same rebuild rule as for a single pool: clear, then refill, or throw before any
            // commit.
            if (manager.ApplicationPoolDefaults.Recycling.PeriodicRestart.Schedule.AllowsClear)
            {
                manager.ApplicationPoolDefaults.Recycling.PeriodicRestart.Schedule.Clear();
                if (manager.ApplicationPoolDefaults.Recycling.PeriodicRestart.Schedule.AllowsAdd)
                {
                    //we need to parse the string containing times with ';' to split
                    string[] times = specificTimes.Split(';');
                    foreach (string time in times)
                    {
                        if (time.Trim().Length > 0)
                        {
                            // Parsed with the current culture; only the time of day is kept.
                            DateTime dt = DateTime.Parse(time.Trim());
                            manager.ApplicationPoolDefaults.Recycling.PeriodicRestart.Schedule.Add(dt.TimeOfDay);
                        }
                    }
                }
                else
                {
                    throw new ServerManagerException("Application pool does not allow changes.");
                }
            }
            else
            {
                throw new ServerManagerException("Application pool does not allow changes.");
            }
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Reassign another application pool to an application.
    /// The application is uniquely identified by physical path and virtual path.
    /// </summary>
    /// <param name="virtualPath">the app's virtual path</param>
    /// <param name="physicalPath">the app's physical path</param>
    /// <param name="applicationPoolName">the new app pool name</param>
    public void ChangeAppPoolForApplication(string virtualPath, string physicalPath, string applicationPoolName)
    {
        using (ServerManager manager = new ServerManager())
        {
            foreach (Site site in manager.Sites)
            {
                foreach (Application app in site.Applications)
                {
                    // The application is identified by both virtual path and first physical path.
                    // The break only leaves the inner loop, so a matching application in a later
                    // site is also changed.
                    if (app.Path == virtualPath && app.VirtualDirectories[0].PhysicalPath == physicalPath)
                    {
                        app.ApplicationPoolName = applicationPoolName;
                        break;
                    }
                }


            }
            manager.CommitChanges();
        }
    }

    /// <summary>
    /// Add a new web site.
    /// </summary>
    /// <param name="siteName">The name of the new site.</param>
    /// <param name="poolName">The reference to the application pool used by the site.</param>
    /// <param name="physicalPath">The disk location where the website resides.</param>
    /// <param name="username">The user for the physical path.</param>
    /// <param name="password">The password for the user.</param>
    /// <param name="protocol">The type of site, eithe ftp, http, or https.</param>
    /// <param name="ipAddress">The IP address that the site will listen to.</param>
    /// <param name="port">The TCP port that the site will listen to.</param>
    /// <param name="hostName">The host name that the site will listen to.</param>
    /// <param name="startImmediately">Indicates whether the site is to be started immediately after creation.</param>
    /// <param name="requireServerNameIndication">Specifies whether a server name indication is required for an SSL binding, for host headers binding.</param>
    /// <param name="certThumbprint">Specifies the thumbprint for the certificate, if it is required.</param>
    /// <param name="certStoreName">Specifies the store for the certificate, if a certificate is required.</param>
    public void AddWebsite(string siteName, string poolName, string physicalPath, string username, string password, string protocol, string ipAddress, int port, string hostName, bool startImmediately, bool requireServerNameIndication, string certThumbprint, string certStoreName)
    {
        // Opens a separate ServerManager. A missing pool is created and committed before the site
        // is added.
        ApplicationPool pool = GetApplicationPoolByName(poolName);
        if (pool == null) addApplicationPool(poolName); //in case this is a new application pool, add it
        // An empty IP becomes "*". For example "", 443, "shop" gives "*:443:shop".
        string bindingInformation = string.Format("{0}:{1}:{2}", ipAddress.Length > 0 ? ipAddress : "*", port, hostName);

        using (ServerManager manager = new ServerManager())
        {
            // Site names are compared without regard to case.
            if (manager.Sites.Where(s => s.Name.ToLower() == siteName.ToLower()).Count() > 0)
            {
                throw new ArgumentException("A site with this name already exists.");
            }
            // Sites.Add creates a root application, its root virtual directory and one binding.
            // The [0] indexes below rely on these.
            Site site = manager.Sites.Add(siteName, physicalPath, port);
            site.Applications[0].ApplicationPoolName = poolName;

            // Credentials are only written when a user name is given.
            if (username != null && username != "")
            {
                site.Applications[0].VirtualDirectories[0].UserName = username;
                site.Applications[0].VirtualDirectories[0].Password = password;
            }


            site.Bindings[0].Protocol = protocol;
            site.Bindings[0].BindingInformation = bindingInformation;

            //Add certificate for HTTPS protocol
            if (protocol.ToLower() == "https")
            {
                // For https the default binding is removed and re-added with the certificate. If
                // the thumbprint is empty or no certificate in the LocalMachine store named by
                // certStoreName matches it, the site is left without a binding.
                site.Bindings.RemoveAt(0);
                SslFlags sslFlags;
                if(requireServerNameIndication) sslFlags=SslFlags.Sni;
                else sslFlags = SslFlags.None;

                if (certThumbprint != "")
                {
                    X509Store certStore = new X509Store(certStoreName, StoreLocation.LocalMachine);
                    certStore.Open(OpenFlags.ReadOnly);
                    foreach (X509Certificate2 cert in certStore.Certificates)
                    {
                        // Thumbprints are compared as exact strings, so letter case must match the
                        // store's format.
                        if (cert.Thumbprint == certThumbprint)
                        {
                            site.Bindings.Add(bindingInformation, cert.GetCertHash(), certStore.Name, sslFlags); //set certificate info
                            break;
                        }
                    }
                    certStore.Close();
                }
            }
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);

            // Start and stop failures are swallowed, so the site is created even if it cannot run
            // yet.
            if (startImmediately)
            {
                try
                {
                    manager.Sites[siteName].Start();
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    manager.Sites[siteName].Stop();
                }
                catch
                {
                }
            }

            // Refreshes the shared site cache after the state change.
            Sites = manager.Sites.ToArray();
        }
    }

    /// <summary>
    /// Add a new web site.
    /// </summary>
    /// <param name="siteName">The name of the new site.</param>
    /// <param name="poolName">The reference to the application pool used by the site.</param>
    /// <param name="physicalPath">The disk location where the website resides.</param>
    /// <param name="protocol">The type of site, eithe ftp, http, or https.</param>
    /// <param name="bindingInformation">A colon-delimited string that contains the IP address, port, and host header for the binding</param>
    /// <param name="startImmediately">Indicates whether the site is to be started immediately after creation.</param>
    public void AddWebsite(string siteName, string poolName, string physicalPath, string protocol, string bindingInformation, bool startImmediately)
    {
        ApplicationPool pool = GetApplicationPoolByName(poolName);
        if (pool == null) addApplicationPool(poolName); //in case this is a new application pool, add it

        using (ServerManager manager = new ServerManager())
        {
            if (manager.Sites.Where(s => s.Name.ToLower() == siteName.ToLower()).Count() > 0)
            {
                throw new ArgumentException("A site with this name already exists.");
            }
            // This overload takes ready-made binding information and sets no certificate or
            // credentials.
            Site site = manager.Sites.Add(siteName, protocol, bindingInformation, physicalPath);
            site.Applications[0].ApplicationPoolName = poolName;

            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);

            if (startImmediately)
            {
                try
                {
                    manager.Sites[siteName].Start();
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    manager.Sites[siteName].Stop();
                }
                catch
                {
                }
            }

            Sites = manager.Sites.ToArray();
        }
    }


    /// <summary>
    /// The site defaults
    /// </summary>
    /// <returns></returns>
    public SiteDefaults GetSiteDefaults()
    {
        // Builds a new detached object; nothing in the shared cache is updated here.
        SiteDefaults siteDefaults = new SiteDefaults();
        using (ServerManager manager = new ServerManager())
        {
            siteDefaults.ApplicationPool = manager.ApplicationDefaults.ApplicationPoolName;
            siteDefaults.PhysicalPathCredentials = manager.VirtualDirectoryDefaults.UserName;
            siteDefaults.PhysicalPathCredentialsPassword = manager.VirtualDirectoryDefaults.Password;
            siteDefaults.CredentialsLogonType = manager.VirtualDirectoryDefaults.LogonMethod.ToString();
            siteDefaults.EnabledProtocols = manager.ApplicationDefaults.EnabledProtocols;
            siteDefaults.FRTDirectory = manager.SiteDefaults.TraceFailedRequestsLogging.Directory;
            siteDefaults.FRTEnabled = manager.SiteDefaults.TraceFailedRequestsLogging.Enabled;
            siteDefaults.FRTMaxNumTraceFiles = manager.SiteDefaults.TraceFailedRequestsLogging.MaxLogFiles;
            // The timeout is reported in whole seconds; fractions are dropped.
            siteDefaults.LimitsConnectionTimeout = (int)manager.SiteDefaults.Limits.ConnectionTimeout.TotalSeconds;
            siteDefaults.LimitsMaxBandwidth = manager.SiteDefaults.Limits.MaxBandwidth;
            siteDefaults.LimitsMaxConnections = manager.SiteDefaults.Limits.MaxConnections;
            siteDefaults.LimitsMaxUrlSegments = manager.SiteDefaults.Limits.MaxUrlSegments;
        }
        return siteDefaults;
    }

    /// <summary>
    /// Returns the site (collection of dates) with this ID.
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    /// <returns>the site object for the ID</returns>
    public Site GetSiteInfo(long siteID)
    {
        // The returned Site belongs to a ServerManager that is disposed before the caller sees it.
        using (ServerManager manager = new ServerManager())
        {
            return manager.Sites.Single(s => s.Id == siteID);
        }
    }

    /// <summary>
    /// Set the site defaults
    /// </summary>
    /// <param name="appPool">the default app pool for new websites</param>
    /// <param name="username">the default user for new websites</param>
    /// <param name="password">the default password for the user for new websites</param>
    /// <param name="logonType">the logon type for the user</param>
    /// <param name="enabledProtocols">which text is written to a trace log file</param>
    /// <param name="directory">the path to file that traces events for the process</param>
    /// <param name="enabled">indicates if the tracing of failed requests is enabled. Since the trace log files are for debugging purpose, disable this property if debugging is not needed</param>
    /// <param name="numTraceFiles">the limit to how many trace files are stored</param>
    /// <param name="connectionTimeout">connection timeout in seconds</param>
    /// <param name="maxBandwidth">the maximum bandwidth allowed in bytes per second (B/s)</param>
    /// <param name="maxConnections">the maximum number for connections allowed for a site</param>
    /// <param name="maxUrlSegments">the maximum URL segments allowed to be used in a request</param>
    public void SetSiteDefaults(string appPool, string username, string password, string logonType, string enabledProtocols, string directory, bool enabled, long numTraceFiles,
        int connectionTimeout, long maxBandwidth, long maxConnections, long maxUrlSegments)
    {
        using (ServerManager manager = new ServerManager())
        {
            manager.ApplicationDefaults.ApplicationPoolName = appPool;
            // Credentials are cleared first, so an empty user name leaves the defaults with none
            // at all.
            manager.VirtualDirectoryDefaults.UserName = null;
            manager.VirtualDirectoryDefaults.Password = null;
            if (username.Length > 0)
            {
                manager.VirtualDirectoryDefaults.UserName = username;
                manager.VirtualDirectoryDefaults.Password = password;
            }
            // Any unrecognized logon type falls back to ClearText.
            switch (logonType)
            {
                case "ClearText":
                    manager.VirtualDirectoryDefaults.LogonMethod = AuthenticationLogonMethod.ClearText;
                    break;
                case "Interactive":
                    manager.VirtualDirectoryDefaults.LogonMethod = AuthenticationLogonMethod.Interactive;
                    break;
                case "Batch":
                    manager.VirtualDirectoryDefaults.LogonMethod = AuthenticationLogonMethod.Batch;
                    break;
                case "Network":
                    manager.VirtualDirectoryDefaults.LogonMethod = AuthenticationLogonMethod.Network;
                    break;
                default:
                    manager.VirtualDirectoryDefaults.LogonMethod = AuthenticationLogonMethod.ClearText;
                    break;
            }
            manager.ApplicationDefaults.EnabledProtocols = enabledProtocols;
            manager.SiteDefaults.TraceFailedRequestsLogging.Directory = directory;
            manager.SiteDefaults.TraceFailedRequestsLogging.Enabled = enabled;
            manager.SiteDefaults.TraceFailedRequestsLogging.MaxLogFiles = numTraceFiles;
            manager.SiteDefaults.Limits.ConnectionTimeout = TimeSpan.FromSeconds(connectionTimeout);
            manager.SiteDefaults.Limits.MaxBandwidth = maxBandwidth;
            manager.SiteDefaults.Limits.MaxConnections = maxConnections;
            manager.SiteDefaults.Limits.MaxUrlSegments = maxUrlSegments;
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Adds a new binding to a given site.
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    /// <param name="protocol">the protocol name e.g. http</param>
    /// <param name="ip">the IP to use</param>
    /// <param name="port">the port to use</param>
    /// <param name="hostName">the host header value to use</param>
    public void AddSiteBinding(long siteID, string protocol, string ip, int port, string hostName, bool requireServerNameIndication, string certThumbprint, string certStoreName)
    {
        // An empty IP becomes "*", giving for example "*:8080:".
        string bindingInfo = string.Format("{0}:{1}:{2}", ip.Length > 0 ? ip : "*", port, hostName);

        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            // Only http and ftp are added without a certificate. Every other protocol goes through
            // the certificate path and is added only when a matching thumbprint is found.
            if (protocol.ToLower() == "http" || protocol.ToLower() == "ftp")
            {
                site.Bindings.Add(bindingInfo, protocol);
            }
            else
            {
                SslFlags sslFlags;
                if (requireServerNameIndication) sslFlags = SslFlags.Sni;
                else sslFlags = SslFlags.None;
                if (certThumbprint != "")
                {
                    X509Store certStore = new X509Store(certStoreName, StoreLocation.LocalMachine);
                    certStore.Open(OpenFlags.ReadOnly);
                    foreach (X509Certificate2 cert in certStore.Certificates)
                    {
                        if (cert.Thumbprint == certThumbprint)
                        {
                            site.Bindings.Add(bindingInfo, cert.GetCertHash(), certStore.Name, sslFlags); //set certificate info
                            break;
                        }
                    }
                    certStore.Close();
                }
            }
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            // A failure to start the site is ignored; the binding is already committed.
            try
            {
                site.Start();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Adds a new specific binding to a given site. Mostly used when we add new binding with particular binding information e.g. net.pipe
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    /// <param name="protocol">the protocol name e.g. http</param>
    /// <param name="bindingInfo">the binding information string</param>
    public void AddSiteBinding(long siteID, string protocol, string bindingInfo)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            // The binding information is passed as given, so non-http formats such as net.pipe can
            // be used.
            site.Bindings.Add(bindingInfo, protocol);
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            try
            {
                site.Start();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Edits a given binding of a site.
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    /// <param name="oldBindInfo">the old binding in string format</param>
    /// <param name="bindingInfo">the new binding info</param>
    public void EditSiteBinding(long siteID, string oldBindInfo, string bindingInfo)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            // The old binding is encoded as "protocol|bindingInformation". For example
            // "http|*:80:" gives protocol "http" and information "*:80:".
            string[] bindInfo = oldBindInfo.Split('|');
            // Single throws if no binding, or more than one, matches both parts.
            site.Bindings.Single(a => a.BindingInformation == bindInfo[1] && a.Protocol == bindInfo[0]).BindingInformation = bindingInfo;
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Edits a given binding of a site.
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    /// <param name="oldBindInfo">the old binding in string format</param>
    /// <param name="protocol">the protocol name e.g. http</param>
    /// <param name="ip">the IP to use</param>
    /// <param name="port">the port to use</param>
    /// <param name="hostName">the host header value to use</param>
    public void EditSiteBinding(long siteID, string oldBindInfo, string protocol, string ip, int port, string hostName, bool requireServerNameIndication, string certThumbprint, string certStoreName)
    {
        string bindingInfo = string.Format("{0}:{1}:{2}", ip.Length > 0 ? ip : "*", port, hostName);

        using (ServerManager manager = new ServerManager())
        {
            string[] bindInfo = oldBindInfo.Split('|');
            Site site = manager.Sites.Single(s => s.Id == siteID);
            Binding binding = site.Bindings.Single(a => a.BindingInformation == bindInfo[1] && a.Protocol == bindInfo[0]);
            // For http and ftp only the address is changed; any other protocol is updated only
            // when its certificate is found.
            if (protocol.ToLower() == "http" || protocol.ToLower() == "ftp")
            {
                binding.BindingInformation = bindingInfo;
            }
            else
            {
                SslFlags sslFlags;
                if (requireServerNameIndication) sslFlags = SslFlags.Sni;
                else sslFlags = SslFlags.None;
                if (certThumbprint != "")
                {
                    X509Store certStore = new X509Store(certStoreName, StoreLocation.LocalMachine);
                    certStore.Open(OpenFlags.ReadOnly);
                    foreach (X509Certificate2 cert in certStore.Certificates)
                    {
                        if (cert.Thumbprint == certThumbprint)
                        {
                            binding.BindingInformation = bindingInfo;
                            binding.CertificateHash = cert.GetCertHash();
                            binding.CertificateStoreName = certStore.Name;
                            binding.SslFlags = sslFlags;
                            break;
                        }
                    }
                    certStore.Close();
                }
            }
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            try
            {
                site.Start();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Removes an existing binding.
    /// </summary>
    /// <param name="siteID">The site's ID</param>
    /// <param name="bindingInfo">The binding information for the site.</param>
    public void RemoveSiteBinding(long siteID, string bindingInfo)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            // Same "protocol|bindingInformation" format. Only the first matching binding is
            // removed, and nothing happens if none matches.
            string[] bindInfo = bindingInfo.Split('|');

            for (int i = 0; i < site.Bindings.Count; i++)
            {
                if (site.Bindings[i].BindingInformation == bindInfo[1] && site.Bindings[i].Protocol == bindInfo[0])
                {
                    site.Bindings.RemoveAt(i);
                    break;
                }
            }

            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Gets the binding for a given site
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    /// <param name="bindingInfo">the binding in its string format</param>
    /// <returns>the Binding object</returns>
    public Binding GetSiteBinding(long siteID, string bindingInfo)
    {
        // The returned Binding belongs to a disposed ServerManager.
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            string[] bindInfo = bindingInfo.Split('|');
            return site.Bindings.Single(b => b.Protocol == bindInfo[0] && b.BindingInformation == bindInfo[1]);
        }
    }

    /// <summary>
    /// Edits a site's basic settings.
    /// </summary>
    /// <param name="siteID">The site ID</param>
    /// <param name="poolName">The application pool to use.</param>
    /// <param name="physicalPath">The disk location where the site is.</param>
    /// <param name="username">The user for the physical path.</param>
    /// <param name="password">The password for the user.</param>
    public void EditSiteBasicSettings(long siteID, string poolName, string physicalPath, string username, string password)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            site.Applications[0].ApplicationPoolName = poolName;
            site.Applications[0].VirtualDirectories[0].PhysicalPath = physicalPath;
            // A blank user name clears both user and password. A user name with an empty password
            // stores the user with no password.
            if (username != null && username.Trim().Length > 0)
            {
                site.Applications[0].VirtualDirectories[0].UserName = username;
                if (password != null && password.Length > 0)
                {
                    site.Applications[0].VirtualDirectories[0].Password = password;
                }
                else
                {
                    site.Applications[0].VirtualDirectories[0].Password = null;
                }
            }
            else
            {
                site.Applications[0].VirtualDirectories[0].UserName = null;
                site.Applications[0].VirtualDirectories[0].Password = null;
            }

            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Edits a site's advanced settings.
    /// </summary>
    /// <param name="siteID">The site's current ID.</param>
    /// <param name="appPool">The name of the application pool to be used.</param>
    /// <param name="newSiteID">The new ID for this site.</param>
    /// <param name="physicalPath">The disk location where the website resides.</param>
    /// <param name="username">The user for the physical path.</param>
    /// <param name="password">The password for the user.</param>
    /// <param name="logonType">The logon type for the physical path.</param>
    /// <param name="preloadEnabled">Whether the site is to be preloaded.</param>
    /// <param name="enabledProtocols">Which protocols to enable.</param>
    /// <param name="directory">The name of the folder to write log information to.</param>
    /// <param name="enabled">Whether tracing is enabled.</param>
    /// <param name="numTraceFiles">The number of trace files to generate.</param>
    /// <param name="connectionTimeout">The amount of time before a connection times out.</param>
    /// <param name="maxBandwidth">The maximum number of bytes to receive from a client.</param>
    /// <param name="maxConnections">The maximum number of connections allowed.</param>
    /// <param name="maxUrlSegments">The maximum number of path segments allowed in each request.</param>
    public void EditSiteAdvancedSettings(long siteID, string appPool, long newSiteID, string physicalPath, string username, string password,
        string logonType, bool preloadEnabled, string enabledProtocols, string directory, bool enabled, long numTraceFiles,
        int connectionTimeout, long maxBandwidth, long maxConnections, long maxUrlSegments)
    {
        Site site;
        using (ServerManager manager = new ServerManager())
        {
            // The new ID must be unused, except when it equals the current ID.
            if (siteID != newSiteID && manager.Sites.Where(s => s.Id == newSiteID).Count() > 0)
            {
                throw new ArgumentException("This site ID already exists.");
            }

            site = manager.Sites.Single(s => s.Id == siteID);
            Application app = site.Applications[0];
            VirtualDirectory dir = app.VirtualDirectories[0];
            app.ApplicationPoolName = appPool;
            // Credentials are reset first, so a blank user name leaves the directory without any.
            dir.UserName = null;
            dir.Password = null;
            if (username != null && username.Trim().Length > 0)
            {
                dir.UserName = username;
                dir.Password = password;
            }
            dir.PhysicalPath = physicalPath;
            switch (logonType)
            {
                case "ClearText":
                    dir.LogonMethod = AuthenticationLogonMethod.ClearText;
                    break;
                case "Interactive":
                    dir.LogonMethod = AuthenticationLogonMethod.Interactive;
                    break;
                case "Batch":
                    dir.LogonMethod = AuthenticationLogonMethod.Batch;
                    break;
                case "Network":
                    dir.LogonMethod = AuthenticationLogonMethod.Network;
                    break;
                default:
                    dir.LogonMethod = AuthenticationLogonMethod.ClearText;
                    break;
            }
            // preloadEnabled is written as a raw attribute, as the string "true" or "false".
            if (preloadEnabled) app.SetAttributeValue("preloadEnabled", "true");
            else app.SetAttributeValue("preloadEnabled", "false");
            app.EnabledProtocols = enabledProtocols;
            site.TraceFailedRequestsLogging.Directory = directory;
            site.TraceFailedRequestsLogging.Enabled = enabled;
            site.TraceFailedRequestsLogging.MaxLogFiles = numTraceFiles;
            site.Limits.ConnectionTimeout = TimeSpan.FromSeconds(connectionTimeout);
            site.Limits.MaxBandwidth = maxBandwidth;
            site.Limits.MaxConnections = maxConnections;
            site.Limits.MaxUrlSegments = maxUrlSegments;
            // The ID is changed last, after every other setting on the same site object.
            site.Id = newSiteID;
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Modifies the site's Failed Request Tracing settings.
    /// </summary>
    /// <param name="siteID">the site's current ID.</param>
    /// <param name="enable">specifies whether failed request tracing is enabled.</param>
    /// <param name="directory">the name of the folder to add log files to.</param>
    /// <param name="maxNumTraceFiles">the maximum number of trace files.</param>
    public void EditSiteFRT(long siteID, bool enable, string directory, long maxNumTraceFiles)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            site.TraceFailedRequestsLogging.Enabled = enable;
            site.TraceFailedRequestsLogging.Directory = directory;
            site.TraceFailedRequestsLogging.MaxLogFiles = maxNumTraceFiles;
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Edit a site's limit settings.
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    /// <param name="maxBandwidth">the new bandwidth allowed</param>
    /// <param name="connectionTimeout">the new timeout</param>
    /// <param name="maxConnections">the new max connections allowed.</param>
    public void EditSiteLimits(long siteID, long maxBandwidth, int connectionTimeout, long maxConnections)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            site.Limits.ConnectionTimeout = TimeSpan.FromSeconds(connectionTimeout);
            site.Limits.MaxBandwidth = maxBandwidth;
            site.Limits.MaxConnections = maxConnections;
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Renames a site's name.
    /// </summary>
    /// <param name="siteID">the site's current ID.</param>
    /// <param name="newSiteName">the site's new name.</param>
    public void RenameSite(long siteID, string newSiteName)
    {
        // Site names are checked against SiteInvalidChars before anything is touched.
        foreach (char c in newSiteName.ToCharArray())
        {
            if (ManagedIIS.SiteInvalidChars.Contains(c.ToString()))
            {
                string msg = "The site name cannot contain the following characters:\n" + string.Join(", ", ManagedIIS.SiteInvalidChars.ToCharArray()) + ".";
                msg = msg.Replace("\\", "\\\\");
                throw new ArgumentException(msg); ;
            }
        }

        using (ServerManager manager = new ServerManager())
        {
            // Names are compared trimmed and without regard to case.
            bool NewNotExists = manager.Sites.Where(s => s.Name.ToLower().Trim() == newSiteName.ToLower().Trim()).Count() == 0;

            if (!NewNotExists)
            {
                throw new ArgumentException("An site with this name already exists.");
            }

            Site site = manager.Sites.Single(s => s.Id == siteID);
            site.Name = newSiteName;
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            // Init rebuilds every shared cache, including the site overview, and needs a live
            // HttpContext.
            Init();
        }
    }

    /// <summary>
    /// Removes a site
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    public void RemoveSite(long siteID)
    {
        using (ServerManager manager = new ServerManager())
        {
            manager.Sites.Remove(manager.Sites.Single(s => s.Id == siteID));
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
            // The shared caches are rebuilt so the removed site disappears from the overview.
            Init();
        }
    }

    /// <summary>
    /// Restarts a site.
    /// </summary>
    /// <param name="siteID">the site's current ID.</param>
    public void RestartSite(long siteID)
    {
        using (ServerManager manager = new ServerManager())
        {
            // Any failure, including an unknown ID, reaches the caller.
            try
            {
                Site site = manager.Sites.Single(s => s.Id == siteID);
                site.Stop();
                // The short pause lets the stop settle before the start.
                Thread.Sleep(ThreadSleepMs);
                site.Start();
            }
            catch
            {
                throw;
            }
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Start a site.
    /// </summary>
    /// <param name="siteID">the site's current ID.</param>
    public void StartSite(long siteID)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            site.Start();
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Stop the site.
    /// </summary>
    /// <param name="siteID">the site's current ID.</param>
    public void StopSite(long siteID)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            site.Stop();
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Adds a new application to an existing site.
    /// </summary>
    /// <param name="siteID">The ID of the site this application belongs to.</param>
    /// <param name="alias">The used alias of the application.</param>
    /// <param name="appPool">The application pool name used for the new application.</param>
    /// <param name="physicalPath">The disk location where the application resides.</param>
    /// <param name="username">The user for the physical path.</param>
    /// <param name="password">The password for the user.</param>
    /// <param name="enablePreload">Whether the application is to be preloaded.</param>
    public void AddApplication(long siteID, string alias, string appPool, string physicalPath, string username, string password, bool enablePreload)
    {
        // "/" is in the forbidden set, so an alias is always a single path segment.
        foreach (char c in alias.ToCharArray())
        {
            if (ManagedIIS.ApplicationInvalidChars.Contains(c.ToString()))
            {
                string msg = "The application alias cannot contain the following characters:" + string.Join(", ", ManagedIIS.ApplicationInvalidChars.ToCharArray()) + ".";
                msg = msg.Replace("\\", "\\\\");
                throw new ArgumentException(msg); ;
            }
        }
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            // The alias is prefixed with "/", so "shop" becomes "/shop".
            Application myApp = site.Applications.Add("/" + alias, physicalPath);
            myApp.ApplicationPoolName = appPool;
            // A blank user name stores empty strings here rather than null.
            if (username == null || username.Trim().Length == 0)
            {
                myApp.VirtualDirectories[0].UserName = "";
                myApp.VirtualDirectories[0].Password = "";
            }
            else
            {
                myApp.VirtualDirectories[0].UserName = username;
                myApp.VirtualDirectories[0].Password = password;
            }
            if (enablePreload) myApp.SetAttributeValue("preloadEnabled", "true");
            else myApp.SetAttributeValue("preloadEnabled", "false");
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Changes the default application settings.
    /// </summary>
    /// <param name="appPool">The default application pool name used for new applications.</param>
    /// <param name="username">The default user for the physical application path used for new applications.</param>
    /// <param name="password">The password for the user for the physical application path used for new applications.</param>
    /// <param name="logonType">The default logon type for the physical application path used for new applications.</param>
    /// <param name="enabledProtocols">Which protocols are enabled by default for new applications.</param>
    public void SetApplicationDefaults(string appPool, string username, string password, string logonType, string enabledProtocols)
    {
        using (ServerManager manager = new ServerManager())
        {
            manager.ApplicationDefaults.ApplicationPoolName = appPool;
            manager.VirtualDirectoryDefaults.UserName = null;
            manager.VirtualDirectoryDefaults.Password = null;
            // As in SetSiteDefaults, credentials are cleared first and only set when a user name
            // is given.
            if (username.Length > 0)
            {
                manager.VirtualDirectoryDefaults.UserName = username;
                manager.VirtualDirectoryDefaults.Password = password;
            }
            switch (logonType)
            {
                case "ClearText":
                    manager.VirtualDirectoryDefaults.LogonMethod = AuthenticationLogonMethod.ClearText;
                    break;
                case "Interactive":
                    manager.VirtualDirectoryDefaults.LogonMethod = AuthenticationLogonMethod.Interactive;
                    break;
                case "Batch":
                    manager.VirtualDirectoryDefaults.LogonMethod = AuthenticationLogonMethod.Batch;
                    break;
                case "Network":
                    manager.VirtualDirectoryDefaults.LogonMethod = AuthenticationLogonMethod.Network;
                    break;
                default:
                    manager.VirtualDirectoryDefaults.LogonMethod = AuthenticationLogonMethod.ClearText;
                    break;
            }
            manager.ApplicationDefaults.EnabledProtocols = enabledProtocols;
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Remove an application from an existing site.
    /// </summary>
    /// <param name="siteID">the site's current ID.</param>
    /// <param name="virtualPath">the path</param>
    public void RemoveApplication(long siteID, string virtualPath)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            ApplicationCollection apps = site.Applications;
            // Single throws if no application has exactly this path.
            Application app = apps.Single(ap => ap.Path == virtualPath);
            site.Applications.Remove(app);
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Returns the application object for a given site & path.
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    /// <param name="relativePath">the virtual path of the app</param>
    /// <returns>the Application object</returns>
    public Application GetApplicationInfo(long siteID, string relativePath)
    {
        // The returned Application belongs to a disposed ServerManager.
        Application result;
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            ApplicationCollection apps = site.Applications;
            result = apps.Single(a => a.Path == relativePath);
        }

        return result;
    }

    /// <summary>
    /// Modifies an application's settings.
    /// </summary>
    /// <param name="siteID">the site's current ID.</param>
    /// <param name="relativePath">the relative path of the virtual application.</param>
    /// <param name="poolName">the application pool's name.</param>
    /// <param name="physicalPath">the physical path to the application.</param>
    /// <param name="username">the user account for the physical path.</param>
    /// <param name="password">the password for the user account.</param>
    /// <param name="enablePreload">whether to preload the application.</param>
    public void EditApplicationBasicSettings(long siteID, string relativePath, string poolName, string physicalPath, string username, string password, bool enablePreload)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            ApplicationCollection apps = site.Applications;
            Application app = apps.Single(a => a.Path == relativePath);
            app.ApplicationPoolName = poolName;
            app.VirtualDirectories[0].PhysicalPath = physicalPath;
            // A blank user name stores empty strings for both user and password.
            if (username == null || username.Trim().Length == 0)
            {
                app.VirtualDirectories[0].UserName = "";
                app.VirtualDirectories[0].Password = "";
            }
            else
            {
                app.VirtualDirectories[0].UserName = username;
                app.VirtualDirectories[0].Password = password;
            }
            if (enablePreload) app.SetAttributeValue("preloadEnabled", "true");
            else app.SetAttributeValue("preloadEnabled", "false");
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Modifies an application's settings.
    /// </summary>
    /// <param name="siteID">The site's current ID.</param>
    /// <param name="relativePath">The relative path of the virtual application.</param>
    /// <param name="poolName">The application pool name to use.</param>
    /// <param name="physicalPath">The disk location where the application resides.</param>
    /// <param name="username">The user for the physical path.</param>
    /// <param name="password">The password for the user.</param>
    /// <param name="logonType">The type of credentials used (e.g. PreviouslyLoggedOnUser, ClearText, IntegratedWindowsAuthentication)
    /// for accessing the website's path.</param>
    /// <param name="enablePreload">Whether the application is to be preloaded.</param>
    /// <param name="enabledProtocols">Which protocols to enable.</param>
    public void EditApplicationAdvancedSettings(long siteID, string relativePath, string appPool, string physicalPath, string username, string password, string logonType, bool enablePreload, string enabledProtocols)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            ApplicationCollection apps = site.Applications;
            Application app = apps.Single(a => a.Path == relativePath);
            app.ApplicationPoolName = appPool;
            app.VirtualDirectories[0].PhysicalPath = physicalPath;
            if (username == null || username.Trim().Length == 0)
            {
                app.VirtualDirectories[0].UserName = "";
                app.VirtualDirectories[0].Password = "";
            }
            else
            {
                app.VirtualDirectories[0].UserName = username;
                app.VirtualDirectories[0].Password = password;
            }
            if (enablePreload) app.SetAttributeValue("preloadEnabled", "true");
            else app.SetAttributeValue("preloadEnabled", "false");
            app.EnabledProtocols = enabledProtocols;
            // Any unrecognized logon type falls back to ClearText.
            switch (logonType)
            {
                case "ClearText":
                    app.VirtualDirectories[0].LogonMethod = AuthenticationLogonMethod.ClearText;
                    break;
                case "Interactive":
                    app.VirtualDirectories[0].LogonMethod = AuthenticationLogonMethod.Interactive;
                    break;
                case "Batch":
                    app.VirtualDirectories[0].LogonMethod = AuthenticationLogonMethod.Batch;
                    break;
                case "Network":
                    app.VirtualDirectories[0].LogonMethod = AuthenticationLogonMethod.Network;
                    break;
                default:
                    app.VirtualDirectories[0].LogonMethod = AuthenticationLogonMethod.ClearText;
                    break;
            }

            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Returns a list of all the virtual directories for a given site.
    /// A virtual directory represents a path that is mapped to a physical directory or a remote share,
    /// which then allows the server to access files within that directory.
    /// </summary>
    /// <param name="siteID">the site ID object</param>
    /// <returns>a list of the virtual directories for the site</returns>
    public List<VirtualDirectoryDetail> GetVirtualDirectoryDetailsForSite(long siteID)
    {
        List<VirtualDirectoryDetail> vdList = new List<VirtualDirectoryDetail>();
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            foreach (Application app in site.Applications)
            {
                string appPath = app.Path;
                foreach (VirtualDirectory vd in app.VirtualDirectories)
                {
                    string vdPath = vd.Path;
                    string vdPhysicalPath = vd.PhysicalPath;
                    string vdUserName = vd.UserName;
                    //the first one is always the root '/' so skip it.
                    if(vdPath!="/") vdList.Add(new VirtualDirectoryDetail(appPath, vdPath, vdPhysicalPath, vdUserName));
                }
            }
        }
        return vdList;
    }

    /// <summary>
    /// Adds a new virtual directory for a application inside a site.
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    /// <param name="appPath">the app's path inside the site</param>
    /// <param name="alias">an alias for the virtual path</param>
    /// <param name="physicalPath">the physical path</param>
    /// <param name="username">the user inside the active directory</param>
    /// <param name="password">its password</param>
    public void AddVirtualDirectory(long siteID, string appPath, string alias, string physicalPath, string username, string password)
    {
        //check for invalid characters for the virtual directory's alias
        foreach (char c in alias.ToCharArray())
        {
            if (ManagedIIS.VirtualDirectoryInvalidChars.Contains(c.ToString()))
            {
                string msg = "The virtual directory alias cannot contain the following characters:" + string.Join(", ", ManagedIIS.VirtualDirectoryInvalidChars.ToCharArray()) + ".";
                msg = msg.Replace("\\", "\\\\");
                throw new ArgumentException(msg);
            }
        }
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            ApplicationCollection apps = site.Applications;
            Application app = apps.Single(a => a.Path == appPath);
            // Since "/" cannot appear in the alias, the prefix is always added; "docs" becomes
            // "/docs".
            if (!alias.StartsWith("/")) alias = "/" + alias;
            VirtualDirectory virDir = app.VirtualDirectories.Add(alias, physicalPath);
            if (username == null || username.Trim().Length == 0)
            {
                virDir.UserName = "";
                virDir.Password = "";
            }
            else
            {
                virDir.UserName = username;
                virDir.Password = password;
            }

            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Returns the default settings of the virtual directories for the given site.
    /// </summary>
    /// <param name="siteID">the site ID</param>
    /// <returns></returns>
    public VirtualDirectoryDefaults GetVirtualDirectoryDefaults(long siteID)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            // The returned defaults belong to a disposed ServerManager.
            return site.VirtualDirectoryDefaults;
        }
    }

    /// <summary>
    /// Sets the default settings of the virtual directories for the given site.
    /// </summary>
    /// <param name="siteID">the site ID</param>
    /// <param name="username">the user in the active directory that is used for impersonation</param>
    /// <param name="password">its password</param>
    /// <param name="logonType">the type of authentication to be used by this virtual directory for impersonation</param>
    public void SetVirtualDirectoryDefaults(long siteID, string username, string password, string logonType)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            // Overwritten in every branch of the switch below.
            AuthenticationLogonMethod method = new AuthenticationLogonMethod();
            switch (logonType)
            {
                case "ClearText":
                    method = AuthenticationLogonMethod.ClearText;
                    break;
                case "Interactive":
                    method = AuthenticationLogonMethod.Interactive;
                    break;
                case "Batch":
                    method = AuthenticationLogonMethod.Batch;
                    break;
                case "Network":
                    method = AuthenticationLogonMethod.Network;
                    break;
                default:
                    method = AuthenticationLogonMethod.ClearText;
                    break;
            }

            // A blank user name stores empty strings for both user and password.
            if (username == null || username.Trim().Length == 0)
            {
                site.VirtualDirectoryDefaults.UserName = "";
                site.VirtualDirectoryDefaults.Password = "";
            }
            else
            {
                site.VirtualDirectoryDefaults.UserName = username;
                site.VirtualDirectoryDefaults.Password = password;
            }
            site.VirtualDirectoryDefaults.LogonMethod = method;
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Remove a virtual directory from an app inside an existing site.
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    /// <param name="applicationPath">app's path inside the site</param>
    /// <param name="virtualPath">virtual path inside the application</param>
    public void RemoveVirtualDirectory(long siteID, string applicationPath, string virtualPath)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            ApplicationCollection apps = site.Applications;
            Application app = apps.Single(a => a.Path == applicationPath);
            VirtualDirectoryCollection vds = app.VirtualDirectories;
            // Single throws if the virtual path does not match exactly one directory.
            VirtualDirectory vd = vds.Single(v => v.Path == virtualPath);
            app.VirtualDirectories.Remove(vd);
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Returns a virtual directory object for a given site id, app path and virtual path.
    /// </summary>
    /// <param name="siteID">the site's ID</param>
    /// <param name="applicationPath">the app's path inside the site</param>
    /// <param name="virtualPath">the virtual directory's path</param>
    /// <returns>the VirtualDirectory object</returns>
    public VirtualDirectory GetVirtualDirectoryInfo(long siteID, string applicationPath, string virtualPath)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            ApplicationCollection apps = site.Applications;
            Application app = apps.Single(a => a.Path == applicationPath);
            VirtualDirectoryCollection vds = app.VirtualDirectories;
            // The returned directory belongs to a disposed ServerManager.
            return vds.Single(v => v.Path == virtualPath);
        }
    }

    /// <summary>
    /// Modifies a virtual directory settings.
    /// </summary>
    /// <param name="siteID">the site's current ID.</param>
    /// <param name="applicationPath">the relative path of the virtual application.</param>
    /// <param name="virtualPath">the path of the virtual folder.</param>
    /// <param name="physicalPath">the physical path of the virtual folder.</param>
    /// <param name="username">the user account for the physical path.</param>
    /// <param name="password">the password for the physical path user account.</param>
    public void EditVirtualPath(long siteID, string applicationPath, string virtualPath, string physicalPath, string username, string password)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            ApplicationCollection apps = site.Applications;
            Application app = apps.Single(a => a.Path == applicationPath);
            VirtualDirectoryCollection vds = app.VirtualDirectories;
            VirtualDirectory vd = vds.Single(v => v.Path == virtualPath);
            vd.PhysicalPath = physicalPath;
            // A blank user name stores empty strings for both user and password.
            if (username == null || username.Trim().Length == 0)
            {
                vd.UserName = "";
                vd.Password = "";
            }
            else
            {
                vd.UserName = username;
                vd.Password = password;
            }
            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }

    /// <summary>
    /// Modifies a virtual directory settings.
    /// </summary>
    /// <param name="siteID">the site's current ID.</param>
    /// <param name="applicationPath">the relative path of the virtual application.</param>
    /// <param name="virtualPath">the path of the virtual folder.</param>
    /// <param name="physicalPath">the physical path of the virtual folder.</param>
    /// <param name="username">the user account for the physical path.</param>
    /// <param name="password">the password for the physical path user account.</param>
    /// <param name="logonType">The logon type</param>
    public void EditVirtualPathAdvanced(long siteID, string applicationPath, string virtualPath, string physicalPath, string username, string password, string logonType)
    {
        using (ServerManager manager = new ServerManager())
        {
            Site site = manager.Sites.Single(s => s.Id == siteID);
            ApplicationCollection apps = site.Applications;
            Application app = apps.Single(a => a.Path == applicationPath);
            VirtualDirectoryCollection vds = app.VirtualDirectories;
            VirtualDirectory vd = vds.Single(v => v.Path == virtualPath);
            vd.PhysicalPath = physicalPath;
            if (username == null || username.Trim().Length == 0)
            {
                vd.UserName = "";
                vd.Password = "";
            }
            else
            {
                vd.UserName = username;
                vd.Password = password;
            }
            // Any unrecognized logon type falls back to ClearText.
            switch (logonType)
            {
                case "ClearText":
                    vd.LogonMethod = AuthenticationLogonMethod.ClearText;
                    break;
                case "Interactive":
                    vd.LogonMethod = AuthenticationLogonMethod.Interactive;
                    break;
                case "Batch":
                    vd.LogonMethod = AuthenticationLogonMethod.Batch;
                    break;
                case "Network":
                    vd.LogonMethod = AuthenticationLogonMethod.Network;
                    break;
                default:
                    vd.LogonMethod = AuthenticationLogonMethod.ClearText;
                    break;
            }

            manager.CommitChanges();
            Thread.Sleep(ThreadSleepMs);
        }
    }
    
    // Backup

    /// <summary>
    /// Backs up application host configuration, application pool configuration and site configuration
    /// using "appcmd add backup [backupName]".
    /// </summary>
    /// <param name="backupName">the given name for the backup</param>
    public void BackupServerConfiguration(string backupName)
    {
        // The name is checked against this set before appcmd is run.
        string invalidChars = "/\\:*?\"<>|";
        foreach (char c in backupName.ToCharArray())
        {
            if (invalidChars.Contains(c.ToString()))
            {
                string msg = "The backup name cannot contain the following characters:" + string.Join(", ", invalidChars.ToCharArray()) + ".";
                // Backslashes and quotes in the message are escaped as in a string literal.
                msg = msg.Replace("\\", "\\\\").Replace("\"", "\\\"");
                throw new ArgumentException(msg); ;
            }
        }

        using (RunspaceInvoke scriptInvoker = new RunspaceInvoke())
        {
            // The name reaches the PowerShell script through $input as a piped value, not as part
            // of the script text, so its characters are never read as script syntax.
            Collection<PSObject> results = scriptInvoker.Invoke("$input | ForEach-Object { & \"$Env:SystemRoot\\system32\\inetsrv\\appcmd.exe\" add backup $_ }", new string[] { backupName });
            StringBuilder sb = new StringBuilder();
            foreach (PSObject obj in results)
            {
                sb.AppendLine(obj.BaseObject.ToString());
            }
            {
                string output = sb.ToString();
                {
                    string errorMessage = "";
                    // Failure is detected only by the text "ERROR" in appcmd's output. The message
                    // is the text after "message:" (8 characters) with trailing spaces, ")" and
                    // line breaks cut. For example "ERROR ( message:Backup exists. )" gives
                    // "Backup exists.".
                    if (output.Contains("ERROR"))
                    {
                        errorMessage = "Add Backup Error: " + output.Substring(output.IndexOf("message:") + 8).TrimEnd(" )\n\r".ToCharArray());
                    }
                    if (errorMessage.Length > 0)
                    {
                        errorMessage = errorMessage.Replace("\\", "\\\\").Replace("\"", "\\\"");
                        throw new ArgumentException(errorMessage); ;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gets the list of the current configuration backups on the server.
    /// "appcmd list backup"
    /// </summary>
    /// <returns>the array of the names of the current configuration backups on the server</returns>
    public string[] GetServerBackups()
    {
        List<string> backupResult = new List<string>();

        using (RunspaceInvoke scriptInvoker = new RunspaceInvoke())
        {
            // Output lines starting with "BACKUP" carry the name between the first and the last
            // double quote. For example BACKUP "nightly" gives nightly. All other lines are
            // ignored.
            Collection<PSObject> results = scriptInvoker.Invoke("invoke-expression \"$Env:SystemRoot\\system32\\inetsrv\\appcmd.exe list backup\"");
            StringBuilder sb = new StringBuilder();
            foreach (PSObject obj in results)
            {
                sb.AppendLine(obj.BaseObject.ToString());
            }
            {
                // Both line-break characters are split on and empty entries are dropped, so CRLF
                // output yields one entry per line.
                string[] backups = sb.ToString().Split("\n\r".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string backup in backups)
                {
                    if (backup.StartsWith("BACKUP"))
                    {
                        string newString = backup.Substring(backup.IndexOf("\"") + 1);
                        newString = newString.Remove(newString.LastIndexOf("\""));
                        backupResult.Add(newString);
                    }
                }
            }
        }
        return backupResult.ToArray();
    }

    /// <summary>
    /// Restores a given backup configuration
    /// </summary>
    /// <param name="backupName">the name of the given backup</param>
    public void RestoreServerConfiguration(string backupName)
    {
        string invalidChars = "/\\:*?\"<>|";
        foreach (char c in backupName.ToCharArray())
        {
            if (invalidChars.Contains(c.ToString()))
            {
                string msg = "The backup name cannot contain the following characters:" + string.Join(", ", invalidChars.ToCharArray()) + ".";
                msg = msg.Replace("\\", "\\\\").Replace("\"","\\\"");
                throw new ArgumentException(msg); ;
            }
        }

        using (RunspaceInvoke scriptInvoker = new RunspaceInvoke())
        {
            // Same piping of the name and the same error parsing as for adding a backup.
            Collection<PSObject> results = scriptInvoker.Invoke("$input | ForEach-Object { & \"$Env:SystemRoot\\system32\\inetsrv\\appcmd.exe\" restore backup $_ }", new string[] { backupName });
            StringBuilder sb = new StringBuilder();
            foreach (PSObject obj in results)
            {
                sb.AppendLine(obj.BaseObject.ToString());
            }
            {
                string output = sb.ToString();
                {
                    string errorMessage = "";
                    if (output.Contains("ERROR"))
                    {
                        errorMessage = "Restore Backup Error: " + output.Substring(output.IndexOf("message:") + 8).TrimEnd(" )\n\r".ToCharArray());
                    }
                    if (errorMessage.Length > 0)
                    {
                        errorMessage = errorMessage.Replace("\\", "\\\\").Replace("\"", "\\\"");
                        throw new ArgumentException(errorMessage); ;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Deletes a given server configuration backup
    /// </summary>
    /// <param name="backupName">the name of the given server backup</param>

    public void DeleteServerBackupConfiguration(string backupName)
    {
        string invalidChars = "/\\:*?\"<>|";
        foreach (char c in backupName.ToCharArray())
        {
            if (invalidChars.Contains(c.ToString()))
            {
                string msg = "The backup name cannot contain the following characters:" + string.Join(", ", invalidChars.ToCharArray()) + ".";
                msg = msg.Replace("\\", "\\\\").Replace("\"", "\\\"");
                throw new ArgumentException(msg); ;
            }
        }

        using (RunspaceInvoke scriptInvoker = new RunspaceInvoke())
        {
            // Same piping of the name and the same error parsing as for adding a backup.
            Collection<PSObject> results = scriptInvoker.Invoke("$input | ForEach-Object { & \"$Env:SystemRoot\\system32\\inetsrv\\appcmd.exe\" delete backup $_ }", new string[] { backupName });
            StringBuilder sb = new StringBuilder();
            foreach (PSObject obj in results)
            {
                sb.AppendLine(obj.BaseObject.ToString());
            }
            {
                string output = sb.ToString();
                {
                    string errorMessage = "";
                    if (output.Contains("ERROR"))
                    {
                        errorMessage = "Delete Backup Error: " + output.Substring(output.IndexOf("message:") + 8).TrimEnd(" )\n\r".ToCharArray());
                    }
                    if (errorMessage.Length > 0)
                    {
                        errorMessage = errorMessage.Replace("\\", "\\\\").Replace("\"", "\\\"");
                        throw new ArgumentException(errorMessage); ;
                    }
                }
            }
        }
    }


}
