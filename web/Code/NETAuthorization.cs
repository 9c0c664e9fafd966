/*
 * Lists, adds, edits and removes the allow and deny entries of the authorization section, at the
 * level resolved by the inherited getConfigElements. Each method opens its own ServerManager and
 * resolves the collection afresh. Changing methods then commit and sleep for
 * ManagedIIS.ThreadSleepMs. Rules are addressed by their position in the collection, so an index
 * taken from GetRules is only meaningful while that configuration is unchanged.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using Microsoft.Web.Administration;

[Serializable()]
public class NETAuthorization : IISModule
{
    public NETAuthorization()
    {
        _sectionPath = "system.web/authorization";
    }
    
    [Serializable()]
    public class Rule
    {
        /// <summary>
        /// Holds the element's schema name; AddRule passes it to CreateElement as the kind of
        /// element to make.
        /// </summary>
        public string Mode { get; set; }
        public string Users { get; set; }
        public string Roles { get; set; }
        public string Verbs { get; set; }

        public Rule(string mode, string users, string roles, string verbs)
        {
            Mode = mode;
            Users = users;
            Roles = roles;
            Verbs = verbs;
        }
    }
    
    public List<Rule> GetRules()
    {
        var allRules = new List<Rule>();

        using (ServerManager sm = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(sm, out section, out collection);

            foreach (ConfigurationElement rule in collection)
            {
                // The three attribute values are turned into text with ToString, and the element
                // name becomes Mode.
                allRules.Add(new Rule(rule.Schema.Name, rule.Attributes["users"].Value.ToString(), rule.Attributes["roles"].Value.ToString(), rule.Attributes["verbs"].Value.ToString()));
            }
        }

        return allRules;
    }
    

    public void AddRule(Rule rule)
    {
        using (ServerManager sm = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(sm, out section, out collection);

            ConfigurationElement newRule = collection.CreateElement(rule.Mode);

            // An empty string leaves that attribute off the new element.
            if (rule.Users != "")
            {
                newRule.SetAttributeValue("users", rule.Users);
            }

            if (rule.Roles != "")
            {
                newRule.SetAttributeValue("roles", rule.Roles);
            }

            if (rule.Verbs != "")
            {
                newRule.SetAttributeValue("verbs", rule.Verbs);
            }

            collection.Add(newRule);
            sm.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }
    

    public void EditRule(int index, Rule rule)
    {
        using (ServerManager sm = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(sm, out section, out collection);

            // ElementAt walks the collection by position, and an out-of-range index throws; the
            // element kind (Mode) is kept as it was.
            ConfigurationElement newRule = collection.ElementAt(index);

            // Clear Attributes
            newRule.GetAttribute("users").Delete();
            // Deleting all three attributes first means that a field given as empty ends up unset
            // instead of keeping its old value.
            newRule.GetAttribute("roles").Delete();
            newRule.GetAttribute("verbs").Delete();

            if (rule.Users != "")
            {
                newRule.SetAttributeValue("users", rule.Users);
            }

            if (rule.Roles != "")
            {
                newRule.SetAttributeValue("roles", rule.Roles);
            }

            if (rule.Verbs != "")
            {
                newRule.SetAttributeValue("verbs", rule.Verbs);
            }

            sm.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }
    

    public void DeleteRule(int index)
    {
        using (ServerManager sm = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(sm, out section, out collection);

            // Removing an entry shifts every later rule down by one, which changes the indexes the
            // caller already holds.
            collection.RemoveAt(index);
            sm.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }
}
