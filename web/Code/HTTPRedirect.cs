/*
 * Loads the five settings of the IIS httpRedirect section into properties on construction and
 * writes all of them back in one commit through Save. Each call opens its own ServerManager, so
 * properties edited in between reach the server only when Save runs.
 */
using System.Web;
using Microsoft.Web.Administration;
using System.Net;

/// <summary>
/// HTTP Redirect zajišťuje nastavení přesměrování requestů z kořene na zadaný adresář.
/// Opised: http://www.iis.net/configreference/system.webserver/httpredirect
/// </summary>
public class HTTPRedirect : IISModule
{
	public bool Enabled { get; set; }
	public string Destination { get; set; }
	public bool ExactDestination { get; set; }
	public bool ChildOnly { get; set; }
	/// <summary>
	/// Held as an HttpStatusCode, so a stored value such as 301 reads back as
	/// HttpStatusCode.MovedPermanently.
	/// </summary>
	public HttpStatusCode ResponseStatus { get; set; }

	#region contructors
	public HTTPRedirect()
	{
		// Both base fields are set before Load so that the section lookup inside Load uses them.
		_isMixedConfiguration = true;
		_sectionPath = @"system.webServer/httpRedirect";

		Load();
	}
	#endregion 

	#region methods
	/// <summary>
	/// Metoda načte data z administračního rozhraní a nastaví atributy této instance.
	/// </summary>
	protected void Load()
	{
        using (ServerManager serverMgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(serverMgr, out section, out collection);

            // Each value is unboxed by a direct cast, which throws if the attribute holds a
            // different type.
            Enabled         = (bool)section.GetAttributeValue("enabled");    
            Destination     = (string)section.GetAttributeValue("destination");    
            ExactDestination = (bool)section.GetAttributeValue("exactDestination");    
            ChildOnly       = (bool)section.GetAttributeValue("childOnly");    
            ResponseStatus = (HttpStatusCode)section.GetAttributeValue("httpResponseStatus");
        }
	}

	/// <summary>
	/// Metoda vloží data do administračního rozhraní z atributů svojí instance.
	/// </summary>
	public void Save()
	{
        using (ServerManager serverMgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(serverMgr, out section, out collection);

            // Every property is written, including unchanged ones, then committed; afterwards the
            // thread sleeps ManagedIIS.ThreadSleepMs milliseconds.
            section.GetAttribute("enabled").Value         = this.Enabled;
            section.GetAttribute("destination").Value     = this.Destination;
            section.GetAttribute("exactDestination").Value = this.ExactDestination;
            section.GetAttribute("childOnly").Value       = this.ChildOnly;
            section.GetAttribute("httpResponseStatus").Value = this.ResponseStatus;

			serverMgr.CommitChanges();
			System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
	}

   #endregion
}
