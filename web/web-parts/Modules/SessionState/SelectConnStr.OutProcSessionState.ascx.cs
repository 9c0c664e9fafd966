/*
 * Fills a connection-string dropdown for a modal and, on OK, stores the choice in page view state
 * for the caller named when the modal opened.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class web_parts_Modules_SessionState_SelectConnStr : WebPartUserControl
{
	public void SetControlValues(string callerType)
	{
		// The hidden field carries the caller type across the postback to btnOK_Click.
		hfModalConnStrCallerType.Value = callerType;

		// Clearing first keeps repeated openings from duplicating entries.
		ddlConnStr.Items.Clear();

		var values = ConnectionStrings.GetConnectionString().ConnectionStrings;
		foreach (ConnectionStrings.ConnectionString value in values)
		{
			// skip the built-in ASP.NET default connection string
			if (value.ConnectionStringName.Equals("LocalSqlServer", StringComparison.OrdinalIgnoreCase))
			{
				continue;
			}

			var li = new ListItem(value.ConnectionStringName, value.ConnectionStringName);
			ddlConnStr.Items.Add(li);
		}
	}

	protected void btnOK_Click(object sender, EventArgs e)
	{
		var callerType = hfModalConnStrCallerType.Value;
		var value = ddlConnStr.SelectedValue;

		// Only the oss caller stores a value; other types just close the modal.
		switch (callerType)
		{
			case "oss":
				CurrentPage.PageViewState["OutProcSessionState.ConnStr"] = value;
				break;
			default:
				break;
		}

		this.CloseModal();
	}
}
