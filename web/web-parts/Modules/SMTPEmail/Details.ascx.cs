/*
 * Shows the mail delivery settings read from SmtpModule, and saves edits back through it. On the
 * first request the fields are filled from a new SmtpModule. On each render the dropdown choices
 * decide which panels are visible. OK checks the input, then saves. A stored password is never
 * written into the page: a fixed marker goes in the password box and the real value travels in
 * hfPass, encrypted with SimpleAES. The localhost checkbox keeps the previous host in ViewState so
 * unticking restores it.
 */
using System;

using System.Net.Mail;

using System.IO;



public partial class web_parts_Modules_SMTPEmail_Details : WebPartUserControl
{
    /// <summary>
    /// Marker written into the password box when a password already exists; if it comes back
    /// unchanged, btnOK_Click decrypts hfPass instead of using the box text.
    /// </summary>
    const string emptyPassword = "%PwD_UnChAnGED_SampleU%";

    /// <summary>
    /// Runs after the postback event handlers, so visibility reflects the latest choices.
    /// Authentication index 2 shows the credentials panel; delivery index 0 shows SMTP, index 1 the
    /// pickup directory.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        phCredentials.Visible = (ddlAuthentication.SelectedIndex == 2);
        phSmtp.Visible = false;
        phPickupDirectory.Visible = false;

        switch (ddlDeliveryType.SelectedIndex)
        {
            case 0:
                phSmtp.Visible = true;
                break;
            case 1:
                phPickupDirectory.Visible = true;
                break;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        tbSmtpPickupDirectory.Attributes.Add("readonly", "readonly");

        if (!IsPostBack)
        {
            SmtpModule smtp = new SmtpModule();

            //
            // Load Data
            //
            tbEmail.Text = smtp.From;
            tbSmtp.Text = smtp.Host;
            cbUseLocalhost.Checked = (smtp.Host.ToLower() == "localhost");
            tbPort.Text = smtp.Port.ToString();

            if (smtp.Method == SmtpDeliveryMethod.Network)
            {
                ddlDeliveryType.SelectedIndex = 0;
            }
            else
            {
                ddlDeliveryType.SelectedIndex = 1;
            }

            tbUsername.Text = smtp.UserName;

            // The marker is set through the value attribute, and the real password goes only into
            // hfPass in encrypted form.
            if (smtp.Password.Length > 0)
            {
                hfPass.Value = new SimpleAES().Encrypt(smtp.Password);
                tbPassword.Attributes.Add("value", emptyPassword);
            }

            // Order matters: default credentials win even when a username is stored, and only an
            // empty username without default credentials maps to no authentication.
            if (smtp.DefaultCredentials)
            {
                ddlAuthentication.SelectedIndex = 1;
            }
            else if (smtp.UserName.Length == 0)
            {
                ddlAuthentication.SelectedIndex = 0;
            }
            else
            {
                ddlAuthentication.SelectedIndex = 2;
            }

            tbSmtpPickupDirectory.Text = smtp.PickupDirectoryLocation;
        }
    }

    /// <summary>
    /// Host typed before localhost was ticked, kept in ViewState across postbacks; null if never
    /// set, which restores an empty host.
    /// </summary>
    public string SmtpPastValue
    {
        get
        {
            return ViewState["SmtpPastValue"] as string;
        }
        set
        {
            ViewState["SmtpPastValue"] = value;
        }
    }

    protected void cbUseLocalhost_CheckedChanged(object sender, EventArgs e)
    {
        if (!cbUseLocalhost.Checked)
        {
            tbSmtp.Text = SmtpPastValue ?? "";
        }
        else
        {
            SmtpPastValue = tbSmtp.Text.Trim();
            tbSmtp.Text = "localhost";
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        SmtpModule smtp = new SmtpModule();

        //
        // Store data
        //
        if (ddlDeliveryType.SelectedIndex == 0)
        {
            smtp.Method = SmtpDeliveryMethod.Network;
            int smtpport = -1;
            bool validport = int.TryParse(tbPort.Text.Trim(), out smtpport);
            // Rejects non-numeric text and out-of-range values, for example "0" or "70000", before
            // anything is assigned.
            if (!validport || smtpport < 1 || smtpport > 65535)
            {
                Alert("The server port must be positive integer between 1 and 65535", "Application Message");
                return;
            }

            smtp.From = tbEmail.Text.Trim();
            smtp.Host = tbSmtp.Text.Trim();
            // This conversion cannot fail, because the same trimmed text already parsed within
            // range above.
            smtp.Port = Convert.ToInt32(tbPort.Text.Trim());

            if (ddlAuthentication.SelectedIndex == 0)
            {
                smtp.UserName = "";
                smtp.Password = "";
                smtp.DefaultCredentials = false;
            }
            else if (ddlAuthentication.SelectedIndex == 1)
            {
                smtp.UserName = "";
                smtp.Password = "";
                smtp.DefaultCredentials = true;
            }
            else
            {
                string pass = tbPassword.Text;
                // The user left the marker untouched, so the previously stored password is
                // recovered rather than saving the marker itself.
                if (pass == emptyPassword)
                {
                    pass = new SimpleAES().Decrypt(hfPass.Value);
                }

                smtp.UserName = tbUsername.Text.Trim();
                smtp.Password = pass;
                smtp.DefaultCredentials = false;
            }
        }
        else
        {
            // The expanded path is used only for the existence check; the unexpanded text is
            // stored, so environment variable tokens stay in the saved setting.
            string pickupDirectory = Environment.ExpandEnvironmentVariables(tbSmtpPickupDirectory.Text.Trim());
            if (!Directory.Exists(pickupDirectory))
            {
                Alert("The specified pickup directory does not exist on the server", "Application Message");
                return;
            }

            smtp.Method = SmtpDeliveryMethod.SpecifiedPickupDirectory;
            smtp.PickupDirectoryLocation = tbSmtpPickupDirectory.Text.Trim();
        }

        // Reached only after validation passes; the early returns above leave the settings
        // unsaved.
        ActionWithErrorHandling(delegate
        {
            smtp.Save();
            Alert("SMTP E-mail configuration changes saved", "Application Message");
        }, "");
    }
}
