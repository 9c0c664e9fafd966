/*
 * Drives the action links for the providers page, working on whichever feature (role, membership
 * or profile) is stored in the page view state under "Providers.Feature". A raw postback with
 * event target "provider-action" and argument "remove" deletes the selected provider of that
 * feature. It then clears every cached provider list and selection. Before render, the selection
 * area shows only when the current feature has a selection, and the edit link shows only when that
 * provider is local. Add and edit both configure the AddProvider1 control and open the same modal
 * element.
 */
using System;
using System.Resources;
using System.Web.Profile;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;


public partial class web_parts_Modules_Providers_Actions : WebPartUserControl
{
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The remove request is read from the posted __EVENTTARGET and __EVENTARGUMENT fields, not
        // from a server control's click event.
        if (Request.Form.Count > 0)
        {
            string eventTarget = Request.Form["__EVENTTARGET"];
            if (eventTarget == "provider-action")
            {
                string eventArg = Request.Form["__EVENTARGUMENT"];
                switch (eventArg)
                {
                    case "remove":
                        // The cast throws if "Providers.Feature" is missing. For an unlisted
                        // feature, selected stays -1. Convert.ToInt32 turns a null selection into
                        // 0.
                        int feature = (int)this.CurrentPage.PageViewState["Providers.Feature"];
                        int selected = -1;
                        switch (feature)
                        {
                            case (int)Providers.Feature.Role:
                                selected = Convert.ToInt32(this.CurrentPage.PageViewState["RoleProviders.Selected"]);
                                break;
                            case (int)Providers.Feature.Membership:
                                selected = Convert.ToInt32(this.CurrentPage.PageViewState["MembershipProviders.Selected"]);
                                break;
                            case (int)Providers.Feature.Profile:
                                selected = Convert.ToInt32(this.CurrentPage.PageViewState["ProfileProviders.Selected"]);
                                break;
                        }

                        // After the delete, the caches for all three features are cleared, not
                        // just the current one, and Rebuild is set.
                        ActionWithErrorHandling(delegate()
                        {
                            new Providers().DeleteProvider(feature, selected);

                            this.CurrentPage.PageViewState["Rebuild"] = true;
                            this.CurrentPage.PageViewState["RoleProviders"] = null;
                            this.CurrentPage.PageViewState["MembershipProviders"] = null;
                            this.CurrentPage.PageViewState["ProfileProviders"] = null;
                            this.CurrentPage.PageViewState["RoleProviders.Selected"] = null;
                            this.CurrentPage.PageViewState["MembershipProviders.Selected"] = null;
                            this.CurrentPage.PageViewState["ProfileProviders.Selected"] = null;
                        }, "");
                        return;
                }
            }
        }
    }
    protected void Page_PreRender(object sender, EventArgs e)
    {
        int feature = (int)this.CurrentPage.PageViewState["Providers.Feature"];
        int selected = -1;

        // For a feature value that matches no case, phSelected and linkBtnEdit keep whatever
        // visibility they already had.
        switch (feature)
        {
            case (int)Providers.Feature.Role:
                this.phSelected.Visible = (this.CurrentPage.PageViewState["RoleProviders.Selected"] != null);
                if (this.phSelected.Visible)
                {
                    List<Providers.RoleProviderSection> providers = (List<Providers.RoleProviderSection>)this.CurrentPage.PageViewState["RoleProviders"];
                    selected = Convert.ToInt32(this.CurrentPage.PageViewState["RoleProviders.Selected"]);
                    // The selection is used as an index into the cached list of the same feature,
                    // so the list and the selection must be stored together.
                    linkBtnEdit.Visible = providers[selected].IsLocal;
                }
                break;
            case (int)Providers.Feature.Membership:
                this.phSelected.Visible = (this.CurrentPage.PageViewState["MembershipProviders.Selected"] != null);
                if (this.phSelected.Visible)
                {
                    List<Providers.MembershipProviderSection> providers = (List<Providers.MembershipProviderSection>)this.CurrentPage.PageViewState["MembershipProviders"];
                    selected = Convert.ToInt32(this.CurrentPage.PageViewState["MembershipProviders.Selected"]);
                    linkBtnEdit.Visible = providers[selected].IsLocal;
                }
                break;
            case (int)Providers.Feature.Profile:
                this.phSelected.Visible = (this.CurrentPage.PageViewState["ProfileProviders.Selected"] != null);
                if (this.phSelected.Visible)
                {
                    List<Providers.ProfileProviderSection> providers = (List<Providers.ProfileProviderSection>)this.CurrentPage.PageViewState["ProfileProviders"];
                    selected = Convert.ToInt32(this.CurrentPage.PageViewState["ProfileProviders.Selected"]);
                    linkBtnEdit.Visible = providers[selected].IsLocal;
                }
                break;
        }
    }

    protected void linkBtnAdd_Click(object sender, EventArgs e)
    {
        // ProviderType is set before SetControlValues so the control knows which provider kind to
        // prepare. Add and edit differ only in ModeAdd and the modal name, since both open
        // "modal-providers-add".
        AddProvider1.ModeAdd = true;
        AddProvider1.ProviderType = (int)this.CurrentPage.PageViewState["Providers.Feature"];
        AddProvider1.SetControlValues();

        OpenModal("ModalProvidersAdd", "modal-providers-add", "");
    }
    protected void linkBtnEdit_Click(object sender, EventArgs e)
    {
        // No selected index is passed here, so AddProvider1 must find the provider to edit some
        // other way.
        AddProvider1.ModeAdd = false;
        AddProvider1.ProviderType = (int)this.CurrentPage.PageViewState["Providers.Feature"];
        AddProvider1.SetControlValues();

        OpenModal("ModalProvidersEdit", "modal-providers-add", "");
    }
}
