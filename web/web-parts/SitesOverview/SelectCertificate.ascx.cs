/*
 * Lists certificates from the local machine's personal store as an HTML table, narrowed by the
 * search box, and lets the user pick one by thumbprint. A postback whose event target is the
 * update panel's client ID counts as a selection. Page_Load saves its event argument in view state
 * before rebuilding the table, so the chosen row comes out highlighted. OK sends the saved
 * thumbprint to a client function picked by the hidden caller field, then closes the modal.
 */
using System;
using System.Linq;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class web_parts_SitesOverview_SelectCertificate : WebPartUserControl
{
    protected HiddenField hfSelectCertificateCaller;
    protected TextBox tbSearch;
    protected Button btnSearch;
    protected Literal litCertificates;
    protected Button btnOK;
    protected UpdatePanel updPnlSelectCertificate;

    private string GenerateTable()
    {
        // The thumbprint to highlight was stored by Page_Load earlier in the same request. An
        // empty value matches no row.
        string selectedThumbprint = this.ViewState["selected_certificate"] != null ? this.ViewState["selected_certificate"].ToString() : string.Empty;

        string filter = tbSearch.Text.Trim();

        // When no store name is given, X509Store opens the "My" (personal) store.
        X509Store store = new X509Store(StoreLocation.LocalMachine);

        store.Open(OpenFlags.ReadOnly);

        System.Web.UI.HtmlControls.HtmlTable table = new System.Web.UI.HtmlControls.HtmlTable();
        table.Attributes.Add("class", "table table-striped table-hover");

        var tr = new System.Web.UI.HtmlControls.HtmlTableRow();
        tr.Cells.Add(new System.Web.UI.HtmlControls.HtmlTableCell("th") { InnerText = "Issued To" });
        tr.Cells.Add(new System.Web.UI.HtmlControls.HtmlTableCell("th") { InnerText = "Expiration Date" });
        tr.Cells.Add(new System.Web.UI.HtmlControls.HtmlTableCell("th") { InnerText = "Friendly Name" });
        tr.Cells.Add(new System.Web.UI.HtmlControls.HtmlTableCell("th") { InnerText = "Issued By" });

        table.Rows.Add(tr);

        // Each certificate is tested against the same four strings that its columns show, so users
        // can search for exactly what they see.
        foreach (X509Certificate2 storeCertificate in store.Certificates)
        {
            var issuedTo = storeCertificate.GetNameInfo(X509NameType.SimpleName, forIssuer: false);
            var validTo = storeCertificate.GetExpirationDateString();
            var friendlyName = storeCertificate.FriendlyName;
            var issuedBy = storeCertificate.GetNameInfo(X509NameType.SimpleName, forIssuer: true);

            if (isCertInFilter(filter, issuedTo, validTo, friendlyName, issuedBy))
            {
                var ctr = new System.Web.UI.HtmlControls.HtmlTableRow();
                ctr.Cells.Add(new System.Web.UI.HtmlControls.HtmlTableCell() { InnerText = issuedTo });
                ctr.Cells.Add(new System.Web.UI.HtmlControls.HtmlTableCell() { InnerText = validTo });
                ctr.Cells.Add(new System.Web.UI.HtmlControls.HtmlTableCell() { InnerText = friendlyName });
                ctr.Cells.Add(new System.Web.UI.HtmlControls.HtmlTableCell() { InnerText = issuedBy });
                // The thumbprint attribute lets client script tell which certificate a clicked row
                // stands for.
                ctr.Attributes.Add("data-thumbprint", storeCertificate.Thumbprint);

                // This is an exact, case-sensitive comparison, so it matches only when the posted
                // argument is the thumbprint string exactly as written to the row.
                if (storeCertificate.Thumbprint == selectedThumbprint)
                    ctr.Attributes.Add("class", "info");

                table.Rows.Add(ctr);
            }
        }

        using (StringWriter sw = new StringWriter())
        {
            using (HtmlTextWriter hw = new HtmlTextWriter(sw))
            {
                // The table is rendered to a string because the Literal takes raw markup. Cells
                // set through InnerText are HTML-encoded during rendering.
                table.RenderControl(hw);
            }
            return sw.ToString();
        }
    }

    private bool isCertInFilter(string filter, string issuedTo, string expirationDate, string friendlyName, string issuedBy)
    {
        // A null, empty or whitespace filter matches every certificate.
        if (string.IsNullOrWhiteSpace(filter))
        {
            return true;
        }

        // Both sides are lower-cased, so matching ignores case: the filter "WEB" matches the
        // issued-to name "web01.local". Dates match as text in the format that
        // GetExpirationDateString produces.
        var s = filter.ToLower().Trim();

        return (
        issuedTo.ToLower().Contains(s)
        || expirationDate.ToLower().Contains(s)
        || friendlyName.ToLower().Contains(s)
        || issuedBy.ToLower().Contains(s)
        );
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // A plain GET carries no form keys, so there is no event target to inspect.
        if (Request.Form.AllKeys.Count() > 0)
        {
            var eventTarget = Request.Form["__EVENTTARGET"];
            var eventArgument = Request.Form["__EVENTARGUMENT"];

            // Only postbacks aimed at this update panel change the selection. Other postbacks,
            // such as a search, keep the thumbprint saved earlier.
            if (eventTarget != null && eventTarget == updPnlSelectCertificate.ClientID)
                this.ViewState["selected_certificate"] = eventArgument;
        }

        // The table is rebuilt on every load, so both the current search text and the saved
        // selection show up in it.
        litCertificates.Text = GenerateTable();

        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "selectcertificate_rowclick", "selectcertificate_rowclick();", true);
    }

    /// <summary>
    /// The postback alone is enough: Page_Load has already rebuilt the table with the search text.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {

    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        // "as string" gives null when nothing has been saved, so both the unselected case and a
        // blank value show the alert.
        var thumbprint = this.ViewState["selected_certificate"] as string;

        if (string.IsNullOrWhiteSpace(thumbprint))
        {
            Alert("Select certificate you want to use", "Application Message");
            return;
        }

        // The caller is compared after trimming and lower-casing. Any value other than the two
        // handled ones does nothing and leaves the modal open.
        var certcaller = hfSelectCertificateCaller.Value.ToLower().Trim();

        if (certcaller == "addwebsite")
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "addWebsite_selectCertificateByThumbprint",
                                                "addWebsite_selectCertificateByThumbprint(\"" + HttpUtility.JavaScriptStringEncode(thumbprint.Trim()) + "\"); $('#modal-select-certificate').modal('hide');", true);
            return;
        }

        if (certcaller == "editbinding")
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "editBinding_selectCertificateByThumbprint",
                                                "editBinding_selectCertificateByThumbprint(\"" + HttpUtility.JavaScriptStringEncode(thumbprint.Trim()) + "\"); $('#modal-select-certificate').modal('hide');", true);
            return;
        }
    }
}
