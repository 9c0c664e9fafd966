/*
 * Loads the system.web/machineKey section into properties and writes the stored attributes back
 * through Save, each call using its own ServerManager. The four AutoGenerate and IsolateApps flags
 * are derived from the key strings on load and are never written, so the stored configuration
 * changes only through the key strings themselves.
 */
using System;
using System.Linq;
using System.Web;
using Microsoft.Web.Administration;
using System.Web.Configuration;

/// <summary>
/// MachineKey zajišťuje nastavení ověřovacích a šifrovacích klíčů, které se používají k ověření a šifrování dat vztahujících se k membership providerům a profile providerům.
/// Opised: http://www.iis.net/configreference/system.web/machinekey
/// </summary>
public class MachineKey : IISModule
{
	public int ValidationMethod { get; set; }
	public string EncryptionMethod { get; set; }
	public string ValidationKey { get; set; }
	/// <summary>
	/// Save ignores these four flags, so toggling one without changing the matching key string
	/// changes nothing on the server.
	/// </summary>
	public bool ValidationKeyAutoGenerate { get; set; }
	public bool ValidationKeyGenerateUniqueForEachApp { get; set; }
	public bool DecryptionKeyAutoGenerate { get; set; }
	public bool DecryptionKeyGenerateUniqueForEachApp { get; set; }
	public string DecryptionKey { get; set; }
	public MachineKeyCompatibilityMode CompatibilityMode { get; set; }

	#region contructors
	public MachineKey()
	{
		// Unlike the other modules here, only the section path is set before Load.
		_sectionPath = "system.web/machineKey";
		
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

            // decryption is read as a string and validation as an int, both by direct cast, and
            // Save writes them back in the same types.
            this.EncryptionMethod = (string)section.Attributes["decryption"].Value;
            this.ValidationMethod = (int)section.Attributes["validation"].Value;
            this.DecryptionKey    = (string)section.Attributes["decryptionKey"].Value;
            this.ValidationKey    = (string)section.Attributes["validationKey"].Value;

            // Substring checks on the stored keys, e.g. a validationKey of
            // "AutoGenerate,IsolateApps" sets both validation flags true, while a key containing
            // neither word sets both false.
            ValidationKeyAutoGenerate             = this.ValidationKey.Contains("AutoGenerate");
            ValidationKeyGenerateUniqueForEachApp = this.ValidationKey.Contains("IsolateApps");
            DecryptionKeyAutoGenerate             = this.DecryptionKey.Contains("AutoGenerate");
            DecryptionKeyGenerateUniqueForEachApp = this.DecryptionKey.Contains("IsolateApps");
            this.CompatibilityMode                = (MachineKeyCompatibilityMode)section.GetAttributeValue("compatibilityMode");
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

            // Writes back the five attributes read by Load, then commits and sleeps
            // ManagedIIS.ThreadSleepMs milliseconds.
            section.Attributes["decryption"].Value    = this.EncryptionMethod;
            section.Attributes["validation"].Value     = this.ValidationMethod;
            section.Attributes["decryptionKey"].Value = this.DecryptionKey;
            section.Attributes["validationKey"].Value = this.ValidationKey;
            section.Attributes["compatibilityMode"].Value = this.CompatibilityMode;
            

            serverMgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
	}   
	#endregion
}
