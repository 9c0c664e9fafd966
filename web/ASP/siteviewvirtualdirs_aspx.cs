/*
 * Assembles the SiteViewVirtualDirs page on top of the SiteViewVirtualDirs base class. On first
 * construction, the class stores a wrapped list of twenty-four files the page depends on.
 * FrameworkInitialize then sets Main.master, registers two content templates, attaches that list
 * and enables request validation. The cphMain template renders a Virtual Directories breadcrumb,
 * an info alert whose body is the litInfo literal, and the Details user control; cphActions
 * renders the Actions user control. The base class's Page_Load fills litInfo with the HTML-encoded
 * site name, so the alert text comes from there.
 */
namespace ASP {
    using System.Web;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    // The controls are loaded by their virtual paths (their ASP classes are compiled at run time).
    using web_parts_siteviewvirtualdirs_details_ascx = global::web_parts_SiteViewVirtualDirs_Details;
    using web_parts_siteviewvirtualdirs_actions_ascx = global::web_parts_SiteViewVirtualDirs_Actions;
    
    
    /// <summary>
    /// The page class behind SiteViewVirtualDirs.aspx. Inheriting SiteViewVirtualDirs gives it the
    /// Page_Load logic and the litInfo, Details and Actions fields that the builders below assign.
    /// </summary>
    public class siteviewvirtualdirs_aspx : SiteViewVirtualDirs, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag that lets only the first instance in the application domain build the
        /// dependency list.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// The wrapped list of twenty-four dependency paths, shared by every instance and attached
        /// per request in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public siteviewvirtualdirs_aspx() {
            this.AppRelativeVirtualPath = "~/SiteViewVirtualDirs.aspx";
            // First-instance path: a 24-slot array (indexes 0 to 23) is filled, wrapped and
            // stored, and the flag is raised. Later instances see the flag set and skip this
            // block.
            if ((siteviewvirtualdirs_aspx.__initialized == false)) {
                string[] fileDependencies = new string[24];
                fileDependencies[0] = "~/SiteViewVirtualDirs.aspx.cs";
                fileDependencies[1] = "~/web-parts/SiteViewVirtualDirs/VirtualDirectoryDefaults.ascx.cs";
                fileDependencies[2] = "~/web-parts/SiteViewVirtualDirs/AdvancedSettings.ascx.cs";
                fileDependencies[3] = "~/Main.master";
                fileDependencies[4] = "~/web-parts/Sites/SitesPanel.ascx.cs";
                fileDependencies[5] = "~/web-parts/SiteViewVirtualDirs/Actions.ascx";
                fileDependencies[6] = "~/web-parts/DirectoryPermissions.ascx.cs";
                fileDependencies[7] = "~/SiteViewVirtualDirs.aspx";
                fileDependencies[8] = "~/web-parts/SiteViewVirtualDirs/VirtualDirectoryDefaults.ascx";
                fileDependencies[9] = "~/web-parts/SitesOverview/ConnectAs.ascx";
                fileDependencies[10] = "~/web-parts/SitesOverview/ConnectAs.ascx.cs";
                fileDependencies[11] = "~/web-parts/SiteViewVirtualDirs/Details.ascx.cs";
                fileDependencies[12] = "~/web-parts/SiteViewVirtualDirs/Details.ascx";
                fileDependencies[13] = "~/Main.master.cs";
                fileDependencies[14] = "~/web-parts/SiteViewVirtualDirs/Actions.ascx.cs";
                fileDependencies[15] = "~/web-parts/SiteViewVirtualDirs/AdvancedSettings.ascx";
                fileDependencies[16] = "~/web-parts/SiteViewVirtualDirs/AddVirtualDirectory.ascx";
                fileDependencies[17] = "~/web-parts/DirectoryBrowser.ascx.cs";
                fileDependencies[18] = "~/web-parts/DirectoryBrowser.ascx";
                fileDependencies[19] = "~/web-parts/Sites/SitesPanel.ascx";
                fileDependencies[20] = "~/web-parts/SiteViewVirtualDirs/AddVirtualDirectory.ascx.cs";
                fileDependencies[21] = "~/web-parts/SiteViewVirtualDirs/BasicSettings.ascx";
                fileDependencies[22] = "~/web-parts/DirectoryPermissions.ascx";
                fileDependencies[23] = "~/web-parts/SiteViewVirtualDirs/BasicSettings.ascx.cs";
                siteviewvirtualdirs_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                siteviewvirtualdirs_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the litInfo literal, points its TemplateControl at this page, and stores it in
        /// the field that Page_Load writes to. Literal text is emitted unencoded by default, which
        /// is why Page_Load passes the site name through Server.HtmlEncode.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Literal __BuildControllitInfo() {
            System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Literal();
            this.litInfo = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "litInfo";
            return @__ctrl;
        }
        
        /// <summary>
        /// Loads Details.ascx by virtual path, casts it to the aliased type (a mismatch throws),
        /// keeps it in Details, initializes it against this page, and then names it Details.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private web_parts_siteviewvirtualdirs_details_ascx __BuildControlDetails() {
            web_parts_siteviewvirtualdirs_details_ascx @__ctrl;
            @__ctrl = ((web_parts_siteviewvirtualdirs_details_ascx)(this.LoadControl("~/web-parts/SiteViewVirtualDirs/Details.ascx")));
            this.Details = @__ctrl;
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            @__ctrl.ID = "Details";
            return @__ctrl;
        }
        
        /// <summary>
        /// cphMain template, run when the master page creates that placeholder. The info alert is
        /// added directly rather than inside a placeholder, so no control here toggles it, and it
        /// renders with an empty body whenever litInfo has no text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control2(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t<ol class=\'breadcrumb\'>\r\n\t\t<li class=\'active\'>Virtual Directorie" +
                        "s</li>\r\n\t</ol>\r\n\r\n\t<div class=\"alert alert-info\">\r\n\t\t"));
            System.Web.UI.WebControls.Literal __ctrl1;
            __ctrl1 = this.__BuildControllitInfo();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t</div>\r\n\r\n\t"));
            web_parts_siteviewvirtualdirs_details_ascx __ctrl2;
            __ctrl2 = this.__BuildControlDetails();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Loads Actions.ascx the same way: cast, store in Actions, initialize against this page,
        /// then assign the ID Actions.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private web_parts_siteviewvirtualdirs_actions_ascx __BuildControlActions() {
            web_parts_siteviewvirtualdirs_actions_ascx @__ctrl;
            @__ctrl = ((web_parts_siteviewvirtualdirs_actions_ascx)(this.LoadControl("~/web-parts/SiteViewVirtualDirs/Actions.ascx")));
            this.Actions = @__ctrl;
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            @__ctrl.ID = "Actions";
            return @__ctrl;
        }
        
        /// <summary>
        /// cphActions template: only the Actions control, surrounded by whitespace literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control3(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t"));
            web_parts_siteviewvirtualdirs_actions_ascx __ctrl1;
            __ctrl1 = this.__BuildControlActions();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Sets an empty title and the Main.master master page, and runs InitializeCulture before
        /// the templates are registered. The names cphMain and cphActions must match placeholder
        /// IDs in Main.master, since AddContentTemplate only stores the builders for the master
        /// page to call.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(siteviewvirtualdirs_aspx __ctrl) {
            __ctrl.Title = "";
            __ctrl.MasterPageFile = "~/Main.master";
            this.InitializeCulture();
            this.AddContentTemplate("cphMain", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control2)));
            this.AddContentTemplate("cphActions", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control3)));
            // The whitespace around the Content sections becomes literal children of the page
            // itself.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// The sequence is base setup, control tree, dependency list, then request validation.
        /// Validation means later access to Form, QueryString or Cookies, including the siteID read
        /// in Page_Load, throws HttpRequestValidationException when a value looks like markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(siteviewvirtualdirs_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same constant for every instance of this class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 412852981;
        }
        
        /// <summary>
        /// Entry point required by IHttpHandler; it delegates directly to the base page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
