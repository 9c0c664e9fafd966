/*
 * Reads and edits the IIS httpErrors configuration section through Microsoft.Web.Administration.
 * The constructor loads the section-wide settings and every error element into
 * ErrorPagesCollection. Each public method opens its own ServerManager, changes the section,
 * commits and then pauses the thread. Nothing is reloaded afterwards, so ErrorPagesCollection is a
 * snapshot taken at construction and does not follow later edits made through this instance.
 * ErrorPage holds one entry and offers read-only string properties for display.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Microsoft.Web.Administration;

/// <summary>
/// ErrorPages zajišťuje nastavení chybových odpovědí webového serveru.
/// Opis: http://www.iis.net/configreference/system.webserver/httperrors
/// </summary>
public class ErrorPages : IISModule
{
	/// <summary>
	/// Section-wide values filled by Load and written back only by SaveFeatureSettings; changing
	/// them has no effect on the server until that call.
	/// </summary>
	public HttpErrorMode ErrorMode { get; set; }
	public string DefaultPath { get; set; }
	public HttpResponseMode ResponseMode { get; set; }
	public List<ErrorPage> ErrorPagesCollection { get; set; }
	/// <summary>
	/// Load and SaveFeatureSettings convert between this enum and the stored attribute by a plain
	/// cast, so the numeric values declared here must match the ones the section stores.
	/// </summary>
	public enum HttpErrorMode
	{
		DetailedLocalOnly = 0,
		Custom = 1,
		Detailed = 2,
    }
	/// <summary>
	/// Converted by cast in both directions, both for the section default and for each error entry,
	/// so these numbers must keep matching the stored values.
	/// </summary>
	public enum HttpResponseMode
	{
		File = 0,
		ExecuteURL = 1,
		Redirect =2,
	}
    /// <summary>
    /// ErrorPage zajišťuje vnitřní správu dat o chybovýchch stránkách.
    /// </summary>
	[Serializable]
	public class ErrorPage
	{
		public long StatusCode { get; set; }
		/// <summary>
		/// A negative value means no sub-status: GetStatusCode then drops the suffix, and
		/// AddErrorPage and EditErrorPage leave the attribute unset.
		/// </summary>
		public int SubStatusCode { get; set; }
		public string Path { get; set; }
		public HttpResponseMode ResponseMode { get; set; }
		public string PrefixLanguageFilePath { get; set; }
		public bool IsLocal { get; set; }

		#region properties getters

		/// <summary>
		/// Formats the code for display, e.g. StatusCode 404 with SubStatusCode 2 gives "404.2",
		/// while SubStatusCode -1 gives just "404".
		/// </summary>
		public string GetStatusCode
		{
			get
			{
				if (this.SubStatusCode < 0)
				{
					return StatusCode.ToString();
				}

				return StatusCode.ToString() + "." + SubStatusCode.ToString();
			}
		}

		/// <summary>
		/// Returns Path unchanged when no language prefix is set; otherwise trims spaces, slashes
		/// and backslashes from both ends of prefix and path and joins them around a literal
		/// placeholder, e.g. prefix "/errors/" and path "404.htm" give
		/// "errors\&lt;LANGUAGE-TAG&gt;\404.htm".
		/// </summary>
		public string GetPath
		{
			get
			{
				if (this.PrefixLanguageFilePath == null || this.PrefixLanguageFilePath.Length == 0)
				{
					return this.Path;
				}

				return this.PrefixLanguageFilePath.Trim(" /\\".ToCharArray()) + "\\<LANGUAGE-TAG>\\" + this.Path.Trim(" /\\".ToCharArray()); ;
			}
		}

		/// <summary>
		/// File and any value outside the declared members both come out as "File".
		/// </summary>
		public string GetResponseMode
		{
			get
			{
				switch (this.ResponseMode)
				{
					case ErrorPages.HttpResponseMode.ExecuteURL: return "Execute URL";
					case ErrorPages.HttpResponseMode.Redirect: return "Redirect";
					default: return "File";
				}
			}
		}

		/// <summary>
		/// Reflects IsLocallyStored from Load: entries defined at this configuration level show as
		/// "Local", the rest as "Inherited".
		/// </summary>
		public string GetEntryType
		{
			get
			{
				if (!this.IsLocal)
				{
					return "Inherited";
				}

				return "Local";
			}
		}
		#endregion
		public ErrorPage(long statuscode, int subStatusCode, string path, HttpResponseMode responseMode, string prefixLanguageFilePath, bool isLocal)
		{
			this.StatusCode = statuscode;
			this.SubStatusCode = subStatusCode;
			this.Path = path;
			this.ResponseMode = responseMode;
			this.PrefixLanguageFilePath = prefixLanguageFilePath;
			this.IsLocal = isLocal;
		}
	}
	#region contructors
	/// <summary>
	/// Section path and mixed-configuration flag are set before Load runs, so they are in place
	/// when Load calls getConfigElements.
	/// </summary>
	public ErrorPages()
	{
		_isMixedConfiguration = true;
		_sectionPath = "system.webServer/httpErrors";

		ErrorPagesCollection = new List<ErrorPage>();
		Load();
	}
	#endregion

	#region methods
	/// <summary>
	/// Metoda slouží k načtení dat z adminitračního rozhraní a k jejich uložení do atributů aktuální instance.
	/// </summary>
	protected void Load()
	{
        using (ServerManager serverMgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection errorsCollection;
            getConfigElements(serverMgr, out section, out errorsCollection);

            // These values are unboxed by direct casts, so a stored type other than the expected
            // one throws InvalidCastException; statusCode instead goes through Convert.ToInt64 and
            // accepts any numeric type.
            this.ErrorMode = (HttpErrorMode)section.GetAttributeValue("errorMode");
            this.DefaultPath = (string)section.GetAttributeValue("defaultPath");
            this.ResponseMode = (HttpResponseMode)section.GetAttributeValue("defaultResponseMode");

            foreach (ConfigurationElement element in errorsCollection)
            {
                // Only entries whose schema name is error become ErrorPage objects; other element
                // kinds in the collection are skipped.
                if (element.Schema.Name == "error")
                {
                    long statusCode = Convert.ToInt64(element.GetAttributeValue("statusCode"));
                    int subStatusCode = (int)element.GetAttributeValue("subStatusCode");
                    string path = (string)element.GetAttributeValue("path");
                    string prefixLanguageFilePath = (string)element.GetAttributeValue("prefixLanguageFilePath");
                    HttpResponseMode responseMode = (HttpResponseMode)element.GetAttributeValue("responseMode");
                    bool isLocal = element.IsLocallyStored;

                    this.ErrorPagesCollection.Add(new ErrorPage(statusCode, subStatusCode, path, responseMode, prefixLanguageFilePath, isLocal));
                }
            }
        }
	}

	/// <summary>
	/// Metoda slouží k uložení nově nastavených atribitů instance do administračního rozhraní.
	/// </summary>
	public void SaveFeatureSettings()
	{
        using (ServerManager serverMgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection errorsCollection;
            getConfigElements(serverMgr, out section, out errorsCollection);

            // Only the three section-wide attributes are written; entries change only through
            // AddErrorPage, EditErrorPage or RemoveErrorPage.
            section.GetAttribute("errorMode").Value = this.ErrorMode;
            section.GetAttribute("defaultPath").Value = this.DefaultPath;
            section.GetAttribute("defaultResponseMode").Value = this.ResponseMode;

            // The change is committed, then the thread sleeps for ManagedIIS.ThreadSleepMs
            // milliseconds before the ServerManager is disposed; every write method here ends the
            // same way.
            serverMgr.CommitChanges();
			System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
	}

	/// <summary>
	/// Metoda slouží k přidání chybové stránky do administračního rozhraní.
	/// </summary>
	/// <param name="ep">Hodnoty která se mají uložit.</param>
	public void AddErrorPage(ErrorPage ep)
	{
        using (ServerManager serverMgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection errorsCollection;
            getConfigElements(serverMgr, out section, out errorsCollection);

            // Nahodou pokud se nepleteme, tak nový prvek je vždy na posledním indexu kolekce...
            ConfigurationElement customError = errorsCollection.CreateElement();
            customError.GetAttribute("statusCode").Value = ep.StatusCode;

            // A negative SubStatusCode leaves subStatusCode unset on the new element, and an empty
            // prefix likewise leaves prefixLanguageFilePath unset.
            if (ep.SubStatusCode > -1)
            {
                customError.GetAttribute("subStatusCode").Value = ep.SubStatusCode;
            }

            customError.GetAttribute("path").Value = ep.Path;

            if (ep.PrefixLanguageFilePath.Length > 0)
            {
                customError.GetAttribute("prefixLanguageFilePath").Value = ep.PrefixLanguageFilePath;
            }

            customError.GetAttribute("responseMode").Value = ep.ResponseMode;

            errorsCollection.Add(customError);
            serverMgr.CommitChanges();
    		System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
	}

	/// <summary>
	/// Metoda slouží pro editaci dat v administračním rozhraní.
	/// </summary>
	/// <param name="index">Index prvku pro editaci.</param>
	/// <param name="ep">Nová data, které se mají do prvku uložit.</param>
	public void EditErrorPage(int index, ErrorPage ep)
	{
        using (ServerManager serverMgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection errorsCollection;
            getConfigElements(serverMgr, out section, out errorsCollection);

            // The old entry is removed first and the rebuilt one is added with Add, so the edited
            // entry ends up where Add places new elements rather than back at index; the field
            // rules match AddErrorPage.
            errorsCollection.RemoveAt(index);

            ConfigurationElement customError = errorsCollection.CreateElement();
            customError.GetAttribute("statusCode").Value = ep.StatusCode;

            if (ep.SubStatusCode > -1)
            {
                customError.GetAttribute("subStatusCode").Value = ep.SubStatusCode;
            }

            customError.GetAttribute("path").Value = ep.Path;

            if (ep.PrefixLanguageFilePath.Length > 0)
            {
                customError.GetAttribute("prefixLanguageFilePath").Value = ep.PrefixLanguageFilePath;
            }

            customError.GetAttribute("responseMode").Value = ep.ResponseMode;

            errorsCollection.Add(customError);
			serverMgr.CommitChanges();
			System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
	}

	/// <summary>
	/// Metoda slouží pro smazání chybové stránky.
	/// </summary>
	/// <param name="index">Index mazaného prvku.</param>
	public void RemoveErrorPage(int index)
	{
        using (ServerManager serverMgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection errorsCollection;
            getConfigElements(serverMgr, out section, out errorsCollection);

            // index counts positions in the collection returned by getConfigElements, the same
            // sequence Load walked to build ErrorPagesCollection.
            errorsCollection.RemoveAt(index);
            serverMgr.CommitChanges();
    		System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
	}
	#endregion
}
