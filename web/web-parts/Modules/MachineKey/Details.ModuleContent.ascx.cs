/*
 * Edits the machineKey section of the web configuration through Microsoft.Web.Administration.
 * LoadModuleContent reads validation, decryption, compatibility mode and both keys into
 * drop-downs, check boxes and text boxes. btnOK_Click maps those controls back onto the section
 * and commits. btnGenerate_Click fills the key text boxes with fresh keys and also keeps them in
 * session.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI.HtmlControls;
using Microsoft.Web.Administration;

using OBROVIK.WebAdmin;
using OBROVIK.WebAdmin.Options;
using OBROVIK.WebAdmin.Options.Models;

public partial class web_parts_Modules_MachineKey_Details : ModuleContent
{

	#region "Event Handlers"

	/// <summary>
	/// For each key, the AutoGenerate box wins over the isolate box, and an empty text box falls
	/// back to AutoGenerate; for example, AutoGenerate unchecked with the unique-app box checked
	/// stores "AutoGenerate,IsolateApps".
	/// </summary>
	protected void btnOK_Click(object sender, EventArgs e)
	{
		try
		{
			Configuration cfg = GetWebConfiguration();

			MachineKeySection clsSektion = (MachineKeySection)cfg.GetSection("system.web/machineKey");

			if (cbValidationAutoGenerate.Checked == true)
			{
				clsSektion["validationKey"] = "AutoGenerate";
			}
			else
			{
				if (cbValidationUniqueApp.Checked == true)
				{
					clsSektion["validationKey"] = "AutoGenerate,IsolateApps";
				}
				else
				{
					clsSektion["validationKey"] = (tbValidationKey.Text == "" ? "AutoGenerate" : tbValidationKey.Text);
				}
			}


			if (cbDecryptionAutoGenerate.Checked == true)
			{
				clsSektion["decryptionKey"] = "AutoGenerate";
			}
			else
			{
				if (cbDecryptionUniqueApp.Checked == true)
				{
					clsSektion["decryptionKey"] = "AutoGenerate,IsolateApps";
				}
				else
				{
					clsSektion["decryptionKey"] = (tbDecryptionKey.Text == "" ? "AutoGenerate" : tbDecryptionKey.Text);
				}
			}

			// Selected item values are written unchanged, so list values must be names the section
			// accepts.
			clsSektion["validation"] = ddlValidation.SelectedValue;
			clsSektion["decryption"] = ddlEncryption.SelectedValue;
			clsSektion["compatibilityMode"] = ddlCompatibilityMode.SelectedValue;

			// Nothing is saved before this commit; an exception above skips it and only the
			// message is shown.
			cfg.CommitChanges();


			ShowInformation("Changes sucessfully applied");
		}
		catch (Exception ex)
		{
			ShowError(ex.Message);
		}
	}


	/// <summary>
	/// Key length follows the chosen algorithm: validation "0" gives GenerateKey(16), "2" gives 64,
	/// anything else 128; DES gives 8, 3DES 24, anything else 32. Any exception is swallowed
	/// without a message.
	/// </summary>
	protected void btnGenerate_Click(object sender, EventArgs e)
	{
		try
		{
			string strKey = "";
			if (cbValidationAutoGenerate.Checked == false)
			{
				if (ddlValidation.SelectedValue == "0") strKey = GenerateKey(16);
				else if (ddlValidation.SelectedValue == "2") strKey = GenerateKey(64);
				else strKey = GenerateKey(128);

				tbValidationKey.Text = strKey;
				Session["GenValKey"] = strKey;
			}

			if (cbDecryptionAutoGenerate.Checked == false)
			{
				strKey = "";
				if (ddlEncryption.SelectedValue == "DES") strKey = GenerateKey(8);
				else if (ddlEncryption.SelectedValue == "3DES") strKey = GenerateKey(24);
				else strKey = GenerateKey(32);

				tbDecryptionKey.Text = strKey;
				Session["GenDecKey"] = strKey;
			}

		}
		catch { }
	}


	#endregion

	#region "General functions"

	/// <summary>
	/// Reverses the mapping in btnOK_Click: the two AutoGenerate strings tick a check box, any
	/// other key text goes into the text box. Returns false after showing the error.
	/// </summary>
	protected override bool LoadModuleContent()
	{
		try
		{
			BuildJSGroupSelection(true, false, false, false, false, false);

			Configuration cfg = GetWebConfiguration();

			MachineKeySection clsSektion = (MachineKeySection)cfg.GetSection("system.web/machineKey");
			// If a stored value matches no list item, setting SelectedValue throws and the catch
			// reports it.
			ddlValidation.SelectedValue = clsSektion["validation"].ToString();
			ddlEncryption.SelectedValue = clsSektion["decryption"].ToString();

			ddlCompatibilityMode.SelectedValue = clsSektion["compatibilityMode"].ToString();

			string strTmpKey = clsSektion["validationKey"].ToString();
			if (strTmpKey == "AutoGenerate")
			{
				cbValidationAutoGenerate.Checked = true;
			}
			else if (strTmpKey == "AutoGenerate,IsolateApps")
			{
				cbValidationUniqueApp.Checked = true;
			}
			else
			{
				tbValidationKey.Text = strTmpKey;
			}



			strTmpKey = clsSektion["decryptionKey"].ToString();
			if (strTmpKey == "AutoGenerate")
			{
				cbDecryptionAutoGenerate.Checked = true;
			}
			else if (strTmpKey == "AutoGenerate,IsolateApps")
			{
				cbDecryptionUniqueApp.Checked = true;
			}
			else
			{
				tbDecryptionKey.Text = strTmpKey;
			}

			return true;
		}
		catch (Exception ex)
		{
			ShowError(ex.Message);
			return false;
		}
	}

	#endregion		
}
