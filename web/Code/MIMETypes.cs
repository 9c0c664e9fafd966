using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;

public class MIMETypes : IISModule
{
    public List<MimeMap> MimeMaps { set; get; }

    /// <summary>
    /// Constructor inits MimeMaps list and calls Load()
    /// </summary>
    public MIMETypes()
    {
        // Mixed configuration lets this section show both entries inherited from the root and
        // entries set on the site.
        _isMixedConfiguration = true;   // The MIME types can be configured at the root web.config AND "Inherited" at a site level
        _sectionPath = "system.webServer/staticContent";

        MimeMaps = new List<MimeMap>();
        Load();
    }

    /// <summary>
    /// Loads all the MIME types for a site
    /// </summary>
    protected void Load()
    {
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection mimeElements;
            getConfigElements(mgr, out section, out mimeElements);

            foreach (ConfigurationElement element in mimeElements)
            {
                // Only mimeMap entries are listed, so a list position matches the collection index
                // only when no other element kinds are present.
                if (element.Schema.Name == "mimeMap")
                {
                    string ext = (string)element.GetAttributeValue("fileExtension");
                    string mimeType = (string)element.GetAttributeValue("mimeType");
                    bool isLocal = element.IsLocallyStored;
                    MimeMaps.Add(new MimeMap(ext, mimeType, isLocal));
                }
            }
        }
    }

    /// <summary>
    /// Adds a new MIME type to web.config
    /// </summary>
    /// <param name="extension">Extension string</param>
    /// <param name="mimeType">MIME type string</param>
    public void AddMimeType(string extension, string mimeType)
    {
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection mimeElements;
            getConfigElements(mgr, out section, out mimeElements);

            // Create a new mimeMap element
            ConfigurationElement newMimeMap = mimeElements.CreateElement();
            newMimeMap.GetAttribute("fileExtension").Value = extension;
            newMimeMap.GetAttribute("mimeType").Value = mimeType;

            mimeElements.Add(newMimeMap);

            // Commit
            mgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs); // Give it a bit of time to apply the change
        }
    }

    /// <summary>
    /// Edits an existing MIME type from web.config
    /// </summary>
    /// <param name="index">Key to identify the selected Mapping</param>
    /// <param name="extension">Extension string</param>
    /// <param name="mimeType">MIME type to save</param>
    public void EditMimeType(int index, string extension, string mimeType)
    {
        using (var mgr = new ServerManager())
        {
            // Grab selected item from collection
            ConfigurationSection section;
            ConfigurationElementCollection mimeElements;
            getConfigElements(mgr, out section, out mimeElements);

            // The index refers to the raw collection, which includes inherited entries as well as
            // local ones.
            ConfigurationElement selectedItem = mimeElements[index];
            selectedItem.GetAttribute("fileExtension").Value = extension;
            selectedItem.GetAttribute("mimeType").Value = mimeType;

            // Commit
            mgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs); // Give it a bit of time to apply the change
        }
    }

    /// <summary>
    /// Deletes a MIME type from web.config
    /// </summary>
    /// <param name="index">Key to identify the selected Mapping</param>
    public void DeleteMimeType(int index)
    {
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection mimeElements;
            getConfigElements(mgr, out section, out mimeElements);            
            mimeElements.RemoveAt(index);

            // Commit
            mgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs); // Give it a bit of time to save the change
        }
    }
    #region Inner Classes

    /// <summary>
    /// An object oriented MimeMap class, basically mirrors that of the IIS version
    /// </summary>
    [Serializable]
    public class MimeMap
    {
        public string FileExtensions { set; get; }
        public string MimeType { set; get; }
        public bool IsLocal { set; get; }
        public string GetEntryType { get { return IsLocal == false ? "Inherited" : "Local"; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fileExtension">Extension string</param>
        /// <param name="mimeType">MIME type string</param>
        /// <param name="isLocal">IsLocallyStored value</param>
        public MimeMap(string fileExtension, string mimeType, bool isLocal)
        {
            FileExtensions = fileExtension;
            MimeType = mimeType;
            IsLocal = isLocal;
        }
    }

    #endregion
}
