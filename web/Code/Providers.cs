/*
 * Reads and edits the ASP.NET role, membership and profile provider lists in IIS configuration
 * through ServerManager, and finds provider classes an application could use. The constructor
 * fills three lists from the "providers" collections of system.web/roleManager,
 * system.web/membership and system.web/profile. The add, edit and delete methods each open their
 * own ServerManager, add, change or remove one element of one of those collections, commit, and
 * then pause. All of them share the inherited _sectionPath field, which the methods set to their
 * section before calling getConfigElements, so after a call it holds whichever section was set
 * last. GetProviderTypes scans assemblies, from the site's physical folder and compilation list or
 * else from the running domain, for direct subclasses of a provider base type.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Provider;
using System.Data.SqlClient;
using System.Management.Automation;
using System.Security.Principal;
using System.Web.Security;
using System.Reflection;
using System.IO;
using System.Linq;
using Microsoft.Web.Administration;

/// <summary>
/// The three lists are a snapshot taken at construction: the add, edit and delete methods write
/// configuration but never touch RoleProviders, MembershipProviders or ProfileProviders, so a new
/// instance is needed to see their effect.
/// </summary>
public class Providers : IISModule
{
    /// <summary>
    /// Filled by LoadRoleProviders with one entry per "add" element of the roleManager providers
    /// collection, in the order the collection returns them.
    /// </summary>
    public List<RoleProviderSection> RoleProviders;
    /// <summary>
    /// Filled by LoadMembershipProviders the same way from the membership section.
    /// </summary>
    public List<MembershipProviderSection> MembershipProviders;
    /// <summary>
    /// Filled by LoadProfileProviders the same way from the profile section.
    /// </summary>
    public List<ProfileProviderSection> ProfileProviders;

    /// <summary>
    /// The feature chosen on the page, as its index: roles, users (membership), profile
    /// </summary>
    public enum Feature
    {
        /// <summary>
        /// Role, Membership and Profile take the implicit values 0, 1 and 2, the same codes
        /// DeleteProvider accepts as providerType, so (int)Feature.Membership selects
        /// system.web/membership there.
        /// </summary>
        Role,
        Membership,
        Profile
    }

    /// <summary>
    /// Gets the types that directly inherit the given base type
    /// </summary>
    /// <param name="baseType">class which is inherited</param>
    /// <returns>list of provider types</returns>
    public List<Type> GetProviderTypes(Type baseType)
    {
        // Filled either from the compilation list plus every .dll on disk, or, when no application
        // folder is found, from the assemblies already loaded in this domain.
        var assemblies = new List<Assembly>();
        var types = new List<Type>();
         // Switches the shared section to the compilation settings, whose "assemblies" child lists
         // the assemblies loaded by name below; this value stays set after the method returns.
         _sectionPath   = "system.web/compilation";
        string[] binAssemblies;
        using (var mgr = new ServerManager())
        {
            string siteName, virtualPath;
            // Either output may be null: a null site name means no folder is searched, and a null
            // virtual path means the site's first application is used.
            GetSiteNameAndVirtualPath(out siteName, out virtualPath, mgr);
            string appPhysicalPath;
            // Example: site "Main" with virtual path "/shop/" is trimmed to "shop" and looked up
            // as application "/shop". A null site name leaves the path empty, which
            // Directory.Exists rejects, so the else branch below runs.
            if (siteName == null)
                appPhysicalPath = "";
            else
                if (virtualPath == null)
                    appPhysicalPath = mgr.Sites[siteName].Applications[0].VirtualDirectories[0].PhysicalPath;
                else
                    appPhysicalPath = mgr.Sites[siteName].Applications[@"/" + virtualPath.Trim('/')].VirtualDirectories[0].PhysicalPath;

            // Physical paths in IIS configuration can hold environment variables such as
            // %SystemDrive%; they are expanded so Directory.Exists and GetFiles see a real path.
            appPhysicalPath = Environment.ExpandEnvironmentVariables(appPhysicalPath);
            if (Directory.Exists(appPhysicalPath))
            {
                // Every .dll under the folder, in all subfolders and not only bin; these files are
                // loaded later, after the ServerManager is disposed.
                binAssemblies = Directory.GetFiles(appPhysicalPath, @"*.dll", SearchOption.AllDirectories);
                ConfigurationSection section;
                ConfigurationElementCollection addElements;
                getConfigElements(mgr, out section, out addElements);
                // Only "add" entries of compilation/assemblies are used. Each "assembly" attribute
                // is a name passed to Assembly.Load, and a name that cannot be resolved is dropped
                // by the empty catch, so one bad entry does not stop the scan.
                foreach (var ele in (from ConfigurationElement element in section.ChildElements["assemblies"].GetCollection()
                                     where element.Schema.Name == "add" select element))
                {
                    try
                    {
                        assemblies.Add(Assembly.Load(ele.GetAttributeValue("assembly").ToString()));
                    }
                    catch
                    {

                    }
                }
            }
            else
            {
                // No folder: the scan falls back to the assemblies already loaded into the
                // AppDomain this code runs in, not those of the site whose configuration was read.
                binAssemblies = null;
                foreach (var item in AppDomain.CurrentDomain.GetAssemblies())
                    assemblies.Add(item);
            }
        }
        // binAssemblies is null only on the fallback path, where nothing is read from disk.
        if (binAssemblies != null)
            foreach (var item in binAssemblies)
            {
                try
                {
                    // LoadFile loads each file by its path; files that are not loadable .NET
                    // assemblies, such as native DLLs, throw and are skipped.
                    assemblies.Add(Assembly.LoadFile(item));
                }
                catch
                {

                }
            }
       
        
        // Any other failure while reading an assembly's types is swallowed by the outer catch, so
        // the result still holds whatever could be read from the remaining assemblies.
        foreach (var assem in assemblies)
        {
            try
            {
                // GetTypes throws when some dependencies are missing; the types that did load are
                // then taken from the exception.
                Type[] exportedTypes;
                try
                {
                    exportedTypes = assem.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    exportedTypes = ex.Types.Where(t => t != null).ToArray();
                }
                // Only direct subclasses match because BaseType must equal baseType exactly: for
                // RoleProvider, a class deriving straight from RoleProvider is listed, while a
                // class deriving from another concrete role provider is not.
                foreach (var t in exportedTypes.Where(t => t.BaseType == baseType))
                {
                    // The same type can arrive through both the compilation list and a file on
                    // disk, or from two copies of one library; its full name keeps each type once.
                    if (!types.Any(x => x.AssemblyQualifiedName == t.AssemblyQualifiedName))
                        types.Add(t);
                }
            }
            catch
            {
                
            }
        }
        // Empty when nothing matched, but never null.
        return types;
    }

    /// <summary>
    /// Gets all types that inherited RoleProvider
    /// </summary>
    /// <returns>list of role providers</returns>
    public List<Type> GetRoleProviderTypes()
    {
        // Direct subclasses of RoleProvider only; GetProviderTypes decides which assemblies are
        // searched.
        return GetProviderTypes(typeof(RoleProvider));
    }

    /// <summary>
    /// Gets all types that inherited MembershipProvider
    /// </summary>
    /// <returns>list of membership providers</returns>
    public List<Type> GetMembershipProviderTypes()
    {
        // Direct subclasses of MembershipProvider only, found the same way.
        return GetProviderTypes(typeof(MembershipProvider));
    }

    /// <summary>
    /// Gets all types that inherited ProfileProvider
    /// </summary>
    /// <returns>list of profile providers</returns>
    public List<Type> GetProfileProviderTypes()
    {
        // ProfileProvider is in System.Web.Profile, which has no using directive here, hence the
        // full name.
        return GetProviderTypes(typeof(System.Web.Profile.ProfileProvider));
    }

    /// <summary>
    /// Intialization of objects and loading of the providers
    /// </summary>
    public Providers()
    {
        // The lists must exist before the loads run, since each Load method appends to its list.
        RoleProviders = new List<RoleProviderSection>();
        MembershipProviders = new List<MembershipProviderSection>();
        ProfileProviders = new List<ProfileProviderSection>();

        // The three loads run in this order, each with its own ServerManager and each resetting
        // _sectionPath, so after construction the field holds system.web/profile.
        LoadRoleProviders();
        LoadMembershipProviders();
        LoadProfileProviders();
    }

    /// <summary>
    /// Gets details of role providers
    /// </summary>
    private void LoadRoleProviders()
    {
         // Sets the shared section to roleManager before getConfigElements; providers are then
         // read from the returned section's "providers" child.
         _sectionPath   = "system.web/roleManager";
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection addElements;
            getConfigElements(mgr, out section, out addElements);
            ConfigurationElement providerCollection;
            
            // The "providers" child holds the provider entries; GetCollection exposes them in
            // configuration order.
            providerCollection = section.ChildElements["providers"];
            foreach (ConfigurationElement element in providerCollection.GetCollection())
            {
                // Only "add" elements become entries; any other element in the collection is
                // skipped.
                if (element.Schema.Name == "add")
                {
                    string name, type, applicationName, connectionStringName, description;
                    name = (string)element.GetAttributeValue("name");
                    type = (string)element.GetAttributeValue("type");
                    applicationName = (string)element.GetAttributeValue("applicationName");
                    connectionStringName = (string)element.GetAttributeValue("connectionStringName");
                    description = (string)element.GetAttributeValue("description");
                    // IsLocallyStored is true when the element is defined at the configuration
                    // level being read rather than inherited from a parent level; EntryType turns
                    // it into "Local" or "Inherited".
                    bool isLocal = element.IsLocallyStored;
                    // Argument order is applicationName, then connectionStringName, matching the
                    // RoleProviderSection constructor.
                    RoleProviders.Add(new RoleProviderSection(name, type, applicationName, connectionStringName, description, isLocal));
                }
            }
        }
    }

    /// <summary>
    /// Gets details of membership providers
    /// </summary>
    private void LoadMembershipProviders()
    {
         // Same reading pattern as the role providers, against the membership section.
         _sectionPath   = "system.web/membership";
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection addElements;
            getConfigElements(mgr, out section, out addElements);
            ConfigurationElement providerCollection;
            
            providerCollection = section.ChildElements["providers"];
            foreach (ConfigurationElement element in providerCollection.GetCollection())
            {
                if (element.Schema.Name == "add")
                {
                    string name, type, applicationName, connectionStringName, description, passwordFormat;
                    bool enablePasswordReset, enablePasswordRetrieval, requiresQuestionAndAnswer, requiresUniqueEmail;
                    name = (string)element.GetAttributeValue("name");
                    type = (string)element.GetAttributeValue("type");
                    applicationName = (string)element.GetAttributeValue("applicationName");
                    connectionStringName = (string)element.GetAttributeValue("connectionStringName");
                    description = (string)element.GetAttributeValue("description");
                    bool isLocal = element.IsLocallyStored;

                    // A flag counts as set when stored as "true" in any letter case; an absent
                    // or other value reads as false.
                    enablePasswordReset = string.Equals((string)element.GetAttributeValue("enablePasswordReset"), "true", StringComparison.OrdinalIgnoreCase);
                    enablePasswordRetrieval = string.Equals((string)element.GetAttributeValue("enablePasswordRetrieval"), "true", StringComparison.OrdinalIgnoreCase);
                    // passwordFormat is kept as the raw stored string, such as "Hashed" or "Clear"
                    // as written by the add and edit methods.
                    passwordFormat = (string)element.GetAttributeValue("passwordFormat");
                    requiresQuestionAndAnswer = string.Equals((string)element.GetAttributeValue("requiresQuestionAndAnswer"), "true", StringComparison.OrdinalIgnoreCase);
                    requiresUniqueEmail = string.Equals((string)element.GetAttributeValue("requiresUniqueEmail"), "true", StringComparison.OrdinalIgnoreCase);

                    // MembershipProviderSection takes connectionStringName before applicationName,
                    // and passwordFormat before the question-and-answer flag, unlike the role and
                    // profile constructors; keep both sides in step when changing either one.
                    MembershipProviders.Add(new MembershipProviderSection(name, type, connectionStringName, applicationName, description, enablePasswordReset, enablePasswordRetrieval, passwordFormat, requiresQuestionAndAnswer, requiresUniqueEmail, isLocal));
                }
            }
        }
    }

    /// <summary>
    /// Gets details of profile providers
    /// </summary>
    private void LoadProfileProviders()
    {
         // Same reading pattern again, against the profile section.
         _sectionPath   = "system.web/profile";
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection addElements;
            getConfigElements(mgr, out section, out addElements);
            ConfigurationElement providerCollection;
            
            providerCollection = section.ChildElements["providers"];
            foreach (ConfigurationElement element in providerCollection.GetCollection())
            {
                if (element.Schema.Name == "add")
                {
                    string name, type, applicationName, connectionStringName, description;
                    name = (string)element.GetAttributeValue("name");
                    type = (string)element.GetAttributeValue("type");
                    applicationName = (string)element.GetAttributeValue("applicationName");
                    connectionStringName = (string)element.GetAttributeValue("connectionStringName");
                    description = (string)element.GetAttributeValue("description");
                    bool isLocal = element.IsLocallyStored;
                    // Same argument order as the role provider: applicationName, then
                    // connectionStringName.
                    ProfileProviders.Add(new ProfileProviderSection(name, type, applicationName, connectionStringName, description, isLocal));
                }
            }
        }
    }

    /// <summary>
    /// Deletes a provider
    /// </summary>
    /// <param name="providerType">0=roleProvider,1=membershipProvider,2=profileProvider</param>
    /// <param name="index">provider's index</param>
    public void DeleteProvider(int providerType, int index)
    {
        // Maps the numeric type to its section: 0 roleManager, 1 membership, 2 profile, the
        // Feature enum's values. Any other value leaves _sectionPath as the last call set it, and
        // the delete runs against that section.
        switch (providerType)
        {
            case 0:
                _sectionPath = "system.web/roleManager";
                break;
            case 1:
                _sectionPath = "system.web/membership";
                break;
            case 2:
                _sectionPath = "system.web/profile";
                break;
        }
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection addElements;
            getConfigElements(mgr, out section, out addElements);
            ConfigurationElement providerCollection;

            providerCollection = section.ChildElements["providers"];

            ConfigurationElementCollection collection = providerCollection.GetCollection();
            // index is a position in the whole providers collection as GetCollection returns it,
            // counting every element in it.
            collection.RemoveAt(index);

            // Writes the change to the configuration files; the sleep then holds the caller for
            // ManagedIIS.ThreadSleepMs milliseconds before the manager is disposed and the method
            // returns.
            mgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Adds a role provider
    /// </summary>
    /// <param name="type">type of provider</param>
    /// <param name="name">name of provider</param>
    /// <param name="connStr">name of connection string</param>
    /// <param name="appName">name of application</param>
    /// <param name="desc">provider's description</param>
    public void AddRoleProvider(string type, string name, string connStr, string appName, string desc)
    {
        // Targets roleManager for the add below; the field stays set afterwards.
        _sectionPath = "system.web/roleManager";
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection addElements;
            getConfigElements(mgr, out section, out addElements);
            ConfigurationElement providerCollection;

            providerCollection = section.ChildElements["providers"];

            ConfigurationElementCollection collection = providerCollection.GetCollection();
            ConfigurationElement nextNewItem;

            // CreateElement makes an element with this collection's schema; its attributes are
            // filled before Add places it in the collection and CommitChanges writes it out.
            nextNewItem = collection.CreateElement();
            nextNewItem.GetAttribute("name").Value = name;
            nextNewItem.GetAttribute("type").Value = type;
            nextNewItem.GetAttribute("applicationName").Value = appName;
            nextNewItem.GetAttribute("connectionStringName").Value = connStr;
            nextNewItem.GetAttribute("description").Value = desc;

            collection.Add(nextNewItem);
            // The commit and pause follow the same pattern as in DeleteProvider.
            mgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Adds a membership provider
    /// </summary>
    /// <param name="type">type of provider</param>
    /// <param name="name">name of provider</param>
    /// <param name="connStr">name of connection string</param>
    /// <param name="appName">name of application</param>
    /// <param name="desc">provider's description</param>
    /// <param name="enablePassReset">allow password reset</param>
    /// <param name="enablePassRetrieve">allow password retrieve</param>
    /// <param name="reqQuestAnswer">required question and answer</param>
    /// <param name="reqUniqueEmail">required unique email</param>
    /// <param name="storePassSecure">store password cecure</param>
    public void AddMembershipProvider(string type, string name, string connStr, string appName, string desc, 
        bool enablePassReset, bool enablePassRetrieve, bool reqQuestAnswer, bool reqUniqueEmail, bool storePassSecure)
    {
        // Targets the membership section for the add below.
        _sectionPath = "system.web/membership";
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection addElements;
            getConfigElements(mgr, out section, out addElements);
            ConfigurationElement providerCollection;

            providerCollection = section.ChildElements["providers"];

            ConfigurationElementCollection collection = providerCollection.GetCollection();
            ConfigurationElement nextNewItem;

            nextNewItem = collection.CreateElement();
            nextNewItem.GetAttribute("name").Value = name;
            nextNewItem.GetAttribute("type").Value = type;
            nextNewItem.GetAttribute("applicationName").Value = appName;
            nextNewItem.GetAttribute("connectionStringName").Value = connStr;
            nextNewItem.GetAttribute("description").Value = desc;
            // Stored as lowercase "true" or "false".
            nextNewItem.GetAttribute("enablePasswordReset").Value = enablePassReset.ToString().ToLower();
            nextNewItem.GetAttribute("enablePasswordRetrieval").Value = enablePassRetrieve.ToString().ToLower();
            nextNewItem.GetAttribute("requiresQuestionAndAnswer").Value = reqQuestAnswer.ToString().ToLower();
            // Round trip: reqUniqueEmail true becomes "True", then "true", which
            // LoadMembershipProviders reads back as true through its case-insensitive comparison.
            nextNewItem.GetAttribute("requiresUniqueEmail").Value = reqUniqueEmail.ToString().ToLower();
            // storePassSecure chooses between two formats only: true stores "Hashed" and false
            // stores "Clear".
            nextNewItem.GetAttribute("passwordFormat").Value = storePassSecure == true ? "Hashed" : "Clear";
            collection.Add(nextNewItem);
            mgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Adds a profile provider
    /// </summary>
    /// <param name="type">type of provider</param>
    /// <param name="name">name of provider</param>
    /// <param name="connStr">name of connection string</param>
    /// <param name="appName">name of application</param>
    /// <param name="desc">provider's description</param>
    public void AddProfileProvider(string type, string name, string connStr, string appName, string desc)
    {
        // Targets the profile section for the add below.
        _sectionPath = "system.web/profile";
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection addElements;
            getConfigElements(mgr, out section, out addElements);
            ConfigurationElement providerCollection;

            providerCollection = section.ChildElements["providers"];

            ConfigurationElementCollection collection = providerCollection.GetCollection();
            ConfigurationElement nextNewItem;

            nextNewItem = collection.CreateElement();
            nextNewItem.GetAttribute("name").Value = name;
            nextNewItem.GetAttribute("type").Value = type;
            nextNewItem.GetAttribute("applicationName").Value = appName;
            nextNewItem.GetAttribute("connectionStringName").Value = connStr;
            nextNewItem.GetAttribute("description").Value = desc;

            collection.Add(nextNewItem);
            mgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Edits a role provider
    /// </summary>
    /// <param name="index">provider's index</param>
    /// <param name="name">name of provider</param>
    /// <param name="connStr">name of connection string</param>
    /// <param name="appName">name of application</param>
    /// <param name="desc">provider's description</param>
    public void EditRoleProvider(int index, string name, string connStr, string appName, string desc)
    {
        // Edits keep the provider's "type" attribute and rewrite only name, applicationName,
        // connectionStringName and description, so changing a provider's class means deleting it
        // and adding it again.
        _sectionPath = "system.web/roleManager";
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection addElements;
            getConfigElements(mgr, out section, out addElements);
            ConfigurationElement providerCollection;

            providerCollection = section.ChildElements["providers"];

            ConfigurationElementCollection collection = providerCollection.GetCollection();
            ConfigurationElement selectedItem;

            // index addresses the full roleManager providers collection, the same way as in
            // DeleteProvider.
            selectedItem = collection[index];
            selectedItem.GetAttribute("name").Value = name;
            selectedItem.GetAttribute("applicationName").Value = appName;
            selectedItem.GetAttribute("connectionStringName").Value = connStr;
            selectedItem.GetAttribute("description").Value = desc;

            mgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Edit a membership provider
    /// </summary>
    /// <param name="index">provider's index</param>
    /// <param name="name">name of provider</param>
    /// <param name="connStr">name of connection string</param>
    /// <param name="appName">name of application</param>
    /// <param name="desc">provider's description</param>
    /// <param name="enablePassReset">allow password reset</param>
    /// <param name="enablePassRetrieve">allow password retrieve</param>
    /// <param name="reqQuestAnswer">required question and answer</param>
    /// <param name="reqUniqueEmail">required unique email</param>
    /// <param name="storePassSecure">store password cecure</param>
    public void EditMembershipProvider(int index, string name, string connStr, string appName, string desc, bool enablePassReset, 
        bool enablePassRetrieve, bool reqQuestAnswer, bool reqUniqueEmail, bool storePassSecure)
    {
        // Targets the membership section; like the role edit, the "type" attribute is left as it
        // was.
        _sectionPath = "system.web/membership";
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection addElements;
            getConfigElements(mgr, out section, out addElements);
            ConfigurationElement providerCollection;

            providerCollection = section.ChildElements["providers"];

            ConfigurationElementCollection collection = providerCollection.GetCollection();
            ConfigurationElement selectedItem;

            // index addresses the full membership providers collection.
            selectedItem = collection[index];
            selectedItem.GetAttribute("name").Value = name;
            selectedItem.GetAttribute("applicationName").Value = appName;
            selectedItem.GetAttribute("connectionStringName").Value = connStr;
            selectedItem.GetAttribute("description").Value = desc;
            selectedItem.GetAttribute("enablePasswordReset").Value = enablePassReset.ToString().ToLower();
            selectedItem.GetAttribute("enablePasswordRetrieval").Value = enablePassRetrieve.ToString().ToLower();
            selectedItem.GetAttribute("requiresQuestionAndAnswer").Value = reqQuestAnswer.ToString().ToLower();
            selectedItem.GetAttribute("requiresUniqueEmail").Value = reqUniqueEmail.ToString().ToLower();
            // All four flags and the password format are rewritten on every edit, so callers must
            // pass the current values for any they mean to keep.
            selectedItem.GetAttribute("passwordFormat").Value = storePassSecure == true ? "Hashed" : "Clear";

            mgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Edits a profile provider
    /// </summary>
    /// <param name="index">provider's index</param>
    /// <param name="name">name of provider</param>
    /// <param name="connStr">name of connection string</param>
    /// <param name="appName">name of application</param>
    /// <param name="desc">provider's description</param>
    public void EditProfileProvider(int index, string name, string connStr, string appName, string desc)
    {
        // Targets the profile section; only the four text attributes change, not "type".
        _sectionPath = "system.web/profile";
        using (var mgr = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection addElements;
            getConfigElements(mgr, out section, out addElements);
            ConfigurationElement providerCollection;

            providerCollection = section.ChildElements["providers"];

            ConfigurationElementCollection collection = providerCollection.GetCollection();
            ConfigurationElement selectedItem;

            // index addresses the full profile providers collection.
            selectedItem = collection[index];
            selectedItem.GetAttribute("name").Value = name;
            selectedItem.GetAttribute("applicationName").Value = appName;
            selectedItem.GetAttribute("connectionStringName").Value = connStr;
            selectedItem.GetAttribute("description").Value = desc;

            mgr.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Keeps properties of a role provider
    /// </summary>
    [Serializable]
    public class RoleProviderSection
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string ConnectionStringName { get; set; }
        public string ApplicationName { get; set; }
        public string Description { get; set; }
        public bool IsLocal { get; set; }
        /// <summary>
        /// Display text derived from IsLocal: true gives "Local" and false gives "Inherited".
        /// </summary>
        public string EntryType { get { return IsLocal == true ? "Local" : "Inherited"; } }
        /// <summary>
        /// Created empty by the constructor, so it is not null after construction unless it is
        /// reassigned.
        /// </summary>
        public List<IISModule.KeyValue> ProviderSpecific { get; set; }

        /// <summary>
        /// Initialization
        /// </summary>
        /// <param name="name">name of provider</param>
        /// <param name="type">type of provider</param>
        /// <param name="applicationName">name of application</param>
        /// <param name="connectionStringName">name of connection string</param>
        /// <param name="description">provider's description</param>
        /// <param name="isLocal">IsLocallyStored value</param>
        public RoleProviderSection(string name, string type, string applicationName, string connectionStringName, string description, bool isLocal)
        {
            // Each value is stored exactly as given; nothing is checked or trimmed.
            Name = name;
            Type = type;
            ApplicationName = applicationName;
            ConnectionStringName = connectionStringName;
            Description = description;
            IsLocal = isLocal;
            ProviderSpecific = new List<KeyValue>();
        }
    }

    /// <summary>
    /// Holds one membership "add" element as LoadMembershipProviders read it, with the four flags
    /// already turned into booleans and passwordFormat kept as text. Like the other section classes
    /// it is marked Serializable, so any field added must be of a serializable type for instances
    /// to keep serializing.
    /// </summary>
    [Serializable]
    public class MembershipProviderSection
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string ConnectionStringName { get; set; }
        public string ApplicationName { get; set; }
        public string Description { get; set; }
        public bool EnablePasswordReset { get; set; }
        public bool EnablePasswordRetrieval { get; set; }
        public string PasswordFormat { get; set; }
        public bool RequiresQuestionAndAnswer { get; set; }
        public bool RequiresUniqueEmail { get; set; }
        public bool IsLocal { get; set; }
        /// <summary>
        /// Same Local or Inherited display text as the other section classes.
        /// </summary>
        public string EntryType { get { return IsLocal == true ? "Local" : "Inherited"; } }

        /// <summary>
        /// Initialization
        /// </summary>
        /// <param name="name">name of provider</param>
        /// <param name="type">type of provider</param>
        /// <param name="connStrName">name of connection string</param>
        /// <param name="appName">name of application</param>
        /// <param name="desc">provider's description</param>
        /// <param name="enablePassReset">allow password reset</param>
        /// <param name="enablePassRetrieval">allow password retrieve</param>
        /// <param name="reqQuesAnswer">required question and answer</param>
        /// <param name="reqUniqueEmail">required unique email</param>
        /// <param name="passwordFormat">store password cecure</param>
        /// <param name="isLocal">IsLocallyStored value</param>
        public MembershipProviderSection(string name, string type, string connStrName, string appName, string desc, bool enablePassReset, 
            bool enablePassRetrieval, string passwordFormat, bool reqQuesAnswer, bool reqUniqueEmail, bool isLocal)
        {
            Name = name;
            Type = type;
            ConnectionStringName = connStrName;
            ApplicationName = appName;
            Description = desc;
            EnablePasswordReset = enablePassReset;
            EnablePasswordRetrieval = enablePassRetrieval;
            // Stored as given; the add and edit methods write only "Hashed" or "Clear", but text
            // read from configuration can hold other values.
            PasswordFormat = passwordFormat;
            RequiresQuestionAndAnswer = reqQuesAnswer;
            RequiresUniqueEmail = reqUniqueEmail;
            IsLocal = isLocal;
        }
    }

    /// <summary>
    /// Same shape as RoleProviderSection, filled from the profile section's providers collection.
    /// </summary>
    [Serializable]
    public class ProfileProviderSection
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string ConnectionStringName { get; set; }
        public string ApplicationName { get; set; }
        public string Description { get; set; }
        public bool IsLocal { get; set; }
        /// <summary>
        /// Same Local or Inherited display text derived from IsLocal.
        /// </summary>
        public string EntryType { get { return IsLocal == true ? "Local" : "Inherited"; } }
        public List<IISModule.KeyValue> ProviderSpecific { get; set; }

        /// <summary>
        /// Initialization
        /// </summary>
        /// <param name="name">name of provider</param>
        /// <param name="type">type of provider</param>
        /// <param name="applicationName">name of application</param>
        /// <param name="connectionStringName">name of connection string</param>
        /// <param name="description">provider's description</param>
        /// <param name="isLocal">IsLocallyStored value</param>
        public ProfileProviderSection(string name, string type, string applicationName, string connectionStringName, string description, bool isLocal)
        {
            Name = name;
            Type = type;
            ApplicationName = applicationName;
            ConnectionStringName = connectionStringName;
            Description = description;
            IsLocal = isLocal;
            // Starts empty, as in RoleProviderSection.
            ProviderSpecific = new List<KeyValue>();
        }
    }
}
