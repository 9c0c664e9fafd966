/*
 * Edits one allow or deny authorization rule in a form, either as a new rule or as a change to an
 * existing one. The caller first prepares the form with one of the two SetControlValues overloads.
 * On OK, the checked options become users, roles and verbs strings. These are checked for
 * duplicates against the rule list cached in the page's view state, then saved through
 * Authorization. The page's cached rule state is then cleared. Before each render, every text box
 * is made read-only unless its option is checked.
 */
using System;
using System.Web.UI;
using System.Web.Profile;
using System.Web.Security;
using System.Security.Principal;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;


public partial class web_parts_Modules_Authorization_AddRule : WebPartUserControl
{
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// The getter unboxes straight from ViewState, so reading this or AddRule before it has been
    /// set throws.
    /// </summary>
    public bool ModeAllow
    {
        get { return (bool)this.ViewState["ModeAllow"]; }
        set { this.ViewState["ModeAllow"] = value; }
    }
    public bool AddRule
    {
        get { return (bool)this.ViewState["AddRule"]; }
        set { this.ViewState["AddRule"] = value; }
    }
    /// <summary>
    /// Only the edit overload sets this, and btnOK_Click reads it only when AddRule is false.
    /// </summary>
    public int SelIndex
    {
        get { return (int)this.ViewState["SelIndex"]; }
        set { this.ViewState["SelIndex"] = value; }
    }


    // Set the Title and Subtitle.
    private void SetTitle()
    {
        // For example, ModeAllow true and AddRule false give the title "Edit Allow Authorization
        // Rule".
        string access = (ModeAllow ? "Allow" : "Deny");
        string mode = (AddRule ? "Add" : "Edit");

        litTitle.Text = string.Format("{0} {1} Authorization Rule", mode, access);
        litTitle2.Text = string.Format("{0} access to this Web content to", access);
    }
    // Reset the controls and the title for adding a new authorization rule.
    public void SetControlValues()
    {
        // This overload does not set AddRule or ModeAllow, so the caller must set both first,
        // because SetTitle reads them.
        tbRolesGroups.Text = "";
        tbSpecifiedUsers.Text = "";
        tbVerbs.Text = "";

        cbVerbs.Checked = false;
        rbAllUsers.Checked = true;
        rbAllAnonymous.Checked = false;
        rbSpecifiedRoles.Checked = false;
        rbSpecifiedUsers.Checked = false;

        SetTitle();
    }
    // Fill the controls and the title for editing a selected authorization rule.
    public void SetControlValues(int selIndex)
    {
        SelIndex = selIndex;
        // A new Authorization reads the current rules, so selIndex must be a valid index into its
        // AccessTypes.
        Authorization authz = new Authorization();
        Authorization.AccessType item = authz.AccessTypes[selIndex];

        AddRule = false;
        ModeAllow = (item.AcType == Authorization.EAccessType.Allow);
        SetTitle();

        tbRolesGroups.Text = "";
        tbSpecifiedUsers.Text = "";
        tbVerbs.Text = "";
        rbAllAnonymous.Checked = false;
        rbAllUsers.Checked = false;
        rbSpecifiedRoles.Checked = false;
        rbSpecifiedUsers.Checked = false;
        cbVerbs.Checked = false;

        // Every control is cleared first, so only the fields present in the stored rule end up
        // filled or checked.
        if (item.Verbs.Length > 0)
        {
            tbVerbs.Text = item.Verbs;
            cbVerbs.Checked = true;
        }
        if (item.Roles.Length > 0)
        {
            tbRolesGroups.Text = item.Roles;
            rbSpecifiedRoles.Checked = true;
        }
        // The stored Users value "*" maps to all users and "?" maps to anonymous users; any other
        // non-empty value is shown as a list of specified users.
        if (item.Users == "*")
        {
            rbAllUsers.Checked = true;
        }
        else if (item.Users == "?")
        {
            rbAllAnonymous.Checked = true;
        }
        else if (item.Users.Length > 0)
        {
            tbSpecifiedUsers.Text = item.Users;
            rbSpecifiedUsers.Checked = true;
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Removes the attribute only when it is present, so calling it on a box that is already
        // editable does nothing.
        Action<WebControl, string> removeAttribute = delegate(WebControl control, string attributeName)
        {
            if (control.Attributes[attributeName] != null)
                control.Attributes.Remove(attributeName);
        };

        // This runs on every render, so each box's read-only state follows the checkboxes and
        // radio buttons as they stand after the latest postback.
        if (rbSpecifiedRoles.Checked)
        {
            removeAttribute(tbRolesGroups, "readonly");
        }
        else
            tbRolesGroups.Attributes.Add("readonly", "readonly");
        if (rbSpecifiedUsers.Checked)
        {
            removeAttribute(tbSpecifiedUsers, "readonly");
        }
        else
            tbSpecifiedUsers.Attributes.Add("readonly", "readonly");
        if (cbVerbs.Checked)
        {
            removeAttribute(tbVerbs, "readonly");
        }
        else
            tbVerbs.Attributes.Add("readonly", "readonly");

        RegisterTooltipsScripts();
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        string users = "";
        string roles = "";
        string verbs = "";

        // Each later checked option overwrites users. If no user option is checked, users stays
        // empty.
        if (rbAllUsers.Checked)
        {
            users = "*";
        }
        if (rbAllAnonymous.Checked)
        {
            users = "?";
        }
        if (rbSpecifiedUsers.Checked)
        {
            users = tbSpecifiedUsers.Text.Trim();
        }
        if (rbSpecifiedRoles.Checked)
        {
            roles = tbRolesGroups.Text.Trim();
        }
        if (cbVerbs.Checked)
        {
            verbs = tbVerbs.Text.Trim();
        }

        // These checks run on trimmed text, so input made only of whitespace counts as empty.
        if (rbSpecifiedRoles.Checked && roles.Length == 0)
        {
            Alert("Enter roles or user groups", "Application Message");
            return;
        }
        if (rbSpecifiedUsers.Checked && users.Length == 0)
        {
            Alert("Enter specified users", "Application Message");
            return;
        }
        if (cbVerbs.Checked && verbs.Length == 0)
        {
            Alert("Enter rule verbs", "Application Message");
            return;
        }

        Authorization.EAccessType ruleMode = (ModeAllow ? Authorization.EAccessType.Allow : Authorization.EAccessType.Deny);
        List<Authorization.AccessType> settings = (List<Authorization.AccessType>)this.CurrentPage.PageViewState["AuthorizationSettings"];

        if (AddRule)
        {
            // A rule is a duplicate only when all four fields match exactly. The string comparison
            // is case-sensitive, so "Admins" and "admins" count as different.
            foreach (Authorization.AccessType item in settings)
            {
                if ((item.Users == users) && (item.Roles == roles) && (item.Verbs == verbs) && (item.AcType == ruleMode))
                {
                    this.Alert("This authorization rule already exists.", "Application Message");
                    return;
                }
            }
        }
        else
        {
            // Editing skips the rule's own index, so saving it unchanged is not reported as a
            // duplicate.
            for (int i = 0; i < settings.Count; i++)
            {
                if (i == SelIndex)
                    continue;

                Authorization.AccessType item = settings[i];
                if ((item.Users == users) && (item.Roles == roles) && (item.Verbs == verbs) && (item.AcType == ruleMode))
                {
                    this.Alert("This authorization rule already exists.", "Application Message");
                    return;
                }
            }
        }

        Authorization.AccessType at = new Authorization.AccessType(ruleMode, users, roles, verbs, true);
        ActionWithErrorHandling(delegate()
        {
            if (AddRule)
                new Authorization().AddAccessType(at);
            else
                new Authorization().EditAccessType(SelIndex, at);

            // After the save, Rebuild is set and the page's cached rule list and selection are
            // cleared, so the list used for the duplicate check above is not kept in its pre-save
            // form.
            this.CurrentPage.PageViewState["Rebuild"] = true;
            this.CurrentPage.PageViewState["AuthorizationSettings"] = null;
            this.CurrentPage.PageViewState["AuthorizationSettings.Selected"] = null;

            FullPostBack();
        }, "");
    }
}
