using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

    public partial class web_parts_SiteViewApps_AdvancedSettings {
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel updPnlAppAdvancedSettings;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hfAppAdvancedConnectAsUsername;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hfAppAdvancedConnectAsPassword;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hfRelativePath;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbAppAdvancedAppPool;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbAppAdvancedPhysicalPath;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbAppAdvancedCredentials;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlLogonType;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlPreloadEnabled;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbVirtualPath;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbProtocols;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnOK;
    }
