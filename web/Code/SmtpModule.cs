/*
 * Loads and saves SMTP mail settings for the resolved scope. The settings are split across the
 * smtp section and its network and specifiedPickupDirectory child elements. The constructor loads
 * everything, and Save writes every value back in one commit whatever delivery method is chosen.
 * As a result, the network fields persist even when mail goes to a pickup directory. Load and Save
 * each open their own ServerManager.
 */
using System;
using System.Web.UI;
using System.Web;
using Microsoft.Web.Administration;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.Web.SessionState;
using System.Linq;
using System.Threading;
using System.Net.Mail;

public class SmtpModule : IISModule
{
    public SmtpDeliveryMethod Method { get; set; }
    public string From { get; set; }
    public bool DefaultCredentials { get; set; }
    public string Host { get; set; }
    public string Password { get; set; }
    public int Port { get; set; }
    public string UserName { get; set; }
    public string PickupDirectoryLocation { get; set; }

    public SmtpModule()
    {
        _sectionPath = "system.net/mailSettings/smtp";
        Load();
    }

    protected void Load()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            ConfigurationElement networkChild = section.ChildElements["network"];
            ConfigurationElement specifiedPickupDirectoryChild = section.ChildElements["specifiedPickupDirectory"];

            // deliveryMethod is cast to SmtpDeliveryMethod, which chooses between sending over the
            // network and dropping messages into a pickup directory.
            Method = (SmtpDeliveryMethod)section.GetAttributeValue("deliveryMethod");
            From = (string)section.GetAttributeValue("from");

            DefaultCredentials = (bool)networkChild.GetAttributeValue("defaultCredentials");
            Host = (string)networkChild.GetAttributeValue("host");
            // The password is read here, and written back in Save, as a plain string on the
            // network element.
            Password = (string)networkChild.GetAttributeValue("password");
            // Port is unboxed as Int32, so a boxed value of any other numeric type throws
            // InvalidCastException.
            Port = (Int32)networkChild.GetAttributeValue("port");
            UserName = (string)networkChild.GetAttributeValue("userName");

            PickupDirectoryLocation = (string)specifiedPickupDirectoryChild.GetAttributeValue("pickupDirectoryLocation");
        }
    }

    public void Save()
    {
        using (ServerManager manager = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(manager, out section, out collection);

            // These elements are fetched again from this Save's own ServerManager, because the
            // ones read in Load belonged to a manager that has already been disposed.
            ConfigurationElement networkChild = section.ChildElements["network"];
            ConfigurationElement specifiedPickupDirectoryChild = section.ChildElements["specifiedPickupDirectory"];

            section.GetAttribute("deliveryMethod").Value = Method;
            section.GetAttribute("from").Value = From;

            networkChild.GetAttribute("defaultCredentials").Value = DefaultCredentials;
            networkChild.GetAttribute("host").Value = Host;
            networkChild.GetAttribute("password").Value = Password;
            networkChild.GetAttribute("port").Value = Port;
            networkChild.GetAttribute("userName").Value = UserName;

            specifiedPickupDirectoryChild.GetAttribute("pickupDirectoryLocation").Value = PickupDirectoryLocation;

            // Commits the section and both child elements together, then sleeps for
            // ManagedIIS.ThreadSleepMs.
            manager.CommitChanges();
            Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }
}
