/*
 * Adds or edits one role, membership or profile provider entry through a form in a web part. The
 * caller sets ModeAdd and puts the feature code under "Providers.Feature" in the host page's
 * PageViewState before calling SetControlValues. SetControlValues shows the one panel for that
 * feature, fills the type and connection string lists and, in edit mode, loads the selected
 * section from page state. btnOK_Click reads the same page state, checks the input and passes it
 * to the matching Providers add or edit method. After a successful save it sets the "Rebuild"
 * flag, clears the stored provider lists and selections, and forces a full postback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_Modules_Providers_AddProvider : WebPartUserControl
{
    protected Literal litTitle;
    protected DropDownList ddlType;
    protected TextBox tbName;
    protected DropDownList ddlConnectionString;
    protected TextBox tbApplicationName;
    protected TextBox tbDescription;
    /// <summary>
    /// Panels 0, 1 and 2 hold the role, membership and profile fields; the controls without a
    /// suffix, with suffix 2 and with suffix 3 belong to those panels in that order.
    /// </summary>
    protected PlaceHolder phProviderType0;
    protected DropDownList ddlEnablePasswordReset;
    protected DropDownList ddlEnablePasswordRetrieval;
    protected DropDownList ddlRequiresQuestionAndAnswer;
    protected DropDownList ddlRequiresUniqueEmail;
    protected DropDownList ddlStorePasswordInSecureFormat;
    protected DropDownList ddlConnectionString2;
    protected TextBox tbApplicationName2;
    protected TextBox tbDescription2;
    protected PlaceHolder phProviderType1;
    protected DropDownList ddlConnectionString3;
    protected TextBox tbApplicationName3;
    protected TextBox tbDescription3;
    protected PlaceHolder phProviderType2;
    protected Button btnOK;
    protected UpdatePanel updPnl;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    #region General Properties

    /// <summary>
    /// The getter unboxes the stored value, so the property must be set before SetControlValues or
    /// btnOK_Click reads it; an unset entry cannot be cast to bool.
    /// </summary>
    public bool ModeAdd
    {
        get { return (bool)ViewState["ModeAdd"]; }
        set { ViewState["ModeAdd"] = value; }
    }

    public int ProviderType
    {
        get { return (int)ViewState["ProviderType"]; }
        set { ViewState["ProviderType"] = value; }
    }

    /// <summary>
    /// Provider types are looked up once and kept in view state, so their order stays the same
    /// across postbacks; btnOK_Click depends on that order to map the ddlType selection back to a
    /// Type.
    /// </summary>
    private List<Type> RoleProviders
    {
        get
        {
            if (ViewState["RoleProviders"] == null)
            {
                List<Type> items = new Providers().GetRoleProviderTypes();
                ViewState["RoleProviders"] = items;
            }

            return (List<Type>)ViewState["RoleProviders"];
        }
    }

    private List<Type> MembershipProviders
    {
        get
        {
            if (ViewState["MembershipProviders"] == null)
            {
                List<Type> items = new Providers().GetMembershipProviderTypes();
                ViewState["MembershipProviders"] = items;
            }

            return (List<Type>)ViewState["MembershipProviders"];
        }
    }

    private List<Type> ProfileProviders
    {
        get
        {
            if (ViewState["ProfileProviders"] == null)
            {
                List<Type> items = new Providers().GetProfileProviderTypes();
                ViewState["ProfileProviders"] = items;
            }

            return (List<Type>)ViewState["ProfileProviders"];
        }
    }

    #endregion

    #region General Methods

    /// <summary>
    /// Returns the position of the type whose assembly-qualified name equals the stored type
    /// string, or -1 when no loaded type matches. That position is also the ddlType index, because
    /// SetControlValues adds one item per type in the same order.
    /// </summary>
    private int findDdlIndex(int providerType, string type)
    {
        List<Type> items = null;

        switch (providerType)
        {
            case (int)Providers.Feature.Role:
                items = RoleProviders;
                break;
            case (int)Providers.Feature.Membership:
                items = MembershipProviders;
                break;
            case (int)Providers.Feature.Profile:
                items = ProfileProviders;
                break;
        }

        // Matching is an exact, case-sensitive string comparison, so a stored name that differs
        // only in spacing or version does not match and gives -1.
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].AssemblyQualifiedName == type)
                return i;
        }

        return -1;
    }

    public void SetControlValues()
    {
        litTitle.Text = string.Format("{0} Provider", ModeAdd ? "Add" : "Edit");

        // Reset the visible on provider type's panel to false
        phProviderType0.Visible = false;
        phProviderType1.Visible = false;
        phProviderType2.Visible = false;

        // The cast unboxes an int, so the page must already hold the feature code under this key.
        int providerType = (int)CurrentPage.PageViewState["Providers.Feature"];

        List<IISModule.KeyValue> connStrs = new ConnectionStringsModule().ConnectionStrings;

        // Reset all text boxes to empty
        ddlType.Items.Clear();
        ddlConnectionString.Items.Clear();
        ddlConnectionString2.Items.Clear();
        ddlConnectionString3.Items.Clear();
        tbApplicationName.Text = "";
        tbApplicationName2.Text = "";
        tbApplicationName3.Text = "";
        tbDescription.Text = "";
        tbDescription2.Text = "";
        tbDescription3.Text = "";
        tbName.Text = "";

        // Reset all drop down lists
        ddlEnablePasswordReset.SelectedIndex = 0;
        ddlEnablePasswordRetrieval.SelectedIndex = 0;
        ddlRequiresQuestionAndAnswer.SelectedIndex = 0;
        ddlRequiresUniqueEmail.SelectedIndex = 0;
        ddlStorePasswordInSecureFormat.SelectedIndex = 0;
        // The blank first entry is selected by default, so an untouched list gives an empty
        // SelectedValue and btnOK_Click rejects it with a prompt.
        ddlConnectionString.Items.Add(string.Empty);
        ddlConnectionString2.Items.Add(string.Empty);
        ddlConnectionString3.Items.Add(string.Empty);

        // Items.Add(string) sets both text and value to the key, so FindByValue in edit mode can
        // match a section's connection string name directly.
        foreach (IISModule.KeyValue connStr in connStrs)
        {
            ddlConnectionString.Items.Add(connStr.Key);
            ddlConnectionString2.Items.Add(connStr.Key);
            ddlConnectionString3.Items.Add(connStr.Key);
        }

        ddlConnectionString.SelectedIndex = 0;
        ddlConnectionString2.SelectedIndex = 0;
        ddlConnectionString3.SelectedIndex = 0;

        List<Type> providerTypes = null;

        switch (providerType)
        {
            case (int)Providers.Feature.Role:       // Roles
                providerTypes = RoleProviders;
                phProviderType0.Visible = true;
                break;
            case (int)Providers.Feature.Membership:       // Membership
                providerTypes = MembershipProviders;
                phProviderType1.Visible = true;
                break;
            case (int)Providers.Feature.Profile:       // Profiles
                providerTypes = ProfileProviders;
                phProviderType2.Visible = true;
                break;
        }

        foreach (Type provider in providerTypes)
        {
            string provName = provider.Name;
            string provType = provider.FullName;
            string[] provVer = provider.Assembly.FullName.Split(',');
            // Single throws if no part or more than one part contains "Version", so the assembly's
            // full name must have exactly one such part.
            string version = provVer.Single(d => d.Contains("Version")).Split('=')[1];
            string provInfo = string.Format("{0} ({1}, {2})", provName, provType, version);

            ddlType.Items.Add(provInfo);
        }

        // Add mode leaves name and type editable; the edit branch below locks them, because the
        // edit calls in btnOK_Click take only the list index and not the name's identity or the
        // type.
        tbName.ReadOnly = false;
        ddlType.Enabled = true;

        // If edit mode find selected provider settings
        if (!ModeAdd)
        {
            tbName.ReadOnly = true;
            ddlType.Enabled = false;

            switch (providerType)
            {
                case (int)Providers.Feature.Role:       // Roles
                    // The selected index and the list of sections come from page state filled by
                    // the host; the index must be inside that list.
                    int roleIndex = Convert.ToInt32(CurrentPage.PageViewState["RoleProviders.Selected"]);
                    var roleSections = (List<Providers.RoleProviderSection>)CurrentPage.PageViewState["RoleProviders"];

                    Providers.RoleProviderSection roleSection = roleSections[roleIndex];

                    int roleTypeIndex = findDdlIndex((int)Providers.Feature.Role, roleSection.Type);
                    // When the stored type is not among the loaded types, its raw string is
                    // inserted at position 0 and shown selected, so the locked list still displays
                    // the configured type.
                    if (roleTypeIndex == -1)
                    {
                        ddlType.Items.Insert(0, roleSection.Type);
                        ddlType.SelectedIndex = 0;
                    }
                    else
                        ddlType.SelectedIndex = roleTypeIndex;

                    tbName.Text = roleSection.Name;
                    tbApplicationName.Text = roleSection.ApplicationName;
                    tbDescription.Text = roleSection.Description;

                    // The connection string is selected only if it is one of the configured keys;
                    // otherwise the blank default stays selected.
                    if (ddlConnectionString.Items.FindByValue(roleSection.ConnectionStringName) != null)
                    {
                        // Clearing the selection before marking the new item prevents ASP.NET from
                        // finding two selected items in a DropDownList, which it rejects when
                        // rendering.
                        ddlConnectionString.SelectedIndex = -1;
                        ddlConnectionString.Items.FindByValue(roleSection.ConnectionStringName).Selected = true;
                    }
                    break;

                case (int)Providers.Feature.Membership:       // Membership
                    int membershipIndex = Convert.ToInt32(CurrentPage.PageViewState["MembershipProviders.Selected"]);
                    var membershipSections = (List<Providers.MembershipProviderSection>)CurrentPage.PageViewState["MembershipProviders"];

                    Providers.MembershipProviderSection membershipSection = membershipSections[membershipIndex];

                    int membershipTypeIndex = findDdlIndex((int)Providers.Feature.Membership, membershipSection.Type);
                    if (membershipTypeIndex == -1)
                    {
                        ddlType.Items.Insert(0, membershipSection.Type);
                        ddlType.SelectedIndex = 0;
                    }
                    else
                        ddlType.SelectedIndex = membershipTypeIndex;

                    tbName.Text = membershipSection.Name;

                    tbApplicationName2.Text = membershipSection.ApplicationName;
                    tbDescription2.Text = membershipSection.Description;

                    if (ddlConnectionString2.Items.FindByValue(membershipSection.ConnectionStringName) != null)
                    {
                        ddlConnectionString2.SelectedIndex = -1;
                        ddlConnectionString2.Items.FindByValue(membershipSection.ConnectionStringName).Selected = true;
                    }

                    // The flag lists are matched on bool.ToString(), so their items must carry the
                    // values "True" and "False"; FindByValue returning null here would throw.
                    ddlEnablePasswordReset.SelectedIndex = -1;
                    ddlEnablePasswordReset.Items.FindByValue(membershipSection.EnablePasswordReset.ToString()).Selected = true;

                    ddlEnablePasswordRetrieval.SelectedIndex = -1;
                    ddlEnablePasswordRetrieval.Items.FindByValue(membershipSection.EnablePasswordRetrieval.ToString()).Selected = true;

                    ddlRequiresQuestionAndAnswer.SelectedIndex = -1;
                    ddlRequiresQuestionAndAnswer.Items.FindByValue(membershipSection.RequiresQuestionAndAnswer.ToString()).Selected = true;

                    ddlRequiresUniqueEmail.SelectedIndex = -1;
                    ddlRequiresUniqueEmail.Items.FindByValue(membershipSection.RequiresUniqueEmail.ToString()).Selected = true;

                    // Only the exact value "Clear" selects index 1; any other format, including
                    // null, selects index 0.
                    if (membershipSection.PasswordFormat == "Clear")
                        ddlStorePasswordInSecureFormat.SelectedIndex = 1;
                    else
                        ddlStorePasswordInSecureFormat.SelectedIndex = 0;

                    break;

                case (int)Providers.Feature.Profile:       // Profiles
                    int profileIndex = Convert.ToInt32(CurrentPage.PageViewState["ProfileProviders.Selected"]);
                    var profileSections = (List<Providers.ProfileProviderSection>)CurrentPage.PageViewState["ProfileProviders"];

                    Providers.ProfileProviderSection profileSection = profileSections[profileIndex];

                    int profileTypeIndex = findDdlIndex((int)Providers.Feature.Profile, profileSection.Type);
                    if (profileTypeIndex == -1)
                    {
                        ddlType.Items.Insert(0, profileSection.Type);
                        ddlType.SelectedIndex = 0;
                    }
                    else
                        ddlType.SelectedIndex = profileTypeIndex;

                    tbName.Text = profileSection.Name;

                    tbApplicationName3.Text = profileSection.ApplicationName;
                    tbDescription3.Text = profileSection.Description;

                    if (ddlConnectionString3.Items.FindByValue(profileSection.ConnectionStringName) != null)
                    {
                        ddlConnectionString3.SelectedIndex = -1;
                        ddlConnectionString3.Items.FindByValue(profileSection.ConnectionStringName).Selected = true;
                    }

                    break;
            }
        }
    }

    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Nulls the cached section lists and selections so the host does not reuse entries that
    /// describe the configuration as it was before the save.
    /// </summary>
    private void ClearPageViewState()
    {
        CurrentPage.PageViewState["RoleProviders"] = null;
        CurrentPage.PageViewState["RoleProviders.Selected"] = null;

        CurrentPage.PageViewState["MembershipProviders"] = null;
        CurrentPage.PageViewState["MembershipProviders.Selected"] = null;

        CurrentPage.PageViewState["ProfileProviders"] = null;
        CurrentPage.PageViewState["ProfileProviders.Selected"] = null;
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        int providerType = (int)CurrentPage.PageViewState["Providers.Feature"];

        // The name is trimmed before the empty check, so a name of only spaces counts as missing.
        string name = tbName.Text.Trim();
        if (name.Length == 0)
        {
            Alert("Enter provider name", "Application Message");
            return;
        }

        // Only one of the three branches runs, because the feature code matches at most one value.
        if (providerType == (int)Providers.Feature.Role)
        {
            // Provider Type
            string type = RoleProviders[ddlType.SelectedIndex].AssemblyQualifiedName;

            // Connection String Name
            string connStr = ddlConnectionString.SelectedValue;

            // Catches the blank first entry added in SetControlValues.
            if (string.IsNullOrWhiteSpace(connStr))
            {
                Alert("Enter connection string name", "Application Message");
                return;
            }

            string appName = tbApplicationName.Text.Trim();
            string desc = tbDescription.Text.Trim();

            // The save and the follow-up steps run inside the error handler, so if the add or edit
            // throws, the rebuild flag, state clearing and postback are skipped.
            ActionWithErrorHandling(() =>
                {
                    if (ModeAdd)
                    {
                        new Providers().AddRoleProvider(type, name, connStr, appName, desc);
                    }
                    else
                    {
                        // Edits address the provider by its position in the section list shown to
                        // the user, not by its name; the provider type is not sent on edit.
                        int selIndex = Convert.ToInt32(CurrentPage.PageViewState["RoleProviders.Selected"]);
                        new Providers().EditRoleProvider(selIndex, name, connStr, appName, desc);
                    }

                    // The rebuild flag is set before the full postback so the page can reload the
                    // provider list after the change.
                    CurrentPage.PageViewState["Rebuild"] = true;
                    ClearPageViewState();
                    FullPostBack();
                }, "");
        }

        if (providerType == (int)Providers.Feature.Membership)
        {
            // Provider Type
            string type = MembershipProviders[ddlType.SelectedIndex].AssemblyQualifiedName;

            // Connection String Name
            string connStr = ddlConnectionString2.SelectedValue;

            if (string.IsNullOrWhiteSpace(connStr))
            {
                Alert("Enter connection string name", "Application Message");
                return;
            }

            string appName = tbApplicationName2.Text.Trim();
            string desc = tbDescription2.Text.Trim();

            // Convert.ToBoolean parses the "True" or "False" item values; any other item value
            // would throw here, before the error handler runs.
            bool enablePassReset = Convert.ToBoolean(ddlEnablePasswordReset.SelectedValue);
            bool enablePassRetrieve = Convert.ToBoolean(ddlEnablePasswordRetrieval.SelectedValue);
            bool reqQuestAnswer = Convert.ToBoolean(ddlRequiresQuestionAndAnswer.SelectedValue);
            bool reqUniqueEmail = Convert.ToBoolean(ddlRequiresUniqueEmail.SelectedValue);
            // storePassSecure comes from the selected item's value. In edit mode, index 0 is
            // selected for any format except "Clear", so the value of that item is what gets
            // saved.
            bool storePassSecure = Convert.ToBoolean(ddlStorePasswordInSecureFormat.SelectedValue);

            ActionWithErrorHandling(() =>
                {
                    if (ModeAdd)
                    {
                        new Providers().AddMembershipProvider(type, name, connStr, appName, desc, enablePassReset, enablePassRetrieve, reqQuestAnswer, reqUniqueEmail, storePassSecure);
                    }
                    else
                    {
                        // Uses the same membership selection index that SetControlValues used to
                        // fill the form, so both refer to the same entry only while page state is
                        // unchanged.
                        int selIndex = Convert.ToInt32(CurrentPage.PageViewState["MembershipProviders.Selected"]);
                        new Providers().EditMembershipProvider(selIndex, name, connStr, appName, desc, enablePassReset, enablePassRetrieve, reqQuestAnswer, reqUniqueEmail, storePassSecure);
                    }

                    CurrentPage.PageViewState["Rebuild"] = true;
                    ClearPageViewState();
                    FullPostBack();
                }, "");
        }

        if (providerType == (int)Providers.Feature.Profile)
        {
            // Provider Type
            string type = ProfileProviders[ddlType.SelectedIndex].AssemblyQualifiedName;

            // Connection String Name
            string connStr = ddlConnectionString3.SelectedValue;

            if (string.IsNullOrWhiteSpace(connStr))
            {
                Alert("Enter connection string name", "Application Message");
                return;
            }

            string appName = tbApplicationName3.Text.Trim();
            string desc = tbDescription3.Text.Trim();

            ActionWithErrorHandling(() =>
                {
                    if (ModeAdd)
                    {
                        new Providers().AddProfileProvider(type, name, connStr, appName, desc);
                    }
                    else
                    {
                        // Profile edits send the same fields as role edits; there are no extra
                        // flags for this feature.
                        int selIndex = Convert.ToInt32(CurrentPage.PageViewState["ProfileProviders.Selected"]);
                        new Providers().EditProfileProvider(selIndex, name, connStr, appName, desc);
                    }

                    CurrentPage.PageViewState["Rebuild"] = true;
                    ClearPageViewState();
                    FullPostBack();
                }, "");
        }
    }
}
