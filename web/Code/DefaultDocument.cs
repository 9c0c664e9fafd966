using System;
using System.Collections.Generic;
using System.Web;
using Microsoft.Web.Administration;

/// <summary>
/// DefaultDocument zajišťuje nastavení výchozího dokumentu
/// Opis: http://www.iis.net/configreference/system.webserver/defaultdocument
/// </summary>
public class DefaultDocument : IISModule
{
	public List<Document> Documents { get; set; }
	public bool Enabled { get; set; }
    /// <summary>
    /// Dokumenty zajišťují vnitřní správu dokumenů pro tuto třídu.
    /// </summary>
	[Serializable]
	public class Document
	{
	    public bool IsLocal{ get; set;}
        public string DocumentName { get; set; }
	    /// <summary>
	    /// Text shown in the grid column; any entry that is not local shows as "Inherited".
	    /// </summary>
	    public string EntryType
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

	    public Document(bool isLocal, string documentName)
	    {
	        this.IsLocal = isLocal;
	        this.DocumentName = documentName;
	    }
	}
	#region contructors
	public DefaultDocument()
	{
		_isMixedConfiguration = true;
		// Set before Load; Documents must exist first because Load appends to it.
		_sectionPath = "system.webServer/defaultDocument";

		Documents = new List<Document>();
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

            Enabled = (bool)section.GetAttributeValue("enabled");

            ConfigurationElementCollection defaultCollection = section.ChildElements["files"].GetCollection();
            foreach (ConfigurationElement element in defaultCollection)
            {
                // Only "add" entries become Documents, so positions in Documents match the
                // configuration collection only while it holds nothing else.
                if (element.Schema.Name == "add")
                {
                    string value = (string)element.GetAttributeValue("value");
                    // True when the entry is defined at this configuration level rather than
                    // inherited.
                    bool isLocallyStored = element.IsLocallyStored;

                    this.Documents.Add(new Document(isLocallyStored, value));
                }
            }
        }
	}

	/// <summary>
    /// Metoda vloží data do administračního rozhraní a nastaví pouze enabled atribut.
	/// </summary>
    public void SetEnabled(bool enabled)
    {
		using (ServerManager serverMgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(serverMgr, out section, out collection);

            section.GetAttribute("enabled").Value = enabled;
			serverMgr.CommitChanges();
			System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

	/// <summary>
	/// Metoda vloží nový dokument do administračního rozhraní IIS.
	/// </summary>
	public void AddDocument(string name)
	{
        using (ServerManager serverMgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(serverMgr, out section, out collection);

            ConfigurationElementCollection defaultCollection = section.ChildElements["files"].GetCollection();
            // CreateElement without a name makes the collection's default add element. Inserted at
            // position 0, the new document goes first in the list, ahead of all existing ones.
            ConfigurationElement addElement = defaultCollection.CreateElement();
            addElement.SetAttributeValue("value", name);
			defaultCollection.AddAt(0, addElement);
			serverMgr.CommitChanges();
			System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
	}

	/// <summary>
	/// Metoda smaže daný dokument z administračního rozhraní.
	/// </summary>
	public void DeleteDocument(int index)
	{
        using (ServerManager serverMgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(serverMgr, out section, out collection);

            ConfigurationElementCollection defaultCollection = section.ChildElements["files"].GetCollection();
            // index counts positions in the configuration collection, not in Documents.
            defaultCollection.RemoveAt(index);
            serverMgr.CommitChanges();
    		System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
	}

	/// <summary>
	/// Metoda slouží k posunu dokumentu o jedno místo nahoru nebo dolů.
	/// </summary>
	/// <param name="index">Index oddokumentu v kolekci.</param>
	/// <param name="moveUp">TRUE - posunout nahoru, FALSE - posunout dolů.</param>
	public void MoveDocument(int index, bool moveUp)
	{
		using (ServerManager serverMgr = new ServerManager())
		{
			ConfigurationSection section;
			ConfigurationElementCollection collection;
			getConfigElements(serverMgr, out section, out collection);

			ConfigurationElementCollection defaultCollection = section.ChildElements["files"].GetCollection();

			// Nelze přesouvat první / poslední
			if (moveUp && index == 0) 
			{
				// Returning before any copy is made means a boundary move commits nothing.
				return;
			}
			if (!moveUp && index == defaultCollection.Count - 1)
			{
				return;
			}

			// Vytvoříme pomocný list, do kterého nakopírujeme položky z defaultního seznamu z IISky
			List<ConfigurationElement> defaultDocuments = new List<ConfigurationElement>();

			// Copies are built because the collection is cleared before re-adding. Only the
			// "value" attribute is carried over.
			foreach (ConfigurationElement document in defaultCollection)
			{
				ConfigurationElement addItem = defaultCollection.CreateElement();

				addItem.SetAttributeValue("value", document.GetAttributeValue("value"));

				defaultDocuments.Add(addItem);
			}

			// For [a, b, c]: index 1 moving up removes b and reinserts it at 0, giving [b, a, c];
			// moving down reinserts it at 2, giving [a, c, b].
			ConfigurationElement item1 = defaultCollection.CreateElement();
			// Do prvku item1 si dáme hodnotu z indexu ve které žije dokument který chceme posunout
			item1.SetAttributeValue("value", defaultDocuments[index].GetAttributeValue("value"));

			// Položku v indexu odstraníme
			defaultDocuments.RemoveAt(index);
			
			// Pro posun nahoru ukládáme na index o -1, pro posun dolů +1.
			int newPosition = moveUp ? index - 1 : index + 1;
			// A do listu přidáme dokument ze kterého jsme ho vymazali (resp. do prvku item1 a na nové místo)
			defaultDocuments.Insert(newPosition, item1);

			// The collection is emptied and refilled in the new order, so every entry is
			// rewritten.
			defaultCollection.Clear();

			// Teď se list defaultDocuments nakopíruje z pomocného do kolekce, která je skutečně v IISce.
			foreach (ConfigurationElement d in defaultDocuments)
			{
				defaultCollection.Add(d);
			}

			serverMgr.CommitChanges();
			System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
		}
	}
	#endregion
}
