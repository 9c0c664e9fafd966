/*
 * Presents the customErrors section as settable properties plus a list of status-code redirects.
 * The constructor sets the section path and loads at once, so building an instance reads the
 * configuration for the current request's siteID and app. Save writes only the section-level
 * properties back. Redirect entries are changed through AddCustomError, EditCustomError and
 * DeleteCustomError by position, not through the CustomErrors list. Every operation opens its own
 * ServerManager, commits and then sleeps for ManagedIIS.ThreadSleepMs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Microsoft.Web.Administration;
using System.Web.Configuration;

[Serializable()]
public class NETErrorPages : IISModule
{
    /// <summary>
    /// Mirrors CustomErrorsMode; Load and Save translate between the two explicitly in each
    /// direction.
    /// </summary>
    public enum ErrorPageMode { On, Off, RemoteOnly }
    public enum ErrorPageRedirectMode { ResponseRedirect, ResponseRewrite }

    public ErrorPageMode Mode { get; set; }
    public ErrorPageRedirectMode RedirectMode { get; set; }
    public string DefaultPageUrl { get; set; }
    public bool AllowNestedErrors { get; set; }

    public List<CustomError> CustomErrors { get; set; }

    /// <summary>
    /// Appends to CustomErrors, so the list must exist before this runs.
    /// </summary>
    protected void Load()
    {
        using (ServerManager sm = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(sm, out section, out collection);

            // The casts assume the attributes come back as a boxed bool and a string.
            AllowNestedErrors = (bool)section.Attributes["allowNestedErrors"].Value;
            DefaultPageUrl = (string)section.Attributes["defaultRedirect"].Value;
            CustomErrorsMode mode = (CustomErrorsMode)section.Attributes["mode"].Value;

            switch (mode)
            {
                case CustomErrorsMode.On:
                    Mode = ErrorPageMode.On;
                    break;
                case CustomErrorsMode.Off:
                    Mode = ErrorPageMode.Off;
                    break;
                // Any value other than On or Off maps to RemoteOnly, which includes RemoteOnly
                // itself.
                default:
                    Mode = ErrorPageMode.RemoteOnly;
                    break;
            }

            // The enumeration attribute comes back as a boxed number; Enum.Parse reads its digits
            // as the ErrorPageRedirectMode of the same value (ResponseRedirect 0, ResponseRewrite 1).
            RedirectMode = (ErrorPageRedirectMode)Enum.Parse(typeof(ErrorPageRedirectMode), section.Attributes["redirectMode"].Value.ToString());

            foreach (ConfigurationElement e in collection)
            {
                // Only elements named "error" become entries, and any other element kind is
                // skipped.
                if (e.Schema.Name == "error")
                {
                    var redirect = e.GetAttributeValue("redirect").ToString();
                    // The status code is unboxed straight to int.
                    int statusCode = (int)e.GetAttributeValue("statusCode");
                    CustomErrors.Add(new CustomError(redirect, statusCode));
                }
            }
        }
    }

    /// <summary>
    /// The order matters: the list and the section path are set before Load uses them.
    /// </summary>
    public NETErrorPages()
    {
        CustomErrors = new List<CustomError>();
        _sectionPath = "system.web/customErrors";
        Load();
    }

    public void Save()
    {
        using (ServerManager sm = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(sm, out section, out collection);

            // The CustomErrors list is not written here; only the section attributes are.
            section.Attributes["allowNestedErrors"].Value = AllowNestedErrors;
            section.Attributes["defaultRedirect"].Value = DefaultPageUrl;

            CustomErrorsMode mode;

            switch (Mode)
            {
                case ErrorPageMode.On:
                    mode = CustomErrorsMode.On;
                    break;
                case ErrorPageMode.Off:
                    mode = CustomErrorsMode.Off;
                    break;
                // Save uses the same catch-all as Load, so RemoteOnly is written for anything
                // other than On or Off.
                default:
                    mode = CustomErrorsMode.RemoteOnly;
                    break;
            }

            section.Attributes["mode"].Value = mode;
            // The name is stored as text; Load reads it back as the enumeration's number.
            section.Attributes["redirectMode"].Value = RedirectMode.ToString();

            sm.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    public void AddCustomError(CustomError customError)
    {
        using (ServerManager sm = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(sm, out section, out collection);

            // Called without a name, CreateElement makes the collection's default element kind.
            ConfigurationElement ce = collection.CreateElement();
            ce.SetAttributeValue("redirect", customError.Redirect);
            ce.SetAttributeValue("statusCode", customError.StatusCode);
            collection.Add(ce);
            sm.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    public void DeleteCustomError(int index)
    {
        using (ServerManager sm = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(sm, out section, out collection);

            // Later entries move down one position after the removal.
            collection.RemoveAt(index);
            sm.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    public void EditCustomError(int index, CustomError newCustomError)
    {
        using (ServerManager sm = new ServerManager())
        {
            ConfigurationSection section;
            ConfigurationElementCollection collection;
            getConfigElements(sm, out section, out collection);

            // The index comes from the collection order, and an out-of-range value throws.
            ConfigurationElement ce = collection[index];
            ce.SetAttributeValue("redirect", newCustomError.Redirect);
            ce.SetAttributeValue("statusCode", newCustomError.StatusCode);
            sm.CommitChanges();
            System.Threading.Thread.Sleep(ManagedIIS.ThreadSleepMs);
        }
    }

    /// <summary>
    /// A plain pair of redirect URL and status code, used both when reading and when writing
    /// entries.
    /// </summary>
    [Serializable()]
    public class CustomError
    {
        public string Redirect { get; set; }
        public int StatusCode { get; set; }

        public CustomError(string redirect, int statusCode)
        {
            Redirect = redirect;
            StatusCode = statusCode;
        }
    }
}
