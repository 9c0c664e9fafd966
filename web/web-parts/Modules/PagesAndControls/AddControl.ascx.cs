/*
 * Drives a dialog that adds or edits a registered control entry of custom or user type.
 * SetControlValues fills the text boxes, title and visible panel from two view-state flags and, in
 * edit mode, from the selected entry of the page's cached list. On OK the inputs are trimmed and
 * checked, the entry is added or edited by index, and the cached list and selection are cleared
 * before a full postback.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;


public partial class web_parts_Modules_PagesAndControls_AddControl : WebPartUserControl
{
	#region Properties
	/// <summary>
	/// Both flags are unboxed from view state, so reading one before it has been set throws;
	/// callers set them before calling SetControlValues.
	/// </summary>
	public bool CustomControl
	{ get { return (bool)ViewState["CustomControl"]; } set { ViewState["CustomControl"] = value; } }
	public bool ModeAdd
	{ get { return (bool)ViewState["ModeAdd"]; } set { ViewState["ModeAdd"] = value; } }
	#endregion

	#region Set Control Values
	public void SetControlValues()
	{
		string pattern = "{0} {1} Control";
		// Edit mode takes CustomControl from the stored entry, overwriting any value the caller
		// set, and Convert.ToInt32 turns a missing selection into index 0.
		if (ModeAdd != true)
		{
			List<PagesAndControls.RegisteredControl> registeredControls = (List<PagesAndControls.RegisteredControl>)CurrentPage.PageViewState["RegisteredControls"];
			int selected = Convert.ToInt32(CurrentPage.PageViewState["RegisteredControls.Selected"]);
			PagesAndControls.RegisteredControl registeredControl = registeredControls[selected];

			CustomControl = registeredControl.IsCustomControl;
			tbAssembly.Text = registeredControl.Assembly;
			tbNamespace.Text = registeredControl.Namespace;
			tbSrc.Text = registeredControl.Src;
			tbTagName.Text = registeredControl.TagName;
			tbTagPrefix.Text = registeredControl.TagPrefix; ;
		}
		else
		{
			tbAssembly.Text = "";
			tbNamespace.Text = "";
			tbSrc.Text = "";
			tbTagName.Text = "";
			tbTagPrefix.Text = "";
		}

		string mode = ModeAdd ? "Add" : "Edit";
		string type = CustomControl ? "Custom" : "User";
		// For example, ModeAdd false with a custom entry gives "Edit Custom Control".
		litTitle.Text = string.Format(pattern, mode, type);

		if (CustomControl)
		{
			phCustomControl.Visible = true;
			phUserControl.Visible = false;
		}
		else
		{
			phCustomControl.Visible = false;
			phUserControl.Visible = true;
		}
	}
	#endregion

	#region On Page Load
	protected void Page_Load(object sender, EventArgs e)
	{
		RegisterTooltipsScripts();
	}
	#endregion

	#region On OK Button Click
	protected void btnOK_Click(object sender, EventArgs e)
	{
		string tagPrefix = tbTagPrefix.Text.Trim();
		string tagName = tbTagName.Text.Trim();
		string src = tbSrc.Text.Trim();

		// If custom control, Namespace is required.
		string nmspc = tbNamespace.Text.Trim();
		string assembly = tbAssembly.Text.Trim();

		// Checks run in order and stop at the first empty field: the tag prefix always, then the
		// namespace for custom controls, or the tag name and path for user controls.
		if (tagPrefix.Length == 0)
		{
			Alert("Enter value for [Tag prefix]", "Application Message");
			return;
		}

		if (CustomControl)
		{
			if (nmspc.Length == 0)
			{
				Alert("Enter value for [Namespace]", "Application Message");
				return;
			}
		}
		else
		{
			if (tagName.Length == 0)
			{
				Alert("Enter value for [Tag name]", "Application Message");
				return;
			}
			if (src.Length == 0)
			{
				Alert("Enter value for [User Control Path]", "Application Message");
				return;
			}
		}


		ActionWithErrorHandling(() =>
		{
			if (ModeAdd)
			{
				new PagesAndControls().AddControl(CustomControl, tagPrefix, tagName, src, nmspc, assembly);
			}
			else
			{
				int selected = Convert.ToInt32(CurrentPage.PageViewState["RegisteredControls.Selected"]);
				new PagesAndControls().EditControl(selected, CustomControl, tagPrefix, tagName, src, nmspc, assembly);
			}

			// The cached list and selected index are cleared so no later step indexes into a list
			// that may no longer match the stored entries.
			CurrentPage.PageViewState["Rebuild"] = true;
			CurrentPage.PageViewState["RegisteredControls"] = null;
			CurrentPage.PageViewState["RegisteredControls.Selected"] = null;
			FullPostBack();
		},
		"");
	}
	#endregion
}
