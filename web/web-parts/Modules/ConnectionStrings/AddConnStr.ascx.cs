/*
 * Adds or edits one named connection string in a list that the page keeps in view state under
 * "ConnectionStrings", with the edited entry's index under "ConnectionStrings.Selected". Setting
 * ModeAdd stores the mode and refills the form. In edit mode a SQL Server value is split into
 * server, database and credentials, and any other value is shown as raw text. On OK the inputs are
 * validated, a SQL Server string is rebuilt from its parts and names are checked for
 * case-insensitive duplicates. The change then goes to ConnectionStringsModule, after which the
 * cached list is cleared and a full postback is forced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Common;
using System.Data.SqlClient;

public class web_parts_Modules_ConnectionStrings_AddConnStr : WebPartUserControl
{
	/// <summary>
	/// Sentinel shown in the password box in edit mode so the stored password is never rendered; if
	/// it comes back unchanged, btnOK_Click restores the real password from hfPass.
	/// </summary>
	private const string emptyPassword = "%PwD_UnChAnGED_SampleU%";

	protected HiddenField hfPass;
	protected Literal litTitle;
	protected TextBox tbName;
	protected RadioButton rbSqlServer;
	protected TextBox tbServer;
	protected TextBox tbDatabase;
	protected DropDownList ddlCredentials;
	protected TextBox tbUsername;
	protected TextBox tbPassword;
	protected PlaceHolder phCredentials;
	protected RadioButton rbCustom;
	protected TextBox tbConnStr;
	protected Button btnOK;
	protected UpdatePanel updPnl;

	/// <summary>
	/// Reading before any assignment throws, because unboxing a missing view-state entry fails, so
	/// callers must set ModeAdd first.
	/// </summary>
	public bool ModeAdd	{
		get {
			return (bool)ViewState["ModeAdd"];
		}
		set {
			ViewState["ModeAdd"] = value;
			SetControlValues();
		}
	}

	private void SetControlValues()
	{
		litTitle.Text = string.Format("{0} Connection String", ModeAdd ? "Add" : "Edit");

		// Every field is cleared first so values from a previous add or edit never carry over into
		// the next one.
		tbUsername.Text = "";
		tbPassword.Text = "";
		// A password box does not render its Text, so the value attribute is what the browser
		// actually displays.
		tbPassword.Attributes.Add("value", "");
		tbServer.Text = "";
		tbDatabase.Text = "";
		tbConnStr.Text = "";
		hfPass.Value = "";
		ddlCredentials.SelectedIndex = 0;

		if (ModeAdd) {
			rbSqlServer.Checked = true;
			rbCustom.Checked = false;
			tbName.Text = "";
		} else {
			var settings = (List<IISModule.KeyValue>)CurrentPage.PageViewState["ConnectionStrings"];
			var index = Convert.ToInt32(CurrentPage.PageViewState["ConnectionStrings.Selected"]);
			var setting = settings[index];

			tbName.Text = setting.Key;

			var isSqlServer = ConnectionStringsModule.StaticIsSqlServer(setting.Value);
			if (isSqlServer) {
				rbSqlServer.Checked = true;
				rbCustom.Checked = false;

				var builder = new SqlConnectionStringBuilder(setting.Value);

				tbServer.Text = builder.DataSource;
				tbDatabase.Text = builder.InitialCatalog;

				var isWindows = builder.IntegratedSecurity;
				if (isWindows) {
					// nothing to do
				} else {
					// Index 1 selects SQL credentials, whose value "S" makes Page_PreRender show
					// the credential fields.
					ddlCredentials.SelectedIndex = 1;
					tbUsername.Text = builder.UserID;

					var aes = new SimpleAES();
					// The real password travels in hfPass in encrypted form and is decrypted on OK
					// only when the sentinel was left untouched.
					hfPass.Value = aes.Encrypt(builder.Password);

					tbPassword.Attributes.Add("value", emptyPassword);
				}
			} else {
				rbCustom.Checked = true;
				rbSqlServer.Checked = false;

				tbConnStr.Text = setting.Value;
			}
		}
	}

	protected void Page_Load(object sender, EventArgs e)
	{
	}

	protected void Page_PreRender(object sender, EventArgs e)
	{
		// Runs on every render so the editable fields always match the chosen radio button;
		// switching to custom also resets credentials to the first entry.
		if (rbSqlServer.Checked) {
			tbServer.ReadOnly = tbDatabase.ReadOnly = false;
			ddlCredentials.Enabled = true;
			tbConnStr.ReadOnly = true;
		} else {
			tbServer.ReadOnly = tbDatabase.ReadOnly = true;
			ddlCredentials.Enabled = false;
			ddlCredentials.SelectedIndex = 0;
			tbConnStr.ReadOnly = false;
		}

		phCredentials.Visible = ddlCredentials.SelectedValue == "S";
	}

	protected void btnOK_Click(object sender, System.EventArgs e)
	{
		var name = tbName.Text.Trim();
		var server = tbServer.Text.Trim();
		var database = tbDatabase.Text.Trim();
		var integratedSecurity = ddlCredentials.SelectedValue == "W";
		var username = tbUsername.Text.Trim();
		var password = tbPassword.Text.Trim();
		// Removing the attribute keeps the typed or sentinel value from being rendered again after
		// this postback.
		tbPassword.Attributes.Remove("value");
		var connStr = tbConnStr.Text.Trim();
		var isSqlServer = rbSqlServer.Checked;

		// Example: an edit that changes only the database leaves the sentinel in the box, so the
		// decrypted original password is used.
		if (!ModeAdd && password == emptyPassword) {
			// decrypt
			password = new SimpleAES().Decrypt(hfPass.Value);
		}

		if (name.Length == 0) {
			Alert("Enter connection string name", "Application Message");
			return;
		}

		if (isSqlServer) {
			if (server.Length == 0) {
				Alert("Enter server name", "Application Message");
				return;
			}
			if (database.Length == 0) {
				Alert("Enter database name", "Application Message");
				return;
			}
			if (!integratedSecurity && username.Length == 0) {
				Alert("Enter username", "Application Message");
				return;
			}

			try	{
				var gcs = GetConnStr(server, database, integratedSecurity, username, password);
				// Parsing the built string throws on keywords or values that
				// SqlConnectionStringBuilder rejects, and the catch turns that into a single
				// alert.
				new SqlConnectionStringBuilder(gcs);
				connStr = gcs;
			} catch	{
				Alert("Error in one or more specified parameters. Please check entered values", "Application Message");
				return;
			}
		} else {
			if (connStr.Length == 0) {
				Alert("Enter connection string", "Application Message");
				return;
			}
		}

		// check for duplicate key
		var connectionStrings = (List<IISModule.KeyValue>)CurrentPage.PageViewState["ConnectionStrings"];
		if (ModeAdd) {
			// The comparison ignores case, so "Main" and "main" count as the same name.
			if (connectionStrings.Where(k => k.Key.ToLower() == name.ToLower()).Count() > 0)
			{
				Alert("A connection string with this name already exists.", "Application Message");
				return;
			}
		} else {
			var selIndex = Convert.ToInt32(CurrentPage.PageViewState["ConnectionStrings.Selected"]);

			// The entry being edited is skipped, so saving it without renaming does not count as a
			// duplicate.
			for (var i = 0; i < connectionStrings.Count; i++) {
				if (i != selIndex && connectionStrings[i].Key.ToLower() == name.ToLower()) {
					Alert("A connection string with this name already exists.", "Application Message");
					return;
				}
			}
		}

		ActionWithErrorHandling(delegate() {
			if (ModeAdd) {
				new ConnectionStringsModule().Add(name, connStr);
			} else {
				var index = Convert.ToInt32(CurrentPage.PageViewState["ConnectionStrings.Selected"]);
				new ConnectionStringsModule().Edit(index, name, connStr);
			}

			// Setting Rebuild and clearing the cached list and selection let the page reload the
			// list after the full postback.
			CurrentPage.PageViewState["Rebuild"] = true;
			CurrentPage.PageViewState["ConnectionStrings"] = null;
			CurrentPage.PageViewState["ConnectionStrings.Selected"] = null;
			FullPostBack();
		}, "");
	}

	private string GetConnStr(string server, string database, bool integratedSecurity, string username, string password)
	{
		// DbConnectionStringBuilder quotes values containing separators, so a password such as
		// "a;b" stays one value.
		var builder = new DbConnectionStringBuilder();
		builder.Add("Server", server);
		builder.Add("Database", database);
		if (integratedSecurity)	{
			builder.Add("Integrated Security", "true");
		} else {
			builder.Add("User ID", username);
			builder.Add("Password", password);
		}
		return builder.ConnectionString;
	}
}
