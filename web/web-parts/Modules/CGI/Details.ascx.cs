/*
 * Edits the CGI settings. On first load it shows the timeout as hh:mm:ss and selects the dropdown
 * items matching the two boolean settings. On OK it validates the timeout, then writes all three
 * values to a new CGI object and saves it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using Microsoft.Web.Administration;

public partial class web_parts_Modules_CGI_Details : WebPartUserControl
{

	/// <summary>
	/// Pads each part to two digits, so 1 h 5 m 9 s gives "01:05:09", and days are not included, so
	/// 1 day 2 h shows "02:00:00".
	/// </summary>
	string getTimespan(TimeSpan t)
	{
		string hours = t.Hours.ToString();
		string minutes = t.Minutes.ToString();
		string seconds = t.Seconds.ToString();

		if (hours.Length < 2)
		{
			hours = "0" + hours;
		}

		if (minutes.Length < 2)
		{
			minutes = "0" + minutes;
		}

		if (seconds.Length < 2)
		{
			seconds = "0" + seconds;
		}

		return string.Format("{0}:{1}:{2}", hours, minutes, seconds);
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			// CGI Settings
			CGI cgi = new CGI();

			// get CGI settings
			this.tbTimeout.Text = this.getTimespan(cgi.Timeout);

			// Clearing first leaves only the matching item selected, since a DropDownList cannot
			// render two selected items.
			this.ddlUseNewConsole.SelectedIndex = -1;
			// Item values must read "True" or "False", as bool.ToString() produces.
			this.ddlUseNewConsole.Items.FindByValue(cgi.UseNewConsoleForEachInvocation.ToString()).Selected = true;

			this.ddlImpersonateUser.SelectedIndex = -1;
			this.ddlImpersonateUser.Items.FindByValue(cgi.ImpersonateUser.ToString()).Selected = true;
		}
	}

	protected void btnOK_Click(object sender, EventArgs e)
	{
		// vars
		TimeSpan timeout;
		// Parses the same "True"/"False" item values back.
		bool useNewConsole = Convert.ToBoolean(this.ddlUseNewConsole.SelectedValue);
		bool impersonate = Convert.ToBoolean(this.ddlImpersonateUser.SelectedValue);
		// Accepts forms such as "00:05:00", while a bare "5" parses as five days.
		bool isTimespan = TimeSpan.TryParse(this.tbTimeout.Text.Trim(), out timeout);

		// validate
		if (!isTimespan)
		{
			this.Alert("Enter valid TimeSpan value for [Timeout]", "Application Message");
			return;
		}

		// save
		this.ActionWithErrorHandling(() =>
		{
			CGI cgi = new CGI();
			cgi.Timeout = timeout;
			cgi.UseNewConsoleForEachInvocation = useNewConsole;
			cgi.ImpersonateUser = impersonate;
			cgi.Save();
			this.Alert("CGI configuration changes saved", "Application Message");
		});

	}
}
