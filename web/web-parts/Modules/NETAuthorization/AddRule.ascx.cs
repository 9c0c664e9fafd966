/*
 * Drives the modal form that adds or edits one authorization rule. A caller either sets ModeAllow
 * and AddRule and then calls SetControlValues(), or calls SetControlValues(index), which sets both
 * itself. These values live in view state, so btnOK_Click can use them on a later postback to add
 * a rule or replace the one at SelIndex.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

public partial class web_parts_Modules_NETAuthorization_AddRule : WebPartUserControl {
	/// <summary>
	/// The getters unbox view state directly, so reading ModeAllow, AddRule or SelIndex before its
	/// setter has run throws.
	/// </summary>
	public bool ModeAllow {
		get {
			return (bool)ViewState["ModeAllow"];
		}
		set {
			ViewState["ModeAllow"] = value;
		}
	}

	public bool AddRule {
		get {
			return (bool)ViewState["AddRule"];
		}
		set {
			ViewState["AddRule"] = value;
		}
	}

	public int SelIndex {
		get {
			return (int)ViewState["SelIndex"];
		}
		set {
			ViewState["SelIndex"] = value;
		}
	}

	private void SetTitle() {
		var mode = ModeAllow ? "Allow" : "Deny";
		var action = AddRule ? "Add" : "Edit";

		litTitle.Text = string.Format("{0} {1} Authorization Rule", action, mode);
		litTitle2.Text = string.Format("{0} access to this Web content to", mode);
	}

	/// <summary>
	/// Resets the form for a new rule, but the radio buttons keep their earlier state.
	/// </summary>
	public void SetControlValues() {

		// clear controls...
		tbRolesGroups.Text = "";
		tbSpecifiedUsers.Text = "";
		tbVerbs.Text = "";
		cbVerbs.Checked = false;
		SetTitle();
	
	}

	public void SetControlValues(int selIndex) {
		SelIndex = selIndex;

		var authorization = new NETAuthorization();

		// selIndex is a position in the current rule list, and ElementAt throws if it is past the
		// end.
		var rule = authorization.GetRules().ElementAt(selIndex);


		AddRule = false;

		// Any mode other than allow, compared case-insensitively after trimming, is shown as deny.
		ModeAllow = rule.Mode.ToLower().Trim() == "allow";

		SetTitle();

		tbRolesGroups.Text = "";
		tbSpecifiedUsers.Text = "";
		tbVerbs.Text = "";

		rbAllAnonymous.Checked = false;
		rbAllUsers.Checked = false;
		rbSpecifiedRoles.Checked = false;
		rbSpecifiedUsers.Checked = false;
		cbVerbs.Checked = false;

		if (rule.Verbs.Length > 0) {
			tbVerbs.Text = rule.Verbs;
			cbVerbs.Checked = true;
		}

		if (rule.Roles.Length > 0) {
			tbRolesGroups.Text = rule.Roles;
			rbSpecifiedRoles.Checked = true;
		}

		// * stands for all users and ? for anonymous users, and either one returns early with the
		// users text box left empty.
		if (rule.Users == "*") {
			rbAllUsers.Checked = true;
			return;
		}

		if (rule.Users == "?") {
			rbAllAnonymous.Checked = true;
			return;
		}

		if (rule.Users.Length > 0) {
			tbSpecifiedUsers.Text = rule.Users;
			rbSpecifiedUsers.Checked = true;
		}

	}

	protected void Page_PreRender(object sender, EventArgs e) {

		Action<WebControl, string> removeAttribute = (control, attributeName) => {

			if (control.Attributes[attributeName] != null) {
				control.Attributes.Remove(attributeName);
			}

		};

		// Each text box is editable only while its radio button or checkbox is checked.
		if (rbSpecifiedRoles.Checked) {
			removeAttribute(tbRolesGroups, "readonly");
		} else {
			tbRolesGroups.Attributes.Add("readonly", "readonly");
		}

		if (rbSpecifiedUsers.Checked) {
			removeAttribute(tbSpecifiedUsers, "readonly");
		} else {
			tbSpecifiedUsers.Attributes.Add("readonly", "readonly");
		}

		if (cbVerbs.Checked) {
			removeAttribute(tbVerbs, "readonly");
		} else {
			tbVerbs.Attributes.Add("readonly", "readonly");
		}

		RegisterTooltipsScripts();

	}

	protected void btnOK_Click(object sender, EventArgs e) {
		var mode = ModeAllow ? "allow" : "deny";
		var users = "";
		var roles = "";
		var verbs = "";

		// If more than one user option is checked, the last matching check wins.
		if (rbAllUsers.Checked) { 
			users = "*";
		}
		if (rbAllAnonymous.Checked) { 
			users = "?";
		}
		if (rbSpecifiedUsers.Checked) { 
			users = tbSpecifiedUsers.Text.Trim();
		}

		if (rbSpecifiedRoles.Checked) { 
			roles = tbRolesGroups.Text.Trim();
		}

		if (cbVerbs.Checked) {
			verbs = tbVerbs.Text.Trim();
		}

		// These checks use the trimmed text, so input made only of whitespace counts as empty.
		if (rbSpecifiedRoles.Checked && roles.Length == 0) {
			Alert("Enter roles or user groups", "Application Message");
			return;
		}

		if (rbSpecifiedUsers.Checked && users.Length == 0) {
			Alert("Enter specified users", "Application Message");
			return;
		}

		if (cbVerbs.Checked && verbs.Length == 0) {
			Alert("Enter rule verbs", "Application Message");
			return;
		}

		ActionWithErrorHandling(() => {

			var rule = new NETAuthorization.Rule(mode, users, roles, verbs);

			if (AddRule) {
				new NETAuthorization().AddRule(rule);
			} else {
				new NETAuthorization().EditRule(SelIndex, rule);
			}

			// As with removal, the cached rules and the selection are cleared before FullPostBack
			// is requested.
			CurrentPage.PageViewState["Rebuild"] = true;
			CurrentPage.PageViewState["Rules"] = null;
			CurrentPage.PageViewState["NETAuthorization.Selected"] = null;
			FullPostBack();
		});


	}
}
