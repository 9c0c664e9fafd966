/*
 * Validates a status code and a redirect URL, then adds a custom error entry or replaces the
 * selected one. ModeAdd, kept in ViewState, chooses between the two modes. Edit mode reads the row
 * whose index is stored in "NETCustomErrors.Selected" from the list cached under "CustomErrors".
 * On success it flags "Rebuild", drops the cached list and the selection, and forces a full
 * postback so the table is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Profile;
using ASP;

public partial class web_parts_Modules_NETErrorPages_AddCustomError : WebPartUserControl
{
    protected DefaultProfile Profile => (DefaultProfile) Context.Profile;
    protected global_asax ApplicationInstance
    {
        get { return (global_asax) Context.ApplicationInstance; }
    }

    public bool ModeAdd
    {
        get
        {
            // The cast throws if ModeAdd has not yet been stored for this control, so the setter
            // must be called before the first read.
            return (bool)this.ViewState["ModeAdd"];
        }
        set
        {
            this.ViewState["ModeAdd"] = value;
            // Each assignment refreshes the form at once, so the title and fields always match the
            // mode.
            SetControlValues();
        }
    }

    private void SetControlValues()
    {
        tbStatusCode.Text = "";
        tbURL.Text = "";

        if (ModeAdd)
        {
            litTitle.Text = "Add Custom Error Page";
            return;
        }
        litTitle.Text = "Edit Custom Error Page";
        // The stored selection is used as a list index, not as a status code. It relies on the
        // list control having cached the list in PageViewState.
        var selected = Convert.ToInt32(CurrentPage.PageViewState["NETCustomErrors.Selected"]);
        var customErrors = (List<NETErrorPages.CustomError>) CurrentPage.PageViewState["CustomErrors"];
        var customError = customErrors[selected];
        tbStatusCode.Text = customError.StatusCode.ToString();
        tbURL.Text = customError.Redirect;
    }

    // Bind events
    protected void Page_Load(object sender, EventArgs e)
    {
        RegisterTooltipsScripts();
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        var URL = tbURL.Text.Trim();
        int statusCode;
        var isOkay = Int32.TryParse(tbStatusCode.Text.Trim(), out statusCode);
        // Non-numeric input is rejected, and so is anything outside the three-digit range, for
        // example 99 or 1000.
        if (!isOkay || statusCode < 100 || statusCode > 999)
        {
            Alert("Enter valid Status Code number from 100 to 999", "Application Message");
            return;
        }
        if (URL.Length == 0)
        {
            Alert("Enter value for Absolute URL", "Application Message");
            return;
        }
        // Any single occurrence of one of these characters rejects the whole URL. The first match
        // alerts and stops the method.
        var invalidChars = "@&=<>\"";
        foreach (var c in URL.ToCharArray())
        {
            if (invalidChars.Contains(c.ToString()))
            {
                var msg = "The specified URL cannot contain the following characters:" + string.Join(", ", invalidChars.ToCharArray()) + ".";
                // The listed characters include a double quote, so backslashes and quotes in the
                // message are escaped before it is passed to Alert.
                msg = msg.Replace(@"\", @"\\").Replace("\"", "\\\"");
                Alert(msg, "Application Message");
                return;
            }
        }
        var customErrors = (List<NETErrorPages.CustomError>) CurrentPage.PageViewState["CustomErrors"];
        var newCustomError = new NETErrorPages.CustomError(URL, statusCode);
        if (ModeAdd)
        {
            // In add mode, any existing entry with the same code blocks the save.
            if (customErrors.Where(c => c.StatusCode == statusCode).Count() > 0)
            {
                Alert("An error with this status code already exists", "Application Message");
                return;
            }
        }
        else
        {
            var selected = Convert.ToInt32(CurrentPage.PageViewState["NETCustomErrors.Selected"]);
            // In edit mode the selected row is skipped, so it can keep its own code. For example,
            // if row 1 holds 404 and row 0 holds 500, row 1 may be saved as 404 but not as 500.
            for(var i = 0; i < customErrors.Count; i++)
            {
                if (i != selected)
                {
                    var customError = customErrors[i];
                    if (customError.StatusCode == newCustomError.StatusCode)
                    {
                        Alert("An error with this status code already exists", "Application Message");
                        return;
                    }
                }
            }
        }

        ActionWithErrorHandling(() =>
        {
            var netErrorPages = new NETErrorPages();
            if (ModeAdd)
               netErrorPages.AddCustomError(newCustomError);
            else
            {
                var selected = Convert.ToInt32(CurrentPage.PageViewState["NETCustomErrors.Selected"]);
                netErrorPages.EditCustomError(selected, newCustomError);
            }
            // These three resets match the ones done on removal. They make the list reload and
            // clear the selection that points at the old row.
            CurrentPage.PageViewState["Rebuild"] = true;
            CurrentPage.PageViewState["CustomErrors"] = null;
            CurrentPage.PageViewState["NETCustomErrors.Selected"] = null;

            FullPostBack();

        }, "");
    }
}
