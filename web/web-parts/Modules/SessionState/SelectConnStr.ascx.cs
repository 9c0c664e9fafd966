using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;





public partial class web_parts_Modules_SessionState_SelectConnStr : System.Web.UI.UserControl
{
    protected HiddenField hfModalConnStrCallerType;
    protected DropDownList ddlConnStr;
    protected Button btnOK;
    protected UpdatePanel updPnl;

    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            // Emptied first so the list never holds duplicate entries.
            ddlConnStr.Items.Clear();

            ConnectionStringsModule db = new ConnectionStringsModule();
            foreach (IISModule.KeyValue v in db.ConnectionStrings)
            {
                // Add(string) uses the key as both text and value, so the key is what gets
                // returned.
                ddlConnStr.Items.Add(v.Key);
            }
        }

    }
    /// <summary>
    /// The caller type (the id of the box that opened the dialog) is stored in a hidden field so
    /// that setConnStrControlValue knows which box the chosen name belongs to.
    /// </summary>
    public void SetControlValues(string callerType)
    {
        hfModalConnStrCallerType.Value = callerType;
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        // If the list has no items, SelectedValue is empty and an empty string is passed to the
        // script.
        string selected = ddlConnStr.SelectedValue.Trim();

        // JavaScriptStringEncode escapes quotes and backslashes so the key stays inside the string
        // literal. The fixed key lets the script be registered only once per request.
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "closeConnStrBrowser", "setConnStrControlValue(\"" + HttpUtility.JavaScriptStringEncode(selected) + "\"); $('#modal-connstr-select').modal('hide');", true);
    }
}
