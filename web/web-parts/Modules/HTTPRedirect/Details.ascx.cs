/*
 * Edits the HTTP redirect settings. The first load copies a new HTTPRedirect's values into the
 * form, and pre-render enables the detail controls only while redirection is checked. OK copies
 * the form into a new HTTPRedirect and saves it. Both switches rely on the same drop-down order: 0
 * = Found, 1 = MovedPermanently, 2 = TemporaryRedirect.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class web_parts_Modules_HTTPRedirect_Details : WebPartUserControl
{
	protected void Page_Load(object sender, EventArgs e)
	{
		// Fields are filled only on the first request, so postbacks keep the user's edits.
		if (!IsPostBack)
		{
			var redirection = new HTTPRedirect();

			cbEnabled.Checked = redirection.Enabled;
			tbDestination.Text = redirection.Destination;
			cbExact.Checked = redirection.ExactDestination;
			cbChildOnly.Checked = redirection.ChildOnly;

			// Any other status leaves the drop-down at its default selection.
			switch (redirection.ResponseStatus)
			{
				case System.Net.HttpStatusCode.Found: ddlStatusCode.SelectedIndex = 0; break;
				case System.Net.HttpStatusCode.MovedPermanently: ddlStatusCode.SelectedIndex = 1; break;
				case System.Net.HttpStatusCode.TemporaryRedirect: ddlStatusCode.SelectedIndex = 2; break;
			}
		}

		RegisterTooltipsScripts();
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		// Pre-render runs after the postback handlers, so the controls follow the checkbox state
		// in effect for this render.
		tbDestination.Enabled = cbEnabled.Checked;
		cbExact.Enabled = cbEnabled.Checked;
		cbChildOnly.Enabled = cbEnabled.Checked;
		ddlStatusCode.Enabled = cbEnabled.Checked;
	}

	protected void btnOK_Click(object sender, EventArgs e)
	{
		string destination = tbDestination.Text.Trim();

		// An empty destination is accepted while redirection is disabled.
		if (destination.Length == 0 && cbEnabled.Checked)
		{
			Alert("Enter destination path", "Application Message");
			return;
		}

		ActionWithErrorHandling(() =>
		{
			var redirection = new HTTPRedirect();

			redirection.Enabled = cbEnabled.Checked;
			redirection.Destination = tbDestination.Text.Trim();
			redirection.ExactDestination = cbExact.Checked;
			redirection.ChildOnly = cbChildOnly.Checked;

			switch (ddlStatusCode.SelectedIndex)
			{
				case 0: redirection.ResponseStatus = System.Net.HttpStatusCode.Found; break;
				case 1: redirection.ResponseStatus = System.Net.HttpStatusCode.MovedPermanently; break;
				case 2: redirection.ResponseStatus = System.Net.HttpStatusCode.TemporaryRedirect; break;
			}

			redirection.Save();
			Alert("HTTP Redirect configuration changes saved", "Application Message");
		}, "");
	}
}
