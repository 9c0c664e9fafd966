/*
 * Adds or edits one application setting in a modal form. Assigning ModeAdd stores the mode in
 * ViewState and fills the title and text boxes, either clearing them or copying the entry picked
 * by the index in PageViewState["AppSettings.Selected"]. On OK, the trimmed name must be non-empty
 * and must not match another entry's key, ignoring case. The setting is then added, or edited by
 * index, and the cached list and selection are reset with a Rebuild flag before a full postback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;

public partial class web_parts_Modules_ApplicationSettings_AddSettings : WebPartUserControl
{

	// properties

	public bool ModeAdd
	{
		get
		{
			// Requires the setter to have run earlier, since unboxing a missing view state entry
			// to bool fails.
			return (bool)ViewState["ModeAdd"];
		}
		set
		{
			ViewState["ModeAdd"] = value;
			// Assigning the mode is what loads the form fields, so callers set it before showing
			// the form.
			SetControlValues();
		}
	}

	void SetControlValues()
	{
		litTitle.Text = string.Format("{0} Application Setting", ((this.ModeAdd) ? "Add" : "Edit"));
		if (this.ModeAdd)
		{
			tbKey.Text = "";
			tbValue.Text = "";
		}
		else
		{
			List<IISModule.KeyValue> appSettings = (List<IISModule.KeyValue>)CurrentPage.PageViewState["AppSettings"];
			// The selection is stored as a string row index, so "2" picks the third entry.
			int selIndex = Convert.ToInt32(CurrentPage.PageViewState["AppSettings.Selected"]);
			IISModule.KeyValue selSetting = appSettings[selIndex];
			tbKey.Text = selSetting.Key;
			tbValue.Text = selSetting.Value;
		}
	}

	protected void Page_Load(object sender, EventArgs e)
	{
	}

	protected void btnOK_Click(object sender, EventArgs e)
	{
		// pre checks
		var appSettings = (List<IISModule.KeyValue>)CurrentPage.PageViewState["AppSettings"];
		string keyName = tbKey.Text.Trim();
		string keyValue = tbValue.Text.Trim();

		if (keyName.Length == 0)
		{
			Alert("Enter Setting Name", "Application Message");
			return;
		}

		bool keyExists = false;
		int selIndex = -1;
		if (this.ModeAdd)
		{
			// Matching ignores case, so "Key1" collides with an existing "key1".
			keyExists = (from s in appSettings where s.Key.ToLower() == keyName.ToLower() select s).Count() > 0;
		}
		else
		{
			selIndex = Convert.ToInt32(CurrentPage.PageViewState["AppSettings.Selected"]);
			for (int c = 0; c < appSettings.Count; c++)
			{
				// Skipping the edited entry lets it keep its own name, for example when renaming
				// "Foo" to "foo".
				if (c != selIndex)
				{
					if (appSettings[c].Key.ToLower() == keyName.ToLower())
					{
						keyExists = true;
						break;
					}
				}
			}
		}

		if (keyExists)
		{
			Alert("An application setting with this name already exists", "Application Message");
			return;
		}

		// do it

		this.ActionWithErrorHandling(() =>
		{
			ApplicationSettings svc = new ApplicationSettings();
			if (this.ModeAdd)
			{
				svc.AddSetting(keyName, keyValue);
			}
			else
			{
				svc.EditSetting(selIndex, keyName, keyValue);
			}

			// Rebuild makes the next read of the Details list reload from ApplicationSettings, and
			// clearing the cached list and selection drops an index that may no longer match the
			// same row.
			CurrentPage.PageViewState["Rebuild"] = true;
			CurrentPage.PageViewState["AppSettings"] = null;
			CurrentPage.PageViewState["AppSettings.Selected"] = null;

			this.FullPostBack();
		});
	}
}
