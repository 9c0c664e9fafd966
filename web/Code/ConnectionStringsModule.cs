/*
 * Reads and edits the connectionStrings section as a list of name/value pairs. Load fills
 * ConnectionStrings from the section's "add" elements. Add, Edit and Remove change that in-memory
 * list first, then apply the same change to the configuration collection, commit it and pause for
 * ManagedIIS.ThreadSleepMs. StaticIsSqlServer decides whether a string is a complete SQL Server
 * connection string, and HidePassword relies on that check to mask the password before the string
 * is shown.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.Web.Administration;
using System.Management.Automation;

public class ConnectionStringsModule : IISModule
{
    public List<KeyValue> ConnectionStrings { get; set; }

    public ConnectionStringsModule()
    {
        _sectionPath = "connectionStrings";
        ConnectionStrings = new List<KeyValue>();

        Load();
    }

    /// <summary>
    /// Returns true only when the string parses, names both a server and a database, and uses
    /// exactly one way to authenticate: integrated security with no user or password, or a user and
    /// password without integrated security. For example, "Server=a;Database=b;Integrated
    /// Security=true" passes, while the same string with "User ID=u" added fails. Any exception
    /// from parsing, such as an unknown keyword, makes the result false.
    /// </summary>
    public static bool StaticIsSqlServer(string connString)
    {
        try
        {
            var conStrBuilder = new SqlConnectionStringBuilder(connString);

            bool server = conStrBuilder.DataSource.Length > 0;
            bool database = conStrBuilder.InitialCatalog.Length > 0;
            bool user = conStrBuilder.UserID.Length > 0;
            bool password = conStrBuilder.Password.Length > 0;
            bool integrated = conStrBuilder.IntegratedSecurity;

            if (!server)
                return false;

            if (!database)
                return false;

            if (!integrated)
            {
                if (!user || !password)
                    return false;
            }
            if (integrated)
            {
                if (user || password)
                    return false;
            }

            return true;
        }
        catch
        {
            return false;
        }
    }

    public bool IsSqlServer(string connString)
    {
        return StaticIsSqlServer(connString);
    }

    protected void Load()
    {
        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection connStrsSection;
            ConfigurationElementCollection connStrsCollection;
            getConfigElements(serverManager, out connStrsSection, out connStrsCollection);

            foreach (ConfigurationElement confElem in connStrsCollection)
            {
                // Only "add" elements are loaded, so list positions and collection positions line
                // up only while the section holds nothing else.
                if (confElem.Schema.Name == "add")
                {
                    string key = ((string)confElem.GetAttributeValue("name")).ToString();
                    string value = ((string)confElem.GetAttributeValue("connectionString")).ToString();
                    ConnectionStrings.Add(new KeyValue(key, value));
                }
            }
        }
    }

    public void Add(string name, string connectionString)
    {
        // The list is updated before the configuration is written, so if the commit throws, the
        // list still holds the new entry.
        ConnectionStrings.Add(new KeyValue(name, connectionString));

        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection connStrsSection;
            ConfigurationElementCollection connStrsCollection;
            getConfigElements(serverManager, out connStrsSection, out connStrsCollection);

            ConfigurationElement newElem = connStrsCollection.CreateElement();
            newElem.SetAttributeValue("name", name);
            newElem.SetAttributeValue("connectionString", connectionString);
            connStrsCollection.Add(newElem);

            serverManager.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// The same index is used for the list and for the configuration collection, so the two must be
    /// in the same order when this is called.
    /// </summary>
    public void Edit(int index, string name, string newConnectionString)
    {
        ConnectionStrings[index].Key = name;
        ConnectionStrings[index].Value = newConnectionString;

        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection connStrsSection;
            ConfigurationElementCollection connStrsCollection;
            getConfigElements(serverManager, out connStrsSection, out connStrsCollection);

            ConfigurationElement item = connStrsCollection[index];
            // Both attributes are overwritten on the existing element; renaming the entry keeps
            // its position in the collection.
            item.SetAttributeValue("connectionString", newConnectionString);
            item.SetAttributeValue("name", name);

            serverManager.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    public void Remove(int index)
    {
        // The list entry is removed first, so later list indexes shift down by one, matching the
        // collection after RemoveAt.
        ConnectionStrings.RemoveAt(index);

        using (ServerManager serverManager = new ServerManager())
        {
            ConfigurationSection connStrsSection;
            ConfigurationElementCollection connStrsCollection;
            getConfigElements(serverManager, out connStrsSection, out connStrsCollection);

            connStrsCollection.RemoveAt(index);

            serverManager.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// Returns the input unchanged unless it passes StaticIsSqlServer and has a non-empty password.
    /// Otherwise it rebuilds the string from server, database and user only, and replaces each
    /// password character with '●', so "Password=abc" appears as three dots. Any other keywords in
    /// the original string are left out of the result.
    /// </summary>
    public static string HidePassword(string connStr)
    {
        if (!StaticIsSqlServer(connStr))
            return connStr;

        var csb = new SqlConnectionStringBuilder(connStr);
        if (csb.Password.Length == 0)
            return connStr;

        return string.Format("Server={0};Database={1};User ID={2};Password={3}", csb.DataSource, csb.InitialCatalog, csb.UserID, new string('●', csb.Password.Length));
    }
}
