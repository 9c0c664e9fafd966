/*
 * Maps the system.web/compilation section onto properties. The constructor loads fourteen scalar
 * attributes and the list of assembly entries. Save writes all of them back and rebuilds the
 * assemblies collection from Assemblies before committing. Loading and saving each open their own
 * ServerManager, so the properties act as an editable snapshot between the two calls.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Microsoft.Web.Administration;

/// <summary>
/// .NET Compilation zajišťuje nastavení compileru pro vyvíjené aplikace.
/// opis: http://www.iis.net/configreference/system.web/compilation
/// </summary>
[Serializable]
public class NETCompilation : IISModule
{
	public bool BatchCompilations { get; set; }
	public int MaximumFileSize { get; set; }
	public int MaximumSizeOfBatch { get; set; }
	public TimeSpan TimeOut { get; set; }
	public bool Debug { get; set; }
	public bool EnablePrefetch { get; set; }
	/// <summary>
	/// Holds "None" or "All" after Load, derived from the numeric attribute; Save writes this
	/// string back as the attribute value.
	/// </summary>
	public string EnableProfilingOptimizations { get; set; }
	public int NumberOfRecompiles { get; set; }
	public bool OptimizeCompilations { get; set; }
	public bool UrlLinePragmas { get; set; }
	public bool ExplicitCompileOption { get; set; }
	public bool StrictCompileOption { get; set; }
	/// <summary>
	/// Assembly names from the add entries, in collection order; Save replaces the stored list with
	/// this one.
	/// </summary>
	public List<string> Assemblies { get; set; }
	public string DefaultLanguage { get; set; }
	public string TemporaryDirectory { get; set; }
		
	#region contructors
	public NETCompilation()
	{
		// Only the section path is set; Assemblies is created before Load so that Load can append
		// to it.
		_sectionPath = "system.web/compilation";

		Assemblies = new List<string>();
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

            this.BatchCompilations = (bool)section.Attributes["batch"].Value;
            // These numeric attributes go through Convert.ToInt32 rather than a cast, so any
            // numeric type the attribute returns is accepted, but a value above int.MaxValue
            // throws OverflowException.
            this.MaximumFileSize = Convert.ToInt32(section.Attributes["maxBatchGeneratedFileSize"].Value);
            this.MaximumSizeOfBatch = Convert.ToInt32(section.Attributes["maxBatchSize"].Value);
            // batchTimeout is unboxed straight to TimeSpan, so the attribute must already hold a
            // TimeSpan.
            this.TimeOut = (TimeSpan)section.Attributes["batchTimeout"].Value;
            this.Debug = (bool)section.Attributes["debug"].Value;
            this.EnablePrefetch = (bool)section.Attributes["enablePrefetchOptimization"].Value;
            // 0 becomes "None" and every other number "All", e.g. 1 gives "All".
            this.EnableProfilingOptimizations = Convert.ToInt32(section.Attributes["profileGuidedOptimizations"].Value) == 0 ? "None" : "All";
            this.NumberOfRecompiles = Convert.ToInt32(section.Attributes["numRecompilesBeforeAppRestart"].Value);
            this.OptimizeCompilations = (bool)section.Attributes["optimizeCompilations"].Value;
            this.UrlLinePragmas = (bool)section.Attributes["urlLinePragmas"].Value;
            this.ExplicitCompileOption = (bool)section.Attributes["explicit"].Value;
            this.StrictCompileOption = (bool)section.Attributes["strict"].Value;
            this.DefaultLanguage = (string)section.Attributes["defaultLanguage"].Value;
            this.TemporaryDirectory = (string)section.Attributes["tempDirectory"].Value;

            ConfigurationElementCollection assembliesCollection = section.ChildElements["assemblies"].GetCollection();
            foreach (ConfigurationElement element in assembliesCollection)
            {
                // Only add entries are collected; the assembly value is turned into text with
                // ToString.
                if (element.Schema.Name == "add")
                {
                    this.Assemblies.Add(element.GetAttributeValue("assembly").ToString());
                }
            }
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

            section.Attributes["batch"].Value                       = this.BatchCompilations;
            section.Attributes["maxBatchGeneratedFileSize"].Value    = this.MaximumFileSize;
            section.Attributes["maxBatchSize"].Value                = this.MaximumSizeOfBatch;
            section.Attributes["batchTimeout"].Value                = this.TimeOut;
            section.Attributes["debug"].Value                       = this.Debug;
            section.Attributes["enablePrefetchOptimization"].Value   = this.EnablePrefetch;
            // The string from EnableProfilingOptimizations is assigned as is, not converted back
            // to a number.
            section.Attributes["profileGuidedOptimizations"].Value   = this.EnableProfilingOptimizations;
            section.Attributes["numRecompilesBeforeAppRestart"].Value = this.NumberOfRecompiles;
            section.Attributes["optimizeCompilations"].Value         = this.OptimizeCompilations;
            section.Attributes["urlLinePragmas"].Value              = this.UrlLinePragmas;
            section.Attributes["explicit"].Value                   = this.ExplicitCompileOption;
            section.Attributes["strict"].Value                      = this.StrictCompileOption;
            section.Attributes["defaultLanguage"].Value             = this.DefaultLanguage;
            section.Attributes["tempDirectory"].Value               = this.TemporaryDirectory;

            ConfigurationElementCollection assembliesCollection = section.ChildElements["assemblies"].GetCollection();

            // The collection is emptied and refilled with one add element per entry of Assemblies,
            // so the stored entries follow the list's order.
            assembliesCollection.Clear();
            foreach (string assemblyPath in this.Assemblies)
            {
                ConfigurationElement addItem = assembliesCollection.CreateElement("add");

                addItem.Attributes["assembly"].Value = assemblyPath;
                assembliesCollection.Add(addItem);
            }

            // A single commit covers both the attributes and the rebuilt assemblies, followed by a
            // sleep of ManagedIIS.ThreadSleepMs milliseconds.
            serverMgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
	}
	#endregion
}
