public partial class web_parts_Modules_SMTPEmail_Details {
    
    protected global::System.Web.UI.UpdatePanel updPnl;
    
    protected global::System.Web.UI.WebControls.HiddenField hfPass;
    
    protected global::System.Web.UI.WebControls.TextBox tbEmail;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlDeliveryType;
    
    protected global::System.Web.UI.WebControls.PlaceHolder phSmtp;
    
    protected global::System.Web.UI.WebControls.TextBox tbSmtp;
    
    protected global::System.Web.UI.WebControls.CheckBox cbUseLocalhost;
    
    protected global::System.Web.UI.WebControls.TextBox tbPort;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlAuthentication;
    
    protected global::System.Web.UI.WebControls.PlaceHolder phCredentials;
    
    protected global::System.Web.UI.WebControls.TextBox tbUsername;
    
    protected global::System.Web.UI.WebControls.TextBox tbPassword;
    
    protected global::System.Web.UI.WebControls.PlaceHolder phPickupDirectory;
    
    protected global::System.Web.UI.WebControls.TextBox tbSmtpPickupDirectory;
    
    protected global::System.Web.UI.WebControls.Button btnOK;
    
    protected global::web_parts_DirectoryBrowser DirectoryBrowser1;
}
