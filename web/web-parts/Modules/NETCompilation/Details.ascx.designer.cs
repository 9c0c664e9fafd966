using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

    public partial class web_parts_Modules_NETCompilation_Details : global::WebPartUserControl {
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlBatchCompilations;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbMaxFileSize;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbMaxSizeBatch;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbTimeout;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlDebug;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlEnablePrefetch;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlEnableProfiling;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbNumberOfRecompiles;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlOptimizeCompilations;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlUrlLinePragmas;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlExplicitCompile;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlStrictCompile;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbAssemblies;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlDefaultLanguage;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbTempDirectory;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnOK;
        
        /// <summary>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </summary>
        protected global::web_parts_DirectoryBrowser DirectoryBrowser1;
    }
