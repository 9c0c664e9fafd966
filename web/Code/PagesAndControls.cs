/*
 * Mirrors the ASP.NET system.web/pages configuration section through Microsoft.Web.Administration.
 * The constructor reads every setting, the namespace list and the registered controls into
 * properties. Each public operation opens its own ServerManager, obtains the section through
 * getConfigElements, changes it, commits at once, then sleeps for ManagedIIS.ThreadSleepMs
 * milliseconds. Save covers only the settings and namespaces. Control registrations change only
 * through AddControl, EditControl and DeleteControl, which address the controls collection by
 * position. The properties are a snapshot taken at construction, and the write methods do not
 * refresh them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web.UI;
using System.Web.Configuration;
using Microsoft.Web.Administration;

/// <summary>
/// Reads and writes the pages section: its settings, its namespaces and its registered controls.
/// </summary>
public class PagesAndControls : IISModule
{
    public bool Buffer { get; set; }
    /// <summary>
    /// Holds the name of a System.Web.UI.ClientIDMode value: Load converts the enum to its name,
    /// and Save writes that string back to clientIDMode.
    /// </summary>
    public string ClientIDMode { get; set; }
    public string ControlRenderingCompatibility { get; set; }
    public bool RenderASPNetHiddenFieldsAtTop { get; set; }
    public string UIMasterPageFile { get; set; }
    public string UIStyleSheetTheme { get; set; }
    public string UITheme { get; set; }
    /// <summary>
    /// Maps to the enableViewStateMac attribute.
    /// </summary>
    public bool ViewStateEnableAuthenticated { get; set; }
    public bool ViewStateEnable { get; set; }
    public int ViewStateMaxPageStateFieldLength { get; set; }
    public string BaseTypeForPages { get; set; }
    public string BaseTypeForUserControls { get; set; }
    public CompilationMode CompilationMode { get; set; }
    /// <summary>
    /// Load fills this with add entries only, and Save replaces the whole namespaces collection
    /// with this list, in its order.
    /// </summary>
    public List<string> Namespaces { get; set; }
    public PagesEnableSessionState EnableSessionState { get; set; }
    public bool ValidateRequest { get; set; }

    /// <summary>
    /// Load fills this from add entries, but Save ignores it, so edits to this list never reach the
    /// configuration.
    /// </summary>
    public List<RegisteredControl> Controls { get; set; }

    public PagesAndControls()
    {
        // The path is set and both lists are created before Load runs, because Load appends to the
        // lists straight away. Constructing an instance therefore reads the server configuration.
        _sectionPath = "system.web/pages";
        Namespaces = new List<string>();
        Controls = new List<RegisteredControl>();
        Load();
    }

    /// <summary>
    /// Reads into the properties without clearing the lists first, so a second call would append
    /// every namespace and control again.
    /// </summary>
    protected void Load()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            Buffer = (bool)section.GetAttributeValue("buffer");
            ClientIDMode = ((System.Web.UI.ClientIDMode)section.GetAttributeValue("clientIDMode")).ToString();
            ControlRenderingCompatibility = (string)section.GetAttributeValue("controlRenderingCompatibilityVersion");
            RenderASPNetHiddenFieldsAtTop = (bool)section.GetAttributeValue("renderAllHiddenFieldsAtTopOfForm");
            UIMasterPageFile = (string)section.GetAttributeValue("masterPageFile");
            UIStyleSheetTheme = (string)section.GetAttributeValue("styleSheetTheme");
            UITheme = (string)section.GetAttributeValue("theme");
            ViewStateEnableAuthenticated = (bool)section.GetAttributeValue("enableViewStateMac");
            ViewStateEnable = (bool)section.GetAttributeValue("enableViewState");
            ViewStateMaxPageStateFieldLength = (int)section.GetAttributeValue("maxPageStateFieldLength");
            BaseTypeForPages = (string)section.GetAttributeValue("pageBaseType");
            BaseTypeForUserControls = (string)section.GetAttributeValue("userControlBaseType");
            CompilationMode = (CompilationMode)section.GetAttributeValue("compilationMode");
            EnableSessionState = (PagesEnableSessionState)section.GetAttributeValue("enableSessionState");
            ValidateRequest = (bool)section.GetAttributeValue("validateRequest");

            foreach (ConfigurationElement element in section.GetCollection("namespaces"))
            {
                // Only add elements become entries; elements with any other schema name, such as
                // clear or remove, are skipped.
                if (element.Schema.Name == "add")
                {
                    Namespaces.Add((string)element.GetAttributeValue("namespace"));
                }
            }

            foreach (ConfigurationElement element in section.GetCollection("controls"))
            {
                if (element.Schema.Name == "add")
                {
                    // All five attributes are read whatever the kind of control. IsLocallyStored
                    // tells whether the entry is stored at this configuration level rather than
                    // inherited.
                    Controls.Add(new RegisteredControl
                    {
                        TagPrefix = (string)element.GetAttributeValue("tagPrefix"),
                        TagName = (string)element.GetAttributeValue("tagName"),
                        Src = (string)element.GetAttributeValue("src"),
                        Namespace = (string)element.GetAttributeValue("namespace"),
                        Assembly = (string)element.GetAttributeValue("assembly"),
                        IsLocal = element.IsLocallyStored
                    });
                }
            }
        }
    }

    /// <summary>
    /// Writes every setting and replaces the namespace list with Namespaces.
    /// </summary>
    public void Save()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            section.GetAttribute("buffer").Value = Buffer;
            section.GetAttribute("clientIDMode").Value = ClientIDMode;
            section.GetAttribute("controlRenderingCompatibilityVersion").Value = ControlRenderingCompatibility;
            section.GetAttribute("renderAllHiddenFieldsAtTopOfForm").Value = RenderASPNetHiddenFieldsAtTop;
            section.GetAttribute("masterPageFile").Value = UIMasterPageFile;
            section.GetAttribute("styleSheetTheme").Value = UIStyleSheetTheme;
            section.GetAttribute("theme").Value = UITheme;
            section.GetAttribute("enableViewStateMac").Value = ViewStateEnableAuthenticated;
            section.GetAttribute("enableViewState").Value = ViewStateEnable;
            section.GetAttribute("maxPageStateFieldLength").Value = ViewStateMaxPageStateFieldLength;
            section.GetAttribute("pageBaseType").Value = BaseTypeForPages;
            section.GetAttribute("userControlBaseType").Value = BaseTypeForUserControls;
            section.GetAttribute("compilationMode").Value = CompilationMode;
            section.GetAttribute("enableSessionState").Value = EnableSessionState;
            section.GetAttribute("validateRequest").Value = ValidateRequest;

            ConfigurationElementCollection namespaces = section.GetCollection("namespaces");
            // Clearing first makes the stored list equal Namespaces exactly: entries removed from
            // the list disappear, and an empty list leaves the collection empty.
            namespaces.Clear();
            foreach (string ns in Namespaces)
            {
                ConfigurationElement item = namespaces.CreateElement();
                item.GetAttribute("namespace").Value = ns;
                namespaces.Add(item);
            }

            // Nothing is written until CommitChanges. The pause that follows uses the same
            // ManagedIIS.ThreadSleepMs delay as every other write method here.
            manager.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Appends a new add element to the end of the controls collection and commits. customControl
    /// decides which attribute pair SetControlAttributes fills.
    /// </summary>
    public void AddControl(bool customControl, string tagPrefix, string tagName, string src, string nmspc, string assembly)
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            ConfigurationElementCollection controls = section.GetCollection("controls");
            ConfigurationElement item = controls.CreateElement();
            SetControlAttributes(item, customControl, tagPrefix, tagName, src, nmspc, assembly);
            controls.Add(item);

            manager.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// index is a position in the section's controls collection as GetCollection returns it, which
    /// counts every element there, whereas Controls holds add entries only.
    /// </summary>
    public void EditControl(int index, bool customControl, string tagPrefix, string tagName, string src, string nmspc, string assembly)
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            // Only tagPrefix and the pair chosen by customControl are written, so the other pair
            // keeps whatever values the element already had.
            SetControlAttributes(section.GetCollection("controls")[index], customControl, tagPrefix, tagName, src, nmspc, assembly);

            manager.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Removing by position shifts every later entry down by one. Positions taken from an earlier
    /// Controls snapshot therefore no longer line up after a delete until a new instance is loaded.
    /// </summary>
    public void DeleteControl(int index)
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            section.GetCollection("controls").RemoveAt(index);

            manager.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// A custom control is registered by namespace and assembly, a user control by tag name and
    /// source file.
    /// </summary>
    private void SetControlAttributes(ConfigurationElement item, bool customControl, string tagPrefix, string tagName, string src, string nmspc, string assembly)
    {
        // tagPrefix is written for both kinds of control.
        item.GetAttribute("tagPrefix").Value = tagPrefix;
        if (customControl)
        {
            item.GetAttribute("namespace").Value = nmspc;
            item.GetAttribute("assembly").Value = assembly;
        }
        else
        {
            item.GetAttribute("tagName").Value = tagName;
            item.GetAttribute("src").Value = src;
        }
    }

    /// <summary>
    /// Plain snapshot of one add entry, with no link back to the configuration element it came
    /// from.
    /// </summary>
    [Serializable]
    public class RegisteredControl
    {
        public string TagPrefix { get; set; }
        public string TagName { get; set; }
        public string Src { get; set; }
        public string Namespace { get; set; }
        public string Assembly { get; set; }
        public bool IsLocal { get; set; }
        /// <summary>
        /// A control counts as custom exactly when Src is empty, which matches SetControlAttributes
        /// setting src only for user controls.
        /// </summary>
        public bool IsCustomControl { get { return Src.Length == 0; } }
        /// <summary>
        /// For example, prefix uc with tag name Header gives uc:Header, while a custom control
        /// shows only its prefix.
        /// </summary>
        public string Tag { get { return IsCustomControl ? TagPrefix : TagPrefix + ":" + TagName; } }
        /// <summary>
        /// For example, namespace My.Controls with assembly MyLib gives "My.Controls, MyLib", and
        /// an empty assembly gives "My.Controls". User controls show their source path.
        /// </summary>
        public string Desc { get { return IsCustomControl ? Namespace + (Assembly.Length > 0 ? ", " + Assembly : "") : Src; } }
        /// <summary>
        /// Local when IsLocallyStored was true at load, otherwise Inherited.
        /// </summary>
        public string EntryType { get { return IsLocal == true ? "Local" : "Inherited"; } }
    }
}
