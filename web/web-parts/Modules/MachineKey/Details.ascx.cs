/*
 * A user control that shows the properties of a MachineKey object in drop-downs, checkboxes and
 * key text boxes, can fill the key boxes with random hex keys, and on OK builds a new MachineKey
 * from the controls and calls Save. Page_Load fills the controls only on the first request. On
 * every render, Page_PreRender writes the AutoGenerate and IsolateApps checkbox states into the
 * key text as tokens. btnOK_Click then reads those flags back from the text, so the key text boxes
 * carry the flag state between postbacks.
 */
using System;
using System.Security.Cryptography;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class web_parts_Modules_MachineKey_Details : WebPartUserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // load config to drop down lists
            MachineKey machineKey = new MachineKey();

            // Clearing the selection first keeps a single item selected once Selected is set on
            // the match.
            ddlValidation.SelectedIndex = -1;
            ddlValidation.Items.FindByValue(machineKey.ValidationMethod.ToString()).Selected = true;
            ddlEncryption.SelectedIndex = -1;
            ddlEncryption.Items.FindByValue(machineKey.EncryptionMethod).Selected = true;
            cbValidationAutoGenerate.Checked = machineKey.ValidationKeyAutoGenerate;
            cbValidationUniqueApp.Checked = machineKey.ValidationKeyGenerateUniqueForEachApp;
            tbValidationKey.Text = machineKey.ValidationKey;
            cbDecryptionAutoGenerate.Checked = machineKey.DecryptionKeyAutoGenerate;
            cbDecryptionUniqueApp.Checked = machineKey.DecryptionKeyGenerateUniqueForEachApp;
            tbDecryptionKey.Text = machineKey.DecryptionKey;
            // Index 2 is the fallback. It is replaced only when the drop-down has an item whose
            // value matches the object's mode.
            ddlCompatibilityMode.SelectedIndex = 2;
            if (ddlCompatibilityMode.Items.FindByValue(machineKey.CompatibilityMode.ToString()) != null)
            {
                ddlCompatibilityMode.SelectedIndex = -1;
                ddlCompatibilityMode.Items.FindByValue(machineKey.CompatibilityMode.ToString()).Selected = true;
            }
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // A key box is read-only while its auto-generate checkbox is checked.
        tbValidationKey.ReadOnly = cbValidationAutoGenerate.Checked;
        tbDecryptionKey.ReadOnly = cbDecryptionAutoGenerate.Checked;

        bool validationAutoGenerate = cbValidationAutoGenerate.Checked;
        bool validationUniqueApp = cbValidationUniqueApp.Checked;
        bool decryptionAutoGenerate = cbDecryptionAutoGenerate.Checked;
        bool decryptionUniqueApp = cbDecryptionUniqueApp.Checked;
        string tbValidationKeyText = tbValidationKey.Text.Trim().Replace("AutoGenerate", "").Replace("IsolateApps", "").Replace(",", "").Trim();
        string tbDecryptionKeyText = tbDecryptionKey.Text.Trim().Replace("AutoGenerate", "").Replace("IsolateApps", "").Replace(",", "").Trim();

        string autoGenerateMethodValidation = tbValidationKeyText;
        string autoGenerateMethodDecryption = tbDecryptionKeyText;

        // AutoGenerate replaces any typed key rather than joining it.
        if (validationAutoGenerate)
            autoGenerateMethodValidation = "AutoGenerate";
        if (validationUniqueApp)
        {
            // With a typed key "ABC" and IsolateApps checked, the result is "ABC,IsolateApps".
            // With an empty key it is just "IsolateApps", with no leading comma.
            if (autoGenerateMethodValidation.Length == 0)
                autoGenerateMethodValidation = "IsolateApps";
            else
                autoGenerateMethodValidation += ",IsolateApps";
        }

        if (decryptionAutoGenerate)
            autoGenerateMethodDecryption = "AutoGenerate";
        if (decryptionUniqueApp)
        {
            if (autoGenerateMethodDecryption.Length == 0)
                autoGenerateMethodDecryption = "IsolateApps";
            else
                autoGenerateMethodDecryption += ",IsolateApps";
        }

        tbValidationKey.Text = autoGenerateMethodValidation;
        tbDecryptionKey.Text = autoGenerateMethodDecryption;
    }

    /// <summary>
    /// The result is two hex characters per byte, so 24 bytes gives 48 characters and 64 bytes
    /// gives 128.
    /// </summary>
    private string CreateKey(int numBytes)
    {
        RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
        var buff = new byte[numBytes];

        rng.GetBytes(buff);

        return (BytesToHexString(buff));
    }

    private string BytesToHexString(byte[] bytes)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(64);

        for (int i = 0; i < bytes.Length; i++)
        {
            // X2 gives two uppercase, zero-padded digits per byte, for example 10 becomes "0A".
            sb.Append(string.Format("{0:X2}", bytes[i]));
        }
        return sb.ToString();
    }

    protected void btnGenerate_Click(object sender, EventArgs e)
    {
        // The checkboxes are cleared so that the next PreRender keeps the generated keys instead
        // of overwriting them with "AutoGenerate". A checked IsolateApps box still appends
        // ",IsolateApps".
        cbDecryptionAutoGenerate.Checked = false;
        cbValidationAutoGenerate.Checked = false;

        tbDecryptionKey.Text = CreateKey(24);
        tbValidationKey.Text = CreateKey(64);
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        string validationKey = tbValidationKey.Text.Trim();
        string decryptionKey = tbDecryptionKey.Text.Trim();

        // After PreRender, a key box is empty only when no key is typed and neither of its
        // checkboxes is checked.
        if (validationKey.Length == 0)
        {
            Alert("Enter validation key", "Application Message");
            return;
        }
        if (decryptionKey.Length == 0)
        {
            Alert("Enter decryption key", "Application Message");
            return;
        }

        // get values
        string encryptionMethod = ddlEncryption.SelectedValue.Trim();
        int validationMethod = Convert.ToInt32(ddlValidation.SelectedValue.Trim());
        // The flags come from the tokens that PreRender wrote into the text, not from the
        // checkboxes. The key strings are passed on with those tokens still in them.
        bool ValidationKeyAutoGenerate = validationKey.Contains("AutoGenerate");
        bool ValidationKeyGenerateUniqueForEachApp = validationKey.Contains("IsolateApps");
        bool DecryptionKeyAutoGenerate = decryptionKey.Contains("AutoGenerate");
        bool DecryptionKeyGenerateUniqueForEachApp = decryptionKey.Contains("IsolateApps");
        MachineKeyCompatibilityMode cmode = (MachineKeyCompatibilityMode)Enum.Parse(typeof(MachineKeyCompatibilityMode), ddlCompatibilityMode.SelectedValue.Trim());

        ActionWithErrorHandling(delegate
        {
            MachineKey machineKey = new MachineKey { CompatibilityMode = cmode, DecryptionKey = decryptionKey, DecryptionKeyAutoGenerate = DecryptionKeyAutoGenerate, DecryptionKeyGenerateUniqueForEachApp = DecryptionKeyGenerateUniqueForEachApp, EncryptionMethod = encryptionMethod, ValidationKey = validationKey, ValidationKeyAutoGenerate = ValidationKeyAutoGenerate, ValidationKeyGenerateUniqueForEachApp = ValidationKeyGenerateUniqueForEachApp, ValidationMethod = validationMethod };

            machineKey.Save();
            Alert("Machine Key configuration changes saved", "Application Message");
            return;
        }, "");
    }
}
