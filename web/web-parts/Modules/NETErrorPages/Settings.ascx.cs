/*
 * Code-behind of the error-pages settings dialog. SetControlValues copies a NETErrorPages
 * instance's mode, redirect mode, default URL and nested-errors flag into the controls.
 * btnOK_Click reads those controls back, rejects URLs that contain disallowed characters, and
 * saves the result.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;


public class web_parts_Modules_NETErrorPages_Settings : WebPartUserControl
{
	protected RadioButton rbModeOn;
	protected RadioButton rbModeOff;
	protected RadioButton rbModeRemoteOnly;
	protected DropDownList ddlRedirectMode;
	protected TextBox tbUrl;
	protected CheckBox cbAllowNested;
	protected Button btnOK;
	protected UpdatePanel updPnl;

	public void SetControlValues()
	{
		NETErrorPages errorPagesSettings = new NETErrorPages();

		// Clears any earlier selection first, because a drop-down may hold only one selected item.
		// The item whose Value equals the enum name, for example "ResponseRewrite", is then
		// selected.
		ddlRedirectMode.SelectedIndex = -1;
		ddlRedirectMode.Items.FindByValue(errorPagesSettings.RedirectMode.ToString()).Selected = true;
		tbUrl.Text = errorPagesSettings.DefaultPageUrl;
		cbAllowNested.Checked = errorPagesSettings.AllowNestedErrors;

		// All three buttons are cleared so that only the stored mode stays checked; a mode outside
		// the three cases leaves none of them checked.
		rbModeOn.Checked = false;
		rbModeOff.Checked = false;
		rbModeRemoteOnly.Checked = false;

		switch (errorPagesSettings.Mode)
		{
			case NETErrorPages.ErrorPageMode.On:
				rbModeOn.Checked = true;
				break;
			case NETErrorPages.ErrorPageMode.Off:
				rbModeOff.Checked = true;
				break;
			case NETErrorPages.ErrorPageMode.RemoteOnly:
				rbModeRemoteOnly.Checked = true;
				break;
		}
	}

	protected void Page_Load(object sender, EventArgs e)
	{
	}

	
	protected void btnOK_Click(object sender, EventArgs e)
	{
		string url = tbUrl.Text.Trim();

		// Check that the URL doesn't contain characters that aren't allowed
		string invalidChars = @"@&=<>""";
		var urlChars = url.ToCharArray();

		foreach (var urlChar in urlChars)
		{
			if (invalidChars.Contains(urlChar.ToString()))
			{
				string msg = "The specified URL cannot contain the following characters:" + string.Join(", ", invalidChars.ToCharArray()) + ".";
				// Backslashes are doubled before quotes are escaped, so the backslashes added in
				// front of quotes are not doubled a second time.
				msg = msg.Replace(@"\", @"\\").Replace(@"""", @"\""");

				Alert(msg, "Application Message");

				return;
			}
		}


        NETErrorPages errorPagesSetting = new NETErrorPages();
		errorPagesSetting.AllowNestedErrors = cbAllowNested.Checked;
        errorPagesSetting.DefaultPageUrl = url;
		errorPagesSetting.RedirectMode = (NETErrorPages.ErrorPageRedirectMode)Enum.Parse(typeof(NETErrorPages.ErrorPageRedirectMode), ddlRedirectMode.SelectedItem.Value);

		// If neither On nor Off is checked, including when no button is checked at all, RemoteOnly
		// is saved.
		if (rbModeOn.Checked)
		{
			errorPagesSetting.Mode = NETErrorPages.ErrorPageMode.On;
		}
		else if (rbModeOff.Checked)
		{
			errorPagesSetting.Mode = NETErrorPages.ErrorPageMode.Off;
		}
		else
		{
			errorPagesSetting.Mode = NETErrorPages.ErrorPageMode.RemoteOnly;
		}


		ActionWithErrorHandling(() =>	
		{
			errorPagesSetting.Save();

			// These steps run only after Save succeeds: the page view state requests a rebuild and
			// drops the selection and CustomErrors entries before the full postback.
			CurrentPage.PageViewState["Rebuild"] = true;
			CurrentPage.PageViewState["NETCustomErrors.Selected"] = null;
			CurrentPage.PageViewState["CustomErrors"] = null;

			FullPostBack();
		});
	}
}
