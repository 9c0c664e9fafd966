/*
 * Works out which IIS configuration section a request should read or write, based on the siteID
 * and app query-string values of the current HTTP request. GetSiteNameAndVirtualPath turns the
 * numeric site id into a site name through a ServerManager. getConfigElements uses that name to
 * choose the source: server, site or application web configuration, or the applicationHost
 * configuration, optionally scoped by a location path. Derived classes set _sectionPath and the
 * two flags before calling it. The ServerManager passed in must stay open while the returned
 * section and collection are in use.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Linq;
using Microsoft.Web.Administration;

public class IISModule
{
    public void GetSiteNameAndVirtualPath(out string siteName, out string virtualPath, ServerManager sm)
    {
        siteName = null;
        virtualPath = null;

        string siteID = HttpContext.Current.Request.QueryString["siteID"];
        string app = HttpContext.Current.Request.QueryString["app"];

        if (!string.IsNullOrWhiteSpace(siteID))
        {
            // Convert.ToInt64 throws on a non-numeric siteID, and Single throws unless exactly one
            // site has that id.
            siteName = sm.Sites.Single(s => s.Id == Convert.ToInt64(siteID)).Name;
            if (!string.IsNullOrWhiteSpace(app))
            {
                // virtualPath is set only inside the siteID branch, so an app value without a
                // siteID is ignored.
                virtualPath = app.Trim();
            }
        }
    }
    
    protected void getConfigElements(ServerManager sm, out ConfigurationSection section, out ConfigurationElementCollection collection)
    {
        string siteName;
        string virtualPath;
        GetSiteNameAndVirtualPath(out siteName, out virtualPath, sm);

        Configuration config;

        if (!_isForApplicationHost)
        {
            if (!_isMixedConfiguration)
            {
                // Picks one of three levels: the call with a null site name when no site is given,
                // the site root, or the application under the site.
                config = siteName == null ? sm.GetWebConfiguration(null) : virtualPath == null ? sm.GetWebConfiguration(siteName) : sm.GetWebConfiguration(siteName, virtualPath);
                section = config.GetSection(_sectionPath);
                collection = section.GetCollection();
            }
            else if (siteName == null)
            {
                // In mixed mode, a request without a site reads applicationHost, while a request
                // with a site reads that site's or application's own web configuration.
                config = sm.GetApplicationHostConfiguration();
                section = config.GetSection(_sectionPath);
                collection = section.GetCollection();
            }
            else
            {
                config = virtualPath == null ? sm.GetWebConfiguration(siteName) : sm.GetWebConfiguration(siteName, virtualPath);
                section = config.GetSection(_sectionPath);
                collection = section.GetCollection();
            }
        }
        else
        {
            config = sm.GetApplicationHostConfiguration();
            if (siteName != null || virtualPath != null)
            {
                // The location path is built from trimmed parts; for example, site "Default Web
                // Site" with app "/shop/" gives "Default Web Site/shop".
                var location = "";
                if (siteName != null)
                    location += siteName.Trim(" /".ToCharArray());
                if (virtualPath != null)
                    location += "/" + virtualPath.Trim(" /".ToCharArray());

                section = config.GetSection(_sectionPath, location);
                collection = section.GetCollection();
                return;
            }

            section = config.GetSection(_sectionPath);
            collection = section.GetCollection();
        }
    }

    [Serializable()]
    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public KeyValue(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }

    /// <summary>
    /// These fields are set in derived constructors, such as "system.web/authorization", before any
    /// call to getConfigElements.
    /// </summary>
    protected string _sectionPath;
    protected bool _isForApplicationHost = false;
    protected bool _isMixedConfiguration = false;
}
