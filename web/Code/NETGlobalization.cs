/*
 * Exposes the system.web/globalization section as editable properties. The constructor caches
 * every culture, sorted by display name, and every encoding, sorted by name, then calls Load to
 * read the seven section attributes. Save writes all seven properties back at once, commits and
 * pauses for ManagedIIS.ThreadSleepMs. Because Load replaces any empty encoding with the system
 * default encoding's header name, saving right after loading writes that name explicitly where the
 * section had been empty.
 */
using System.Linq;
using System.Text;
using System.Globalization;
using Microsoft.Web.Administration;

public class NETGlobalization : IISModule
{
    public CultureInfo[] Cultures { get; set; }
    public EncodingInfo [] Encodings { get; set; }

    public string Culture { get; set; }
    public bool EnableClientBasedCulture { get; set; }
    public string UICulture { get; set; }
    public string File { get; set; }
    public string Requests { get; set; }
    public string ResponseHeaders { get; set; }
    public string Responses { get; set; }

    public NETGlobalization()
    {
        _sectionPath = "system.web/globalization";
        // All culture types are included, and they are sorted by DisplayName rather than by
        // culture code.
        Cultures = CultureInfo.GetCultures(CultureTypes.AllCultures).OrderBy(c => c.DisplayName).ToArray();
        Encodings = Encoding.GetEncodings().OrderBy(en => en.Name).ToArray();
        Load();
    }

    protected void Load()
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection globalizationSection;
            ConfigurationElementCollection globalizationSectionElems;
            getConfigElements(serverManager, out globalizationSection, out globalizationSectionElems);

            Culture = (string)globalizationSection.Attributes["culture"].Value;
            // This attribute is boolean in the section, so it is cast directly instead of being
            // read as text.
            EnableClientBasedCulture = (bool)globalizationSection.Attributes["enableClientBasedCulture"].Value;
            UICulture = (string)globalizationSection.Attributes["uiCulture"].Value;
            File = (string)globalizationSection.Attributes["fileEncoding"].Value;
            Requests = (string)globalizationSection.Attributes["requestEncoding"].Value;
            ResponseHeaders = (string)globalizationSection.Attributes["responseHeaderEncoding"].Value;
            Responses = (string)globalizationSection.Attributes["responseEncoding"].Value;

            // Each encoding that is empty in the configuration falls back to the header name of
            // Encoding.Default; culture values are left as read, even when empty.
            string defEnc = Encoding.Default.HeaderName;
            if (File.Length == 0) File = defEnc;
            if (Requests.Length == 0) Requests = defEnc;
            if (ResponseHeaders.Length == 0) ResponseHeaders = defEnc;
            if (Responses.Length == 0) Responses = defEnc;
        }
    }

    public void Save()
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection globSection;
            ConfigurationElementCollection globSectionElems;
            getConfigElements(serverManager, out globSection, out globSectionElems);

            // Every attribute is assigned from its current property, so any property never set
            // since Load is written back unchanged.
            globSection.Attributes["culture"].Value = Culture;
            globSection.Attributes["enableClientBasedCulture"].Value = EnableClientBasedCulture;
            globSection.Attributes["uiCulture"].Value = UICulture;
            globSection.Attributes["fileEncoding"].Value = File;
            globSection.Attributes["requestEncoding"].Value = Requests;
            globSection.Attributes["responseHeaderEncoding"].Value = ResponseHeaders;
            globSection.Attributes["responseEncoding"].Value = Responses;

            serverManager.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }
}
