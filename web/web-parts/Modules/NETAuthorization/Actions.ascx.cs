/*
 * Handles the toolbar actions for the authorization rule list: removing the selected rule, and
 * opening the AddRule modal to add or edit a rule. The selected rule's position is kept in the
 * page view state key NETAuthorization.Selected, which removal and editing read and removal
 * clears.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class web_parts_Modules_NETAuthorization_Actions : WebPartUserControl {
	protected void Page_Load(object sender, EventArgs e) {

		// Acts only on a custom postback whose event target is netauth-action, and only while a
		// rule is selected; the event argument names the action.
		if (Request.Form.Count > 0 && Request.Form["__EVENTTARGET"] == "netauth-action" && CurrentPage.PageViewState["NETAuthorization.Selected"] != null) {
			var action = Request.Form["__EVENTARGUMENT"];

			switch (action) {

				case "remove":
					var sel = Convert.ToInt32(CurrentPage.PageViewState["NETAuthorization.Selected"]);
					// After deleting, the cached rule list and the selection are cleared and
					// Rebuild is set, so the removed index is not used again.
					ActionWithErrorHandling(() => {
						new NETAuthorization().DeleteRule(sel);
						CurrentPage.PageViewState["Rebuild"] = true;
						CurrentPage.PageViewState["Rules"] = null;
						CurrentPage.PageViewState["NETAuthorization.Selected"] = null;
					});

					break;
			}
		}
	}

	protected void Page_PreRender(object sender, EventArgs e) {
		// The selection-only controls are shown just while a rule index is stored.
		phSelected.Visible = CurrentPage.PageViewState["NETAuthorization.Selected"] != null;
	}

	protected void linkBtnAddAllowRule_Click(object sender, EventArgs e) {

		AddRule.ModeAllow = true;
		AddRule.AddRule = true;
		AddRule.SetControlValues();
		OpenModal("ModalNetAuthorizationAddRule", "modal-netauthorization-addrule");
	

	}

	protected void linkBtnAddDenyRule_Click(object sender, EventArgs e) {

		AddRule.ModeAllow = false;
		AddRule.AddRule = true;
		AddRule.SetControlValues();
		OpenModal("ModalNetAuthorizationAddRule", "modal-netauthorization-addrule");
	}


	protected void linkBtnEdit_Click(object sender, EventArgs e) {

		// The stored value is the rule's position in the list from NETAuthorization.GetRules,
		// which AddRule uses to load that rule.
		var sel = Convert.ToInt32(CurrentPage.PageViewState["NETAuthorization.Selected"]);

		AddRule.SetControlValues(sel);
		OpenModal("ModalNetAuthorizationAddRule", "modal-netauthorization-addrule");

	}
	
}
