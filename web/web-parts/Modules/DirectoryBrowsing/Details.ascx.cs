/*
 * Shows and saves the directory browsing settings through a set of checkboxes. On the first load,
 * Page_Load copies Enabled and each ShowFlags bit from a new DirectoryBrowsing instance into its
 * checkbox. On every request, Page_PreRender sets which boxes can be used from the current checked
 * states. btnOK_Click joins the checked options into a comma-separated list of flag names, parses
 * it back into the flags enum and saves it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_Modules_DirectoryBrowsing_Details : WebPartUserControl {
	protected new ASP.global_asax ApplicationInstance {
		get { return (ASP.global_asax)Context.ApplicationInstance; }
	}

	protected new System.Web.Profile.DefaultProfile Profile { 
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}

	protected void Page_Load(object sender, EventArgs e) {
		// Filling only on the first load keeps the user's posted checkbox choices from being
		// overwritten by the stored settings.
		if (!IsPostBack) {
			var dirBrowsing = new DirectoryBrowsing();
			cbEnabled.Checked = dirBrowsing.Enabled;
			cbTime.Checked = dirBrowsing.ShowFlags.HasFlag(DirectoryBrowsing.DirectoryBrowsingFlags.Time);
			cbSize.Checked = dirBrowsing.ShowFlags.HasFlag(DirectoryBrowsing.DirectoryBrowsingFlags.Size);
			cbExtension.Checked = dirBrowsing.ShowFlags.HasFlag(DirectoryBrowsing.DirectoryBrowsingFlags.Extension);
			cbDate.Checked = dirBrowsing.ShowFlags.HasFlag(DirectoryBrowsing.DirectoryBrowsingFlags.Date);
			cbLongDate.Checked = dirBrowsing.ShowFlags.HasFlag(DirectoryBrowsing.DirectoryBrowsingFlags.LongDate);
		}
	}

	protected void Page_PreRender(object sender, EventArgs e) {
		if (!cbEnabled.Checked) {
			cbTime.Enabled = false;
			cbTime.Enabled = false;
			cbSize.Enabled = false;
			cbExtension.Enabled = false;
			cbDate.Enabled = false;
			cbLongDate.Enabled = false;
		} else {
			cbTime.Enabled = true;
			cbTime.Enabled = true;
			cbSize.Enabled = true;
			cbExtension.Enabled = true;
			cbDate.Enabled = true;
			cbLongDate.Enabled = true;
		}

		// This runs after the Enabled block, so turning browsing off also disables cbDate and
		// clears LongDate. LongDate can only be saved together with Date.
		if (!cbDate.Checked || !cbDate.Enabled) {
			cbLongDate.Checked = false;
			cbLongDate.Enabled = false;
		} else {
			cbLongDate.Enabled = true;
		}
	}

	protected void btnOK_Click(object sender, EventArgs e) {
		ActionWithErrorHandling(() =>
		{
			var dirBrowsing = new DirectoryBrowsing();
			dirBrowsing.Enabled = cbEnabled.Checked;

			string showFlags = "";
			if (cbDate.Checked) {
				showFlags += "Date,";
			}
			if (cbTime.Checked) {
				showFlags += "Time,";
			}
			if (cbSize.Checked) {
				showFlags += "Size,";
			}
			if (cbExtension.Checked) {
				showFlags += "Extension,";
			}
			if (cbLongDate.Checked) {
				showFlags += "LongDate,";
			}
			// For example, with Date and Size checked the string becomes "Date,Size,", and
			// trimming gives "Date,Size". Enum.Parse reads that as Date | Size.
			showFlags = showFlags.Trim(" ,".ToCharArray());

			// When nothing is checked, the empty string is not passed to Enum.Parse, which rejects
			// an empty value. No flags means 0.
			dirBrowsing.ShowFlags = showFlags.Length == 0 ? 0 : (DirectoryBrowsing.DirectoryBrowsingFlags)Enum.Parse(typeof(DirectoryBrowsing.DirectoryBrowsingFlags), showFlags);

			dirBrowsing.Save();
			Alert("Directory Browsing configuration changes saved", "Application Message");
		});
	}
}
