/*
 * Adds a membership provider entry to the site's web configuration when the form's OK button is
 * clicked. The configuration work runs in a delegate passed to ConfigurationController, which
 * supplies the writable configuration. Inside it, the selected type chooses which provider class
 * is built and which set of form controls fills its parameters, and then the entry is added and
 * the configuration is saved. Once that call returns, a "providers/list" message is sent and the
 * add dialog is closed.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iisnode_dashboard.Controllers;
using iisnode_dashboard.Models;
using Microsoft.Web.Administration;

public partial class web_parts_Modules_Providers_AddProvider : System.Web.UI.UserControl
{
    #region Events

    protected void btnOK_Click(object sender, EventArgs e)
    {
        ConfigurationController.OpenSiteWebConfigurationForWriting(delegate(System.Configuration.Configuration config)
        {
            var section = (MembershipSection)config.GetSection("system.web/membership");

            // ForceSave makes the membership section get written out even when nothing in it
            // counts as modified.
            section.SectionInformation.ForceSave = true;

            var providers = section.Providers;

            // Only three type values add an entry. Any other value adds nothing, but the save and
            // the list refresh still run.
            if (ddlType.SelectedValue == "MembershipProvider")
            {
                var provider = CreateMembershipProvider<SqlMembershipProvider>();
                
                // The four flags are stored as the dropdowns' raw selected strings, with no
                // parsing.
                provider.Parameters["enablePasswordReset"] = ddlEnablePasswordReset.SelectedValue;
                provider.Parameters["enablePasswordRetrieval"] = ddlEnablePasswordRetrieval.SelectedValue;
                provider.Parameters["requiresQuestionAndAnswer"] = ddlRequiresQuestionAndAnswer.SelectedValue;
                provider.Parameters["requiresUniqueEmail"] = ddlRequiresUniqueEmail.SelectedValue;
                // The True choice stores passwords as Hashed and False as Clear, the same two format
                // names that the edit form reads back.
                provider.Parameters["passwordFormat"] = (ddlStorePasswordInSecureFormat.SelectedValue == "True") ? MembershipPasswordFormat.Hashed.ToString() : MembershipPasswordFormat.Clear.ToString();
                provider.Parameters["connectionStringName"] = ddlConnectionString2.SelectedValue;
                provider.Parameters["applicationName"] = tbApplicationName2.Text;
                provider.Parameters["description"] = tbDescription2.Text;
                providers.Add(provider);
            }
            else if (ddlType.SelectedValue == "AnonymousProvider")
            {
                // This choice uses the same SQL provider class as the first branch but sets only
                // the connection, application name and description, read from the unsuffixed
                // controls.
                var provider = CreateMembershipProvider<SqlMembershipProvider>();

                provider.Parameters["connectionStringName"] = ddlConnectionString.SelectedValue;
                provider.Parameters["applicationName"] = tbApplicationName.Text;
                provider.Parameters["description"] = tbDescription.Text;
                providers.Add(provider);
            }
            else if (ddlType.SelectedValue == "ActiveDirectoryMembershipProvider")
            {
                // This branch reads the controls whose names end in 3.
                var provider = CreateMembershipProvider<ActiveDirectoryMembershipProvider>();

                provider.Parameters["connectionStringName"] = ddlConnectionString3.SelectedValue;
                provider.Parameters["applicationName"] = tbApplicationName3.Text;
                provider.Parameters["description"] = tbDescription3.Text;
                providers.Add(provider);
            }

            // The save goes through the section's owning configuration, so the whole file is
            // written.
            section.CurrentConfiguration.Save();
        });

        // The list message carries no payload.
        Dispatch.OnMessage("providers/list", null);
        Utilities.CloseModal("#modal-providers-add");
    }

    #endregion
}
