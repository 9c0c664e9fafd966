/*
 * Loads and saves the URL compression switches for whatever scope getConfigElements resolves. Four
 * server-wide httpCompression settings are also handled, but only when the request carries no
 * siteID. Load runs in the constructor, so both Load and Save depend on HttpContext.Current being
 * set; outside a request, the siteID check throws NullReferenceException. Save opens a fresh
 * ServerManager and commits every attribute it writes together.
 */
using System.Web.UI;
using System.Web;
using Microsoft.Web.Administration;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.Web.SessionState;
using System.Threading;

public class Compression : IISModule
{
    public bool EnableDynamicCompression { get; set; }
    public bool EnableStaticCompression { get; set; }
    public long MinFileSizeForCompression { get; set; }
    public long MaxDiskSpaceUsage { get; set; }
    public string CacheDirectory { get; set; }
    public bool DoDiskSpaceLimiting { get; set; }

    public Compression()
    {
        _isMixedConfiguration = true;
        _sectionPath = "system.webServer/urlCompression";
        Load();
    }

    protected void Load()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            EnableDynamicCompression = (bool)section.GetAttributeValue("doDynamicCompression");
            EnableStaticCompression = (bool)section.GetAttributeValue("doStaticCompression");

            // A missing, empty or whitespace siteID means server scope. When a siteID is present,
            // the four server-only properties keep their defaults of 0, 0, null and false.
            if(string.IsNullOrWhiteSpace(HttpContext.Current.Request.QueryString["siteID"]))
            {
                //server configurations only
                ConfigurationSection serverSection = manager.GetApplicationHostConfiguration().GetSection("system.webServer/httpCompression");

                // Convert.ToInt64 accepts any boxed numeric type, whereas a plain (long) unboxing
                // cast would throw unless the boxed value is exactly a long.
                MinFileSizeForCompression = System.Convert.ToInt64(serverSection.GetAttributeValue("minFileSizeForComp"));
                MaxDiskSpaceUsage = System.Convert.ToInt64(serverSection.GetAttributeValue("maxDiskSpaceUsage"));
                CacheDirectory = (string)serverSection.GetAttributeValue("directory");
                DoDiskSpaceLimiting = (bool)serverSection.GetAttributeValue("doDiskSpaceLimiting");
            }
        }
    }

    public void Save()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            section.GetAttribute("doDynamicCompression").Value = EnableDynamicCompression;
            section.GetAttribute("doStaticCompression").Value = EnableStaticCompression;

            // This is the same test as in Load, so server-only values left at their defaults under
            // a site scope are never written over the server settings.
            if(string.IsNullOrWhiteSpace(HttpContext.Current.Request.QueryString["siteID"]))
            {
                //server configurations only
                ConfigurationSection serverSection = manager.GetApplicationHostConfiguration().GetSection("system.webServer/httpCompression");

                serverSection.GetAttribute("minFileSizeForComp").Value = MinFileSizeForCompression;
                serverSection.GetAttribute("maxDiskSpaceUsage").Value = MaxDiskSpaceUsage;
                serverSection.GetAttribute("directory").Value = CacheDirectory;
                serverSection.GetAttribute("doDiskSpaceLimiting").Value = DoDiskSpaceLimiting;
            }

            // One commit covers both the scoped section and the server section. Afterwards the
            // thread sleeps for ManagedIIS.ThreadSleepMs.
            manager.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }
}
