using Microsoft.Web.Administration;

/// <summary>
/// Reads the trust level (system.web/trust level) of the server, site or application chosen by
/// the query string when constructed, and writes it back through Save.
/// </summary>
public class NETTrustLevels : IISModule
{
    public string Level { get; set; }

    public NETTrustLevels()
    {
        _sectionPath = "system.web/trust";
        Load();
    }

    protected void Load()
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection trustSection;
            ConfigurationElementCollection trustSectionElems;
            getConfigElements(serverManager, out trustSection, out trustSectionElems);

            Level = (string)trustSection.Attributes["level"].Value;
        }
    }

    public void Save()
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection trustSection;
            ConfigurationElementCollection trustSectionElems;
            getConfigElements(serverManager, out trustSection, out trustSectionElems);

            trustSection.Attributes["level"].Value = Level;

            serverManager.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }
}
