/*
 * Lists the role, membership or profile providers chosen in ddlFeature as an HTML table with a
 * selectable row. The three list properties cache lists read from a new Providers in
 * CurrentPage.PageViewState, and a "Rebuild" flag forces one fresh read. Page_Load stores the
 * feature index on first load and records a posted "rowClick" argument as the selected name for
 * the current feature. ddlFeature_SelectedIndexChanged updates that index, and Page_PreRender then
 * renders the table into litDetails.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Web.UI;
using System.Web.UI.WebControls;


public partial class web_parts_Modules_Providers_Details : WebPartUserControl
{
	public List <Providers.RoleProviderSection> RoleProviders
	{
		get
		{
			// Whichever property is read first clears the Rebuild flag, so only that property
			// returns a fresh list. That list is not cached, so later reads still return the old
			// cached list.
			if (CurrentPage.PageViewState ["Rebuild"] != null)
			{
				CurrentPage.PageViewState ["Rebuild"] = null;
				return (new Providers ()).RoleProviders;
			}

			// The first read fills the cache, and later reads return that same list object.
			if (CurrentPage.PageViewState ["RoleProviders"] == null)
			{
				CurrentPage.PageViewState ["RoleProviders"] = (new Providers ()).RoleProviders;
			}

			return (List <Providers.RoleProviderSection>) CurrentPage.PageViewState ["RoleProviders"];
		}
	}

	public List <Providers.MembershipProviderSection> MembershipProviders
	{
		get
		{
			if (CurrentPage.PageViewState ["Rebuild"] != null)
			{
				CurrentPage.PageViewState ["Rebuild"] = null;
				return (new Providers ()).MembershipProviders;
			}

			if (CurrentPage.PageViewState ["MembershipProviders"] == null)
			{
				CurrentPage.PageViewState ["MembershipProviders"] = (new Providers ()).MembershipProviders;
			}

			return (List <Providers.MembershipProviderSection>) CurrentPage.PageViewState ["MembershipProviders"];
		}
	}

	public List <Providers.ProfileProviderSection> ProfileProviders
	{
		get
		{
			if (CurrentPage.PageViewState ["Rebuild"] != null)
			{
				CurrentPage.PageViewState ["Rebuild"] = null;
				return (new Providers ()).ProfileProviders;
			}

			if (CurrentPage.PageViewState ["ProfileProviders"] == null)
			{
				CurrentPage.PageViewState ["ProfileProviders"] = (new Providers ()).ProfileProviders;
			}

			return (List <Providers.ProfileProviderSection>) CurrentPage.PageViewState ["ProfileProviders"];
		}
	}

	private string DrawTable ()
	{
		string [] headers = new string []
		{
			"Name",
			"Type",
			"Entry Type|EntryType"
		};

		// The stored index is unboxed to int. The default label sends any value other than
		// Membership or Profile to the role table, and the selected name is "" until a row is
		// clicked.
		switch ((int) CurrentPage.PageViewState ["Providers.Feature"])
		{
			default:
			case (int)Providers.Feature.Role: // roles
				string selected = (CurrentPage.PageViewState ["RoleProviders.Selected"] == null) ? "" : CurrentPage.PageViewState ["RoleProviders.Selected"].ToString ();

				return DrawHtmlTableFromPoco (RoleProviders.ToArray (), headers, selected);

			case (int)Providers.Feature.Membership: // users
				selected = (CurrentPage.PageViewState ["MembershipProviders.Selected"] == null) ? "" : CurrentPage.PageViewState ["MembershipProviders.Selected"].ToString ();

				return DrawHtmlTableFromPoco (MembershipProviders.ToArray (), headers, selected);

			case (int)Providers.Feature.Profile: // profile
				selected = (CurrentPage.PageViewState ["ProfileProviders.Selected"] == null) ? "" : CurrentPage.PageViewState ["ProfileProviders.Selected"].ToString ();

				return DrawHtmlTableFromPoco (ProfileProviders.ToArray (), headers, selected);
		}
	}

	protected void Page_Load (object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			ddlFeature.SelectedIndex = 0;
			// Storing 0 here lets the int casts in DrawTable and Page_Load find a value.
			CurrentPage.PageViewState ["Providers.Feature"] = 0;
		}

		if (Request.Form.AllKeys.Count() > 0) {
			string eventTarget = Request.Form ["__EVENTTARGET"];
			string eventArgument = Request.Form ["__EVENTARGUMENT"];

			// Only the "rowClick" target changes the selection. Each feature has its own key, so
			// switching features keeps each feature's selected row.
			if ((eventTarget != null) && (eventTarget == "rowClick"))
			{
				switch ((int) CurrentPage.PageViewState ["Providers.Feature"])
				{
					case (int)Providers.Feature.Role:
						CurrentPage.PageViewState ["RoleProviders.Selected"] = eventArgument.Trim ();
						break;

				    case (int)Providers.Feature.Membership:
					    CurrentPage.PageViewState ["MembershipProviders.Selected"] = eventArgument.Trim ();
					    break;

				    case (int)Providers.Feature.Profile:
                        CurrentPage.PageViewState["ProfileProviders.Selected"] = eventArgument.Trim();
                        break;
                }
			}
		}
	}


	protected void Page_PreRender (object sender, EventArgs e)
	{
		// This runs after Page_Load and the dropdown event, so the table reflects the latest
		// feature and selection.
		litDetails.Text = DrawTable ();
	}

	protected void ddlFeature_SelectedIndexChanged (object sender, EventArgs e)
	{
		// DrawTable compares this index with Providers.Feature cast to int, so the item order in
		// ddlFeature decides which list is shown.
		CurrentPage.PageViewState ["Providers.Feature"] = ddlFeature.SelectedIndex;
	}
}
