/*
 * Reads and writes the add entries of the appSettings section through
 * Microsoft.Web.Administration. Every method opens its own ServerManager and gets the section and
 * its element collection from getConfigElements. The using block disposes the manager when each
 * method ends. The write methods commit and then sleep. The constructor fills AppSettings once, so
 * the list reflects the configuration at construction and the write methods do not update it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Web.Administration;

/// <summary>
/// Edits the appSettings entries (key and value) of the server, site or application chosen by the
/// query string. Indexes used by EditSetting and DeleteSetting follow the order of AppSettings.
/// </summary>
public class ApplicationSettings : IISModule
{
    public List<KeyValue> AppSettings { get; set; }

    public ApplicationSettings()
    {
        // Set before Load runs, since Load is called from this constructor.
        _sectionPath = "appSettings";
        AppSettings = new List<KeyValue>();

        Load();
    }

    protected void Load()
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection appSettingsSection;
            ConfigurationElementCollection appSettingsCollection;
            getConfigElements(serverManager, out appSettingsSection, out appSettingsCollection);

            foreach (ConfigurationElement confElem in appSettingsCollection)
            {
                // Only add elements become entries; other element kinds in the collection are
                // skipped.
                if (confElem.Schema.Name == "add")
                {
                    string key = (string)confElem.GetAttributeValue("key");
                    string value = (string)confElem.GetAttributeValue("value");
                    // Entries keep the collection's order.
                    AppSettings.Add(new KeyValue(key, value));
                }
            }
        }
    }

    public void AddSetting(string key, string value)
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection appSettingsSection;
            ConfigurationElementCollection appSettingsCollection;
            getConfigElements(serverManager, out appSettingsSection, out appSettingsCollection);

            ConfigurationElement newElem = appSettingsCollection.CreateElement();
            newElem.SetAttributeValue("key", key);
            newElem.SetAttributeValue("value", value);
            // Appended at the end of the collection.
            appSettingsCollection.Add(newElem);

            // Nothing is written until CommitChanges; an exception before it leaves the
            // configuration unchanged.
            serverManager.CommitChanges();
            // Blocks the calling thread for ManagedIIS.ThreadSleepMs milliseconds after the
            // commit.
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    public void EditSetting(int index, string key, string value)
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection appSettingsSection;
            ConfigurationElementCollection appSettingsCollection;
            getConfigElements(serverManager, out appSettingsSection, out appSettingsCollection);

            // index is a position in the raw element collection.
            ConfigurationElement item = appSettingsCollection[index];
            item.SetAttributeValue("key", key);
            item.SetAttributeValue("value", value);

            serverManager.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    public void DeleteSetting(int index)
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection appSettingsSection;
            ConfigurationElementCollection appSettingsCollection;
            getConfigElements(serverManager, out appSettingsSection, out appSettingsCollection);

            // Removes by position, and later entries shift down by one, so indexes read earlier
            // above this one now point one entry further on.
            appSettingsCollection.RemoveAt(index);

            serverManager.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }
}
