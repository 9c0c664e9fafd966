/*
 * Reads and edits the IIS authorization rules in system.webServer/security/authorization through
 * Microsoft.Web.Administration. The constructor sets the section path, then Load copies every
 * "add" element into AccessTypes. AddAccessType, DeleteAccessRule and EditAccessType each open
 * their own ServerManager, find the section's elements with the inherited getConfigElements,
 * change them, commit and then pause for ManagedIIS.ThreadSleepMs. None of the three changes
 * AccessTypes, so the list shows the rules as they were when the object was built.
 */
using System;
using System.Collections.Generic;
using Microsoft.Web.Administration;

public class Authorization : IISModule
{
    public List<AccessType> AccessTypes { get; set; }

    /// <summary>
    /// ctor
    /// </summary>
    public Authorization()
    {
        // Both fields are set before Load runs, so getConfigElements is called with this section
        // path already in place.
        _isMixedConfiguration = true;
        _sectionPath = "system.webServer/security/authorization";
        AccessTypes = new List<AccessType>();
        Load();
    }

    /// <summary>
    /// Loads all configuration data
    /// </summary>
    protected void Load()
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection authzSection;
            ConfigurationElementCollection authzSectionElems;
            getConfigElements(serverManager, out authzSection, out authzSectionElems);

            foreach (ConfigurationElement confElem in authzSectionElems)
            {
                // Only "add" elements become rules; any other kind of element in the collection is
                // skipped and never reaches AccessTypes.
                if (confElem.Schema.Name == "add")
                {
                    // The stored value is cast by position in EAccessType, so 0 becomes Allow and
                    // 1 becomes Deny.
                    EAccessType acType = (EAccessType)confElem.GetAttributeValue("accessType");
                    string users = (string)confElem.GetAttributeValue("users");
                    string roles = (string)confElem.GetAttributeValue("roles");
                    string verbs = (string)confElem.GetAttributeValue("verbs");
                    // True when the rule is defined at this configuration level, and false when it
                    // is inherited from a parent level.
                    bool local = confElem.IsLocallyStored;

                    var at = new AccessType(acType, users, roles, verbs, local);
                    AccessTypes.Add(at);
                }
            }
        }
    }

    /// <summary>
    /// Adds an access rule
    /// </summary>
    public void AddAccessType(AccessType at)
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection authzSection;
            ConfigurationElementCollection authzSectionElems;
            getConfigElements(serverManager, out authzSection, out authzSectionElems);

            // The new element is given the same four attributes that Load reads, apart from local
            // storage, which the configuration system decides.
            var newAccessRule = authzSectionElems.CreateElement();
            newAccessRule.GetAttribute("accessType").Value = at.AcType;
            newAccessRule.GetAttribute("users").Value = at.Users;
            newAccessRule.GetAttribute("roles").Value = at.Roles;
            newAccessRule.GetAttribute("verbs").Value = at.Verbs;
            authzSectionElems.Add(newAccessRule);

            // The write becomes durable only at CommitChanges, and the thread then sleeps
            // ManagedIIS.ThreadSleepMs before the ServerManager is disposed.
            serverManager.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Removes an access rule
    /// </summary>
    public void DeleteAccessRule(int index)
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection authzSection;
            ConfigurationElementCollection authzSectionElems;
            getConfigElements(serverManager, out authzSection, out authzSectionElems);

            // The index counts every element in the section collection, so it matches a position
            // in AccessTypes only while every element is an "add" element.
            authzSectionElems.RemoveAt(index);
            serverManager.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Edit an access type
    /// </summary>
    public void EditAccessType(int index, AccessType at)
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection authzSection;
            ConfigurationElementCollection authzSectionElems;
            getConfigElements(serverManager, out authzSection, out authzSectionElems);

            // The element is edited in place, and its position and local/inherited status stay the
            // same.
            var item = authzSectionElems[index];
            item.GetAttribute("accessType").Value = at.AcType;
            item.GetAttribute("users").Value = at.Users;
            item.GetAttribute("roles").Value = at.Roles;
            item.GetAttribute("verbs").Value = at.Verbs;
            serverManager.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// The declaration order gives Allow the value 0 and Deny the value 1, which is the mapping the
    /// cast in Load relies on.
    /// </summary>
    public enum EAccessType
    {
        Allow,
        Deny
    }

    [Serializable()]
    public class AccessType
    {
        public EAccessType AcType { get; set; }
        public string Users { get; set; }
        public string Roles { get; set; }
        public string Verbs { get; set; }
        public bool IsLocal { get; set; }

        /// <summary>
        /// Turns the wildcards into display text: "*" becomes "All Users", "?" becomes "Anonymous
        /// Users", and any other value such as "admin" is returned unchanged.
        /// </summary>
        public string GetUsers
        {
            get
            {
                if (Users == "*")
                    return "All Users";
                if (Users == "?")
                    return "Anonymous Users";
                return Users;
            }
        }

        public string GetAccessType
        {
            get
            {
                switch (AcType)
                {
                    case EAccessType.Allow:
                        return "Allow";
                    case EAccessType.Deny:
                        return "Deny";
                    // Reached only for a value outside the enum, for example (EAccessType)5, which
                    // displays as "?".
                    default: return "?";
                }
            }
        }

        public AccessType(EAccessType accessType, string users, string roles, string verbs, bool isLocal)
        {
            AcType = accessType;
            Users = users;
            Roles = roles;
            Verbs = verbs;
            IsLocal = isLocal;
        }
    }

}
