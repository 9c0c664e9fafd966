/*
 * Collects a default-document name in a modal, adds it and marks the shared list for rebuilding.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.Security;


public partial class web_parts_Modules_DefaultDocument_Add : WebPartUserControl
{
	protected void Page_Load(object sender, EventArgs e)
	{

	}

	public void SetControlValues(string name)
	{
		tbName.Text = name;
	}


	protected void btnOK_Click(object sender, EventArgs e)
	{
		var name = tbName.Text.Trim();

		// Whitespace-only input trims to empty, so an alert is raised and nothing is added.
		if (name.Length == 0)
		{
			this.Alert("Enter Document Name", "Application Message");
			return;
		}

		ActionWithErrorHandling(() =>
		{
			var mod = new DefaultDocument();
			mod.AddDocument(name);

			CurrentPage.PageViewState["Rebuild"] = true;
			CurrentPage.PageViewState["DefaultDocument"] = null;
			CurrentPage.PageViewState["DefaultDocument.Selected"] = null;

			this.FullPostBack();
		});

	}

}
