public partial class web_parts_SitesOverview_AddOrEditBinding {

    protected global::System.Web.UI.UpdatePanel updPnlAddEdditBinding;

    protected global::System.Web.UI.WebControls.HiddenField hfAddEditBindingCaller;

    protected global::System.Web.UI.WebControls.Literal litTitle;

    protected global::System.Web.UI.WebControls.DropDownList ddlProtocol;

    protected global::System.Web.UI.WebControls.TextBox tbIpAddress;

    protected global::System.Web.UI.WebControls.TextBox tbPort;

    protected global::System.Web.UI.WebControls.TextBox tbHostName;

    protected global::System.Web.UI.WebControls.CheckBox cbRequireServerNameIndication;

    protected global::System.Web.UI.WebControls.DropDownList ddlCertificate;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnSelectCertificate;

    protected global::System.Web.UI.WebControls.LinkButton linkBtnViewCertificate;

    protected global::System.Web.UI.WebControls.TextBox tbBindingInfo;

    protected global::System.Web.UI.WebControls.Button btnOK;
}
