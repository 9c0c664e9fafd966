/*
 * Builds the control tree for the AppPoolViewApps page on top of its AppPoolViewApps base class.
 * The constructor records, once per class, the page, master, user-control and code files the page
 * depends on. FrameworkInitialize then builds the tree, attaches that list and turns on request
 * validation. Building the tree sets Main.master as the master page and registers two templates:
 * cphMain holds a breadcrumb, the phFilter notice and the details user control, and cphActions
 * holds the actions user control. The templates run only when the master page creates its matching
 * placeholders, so phFilter, litFilterHelp and AppActions are not filled during
 * FrameworkInitialize itself.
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
    
    
    public class apppoolviewapps_aspx : AppPoolViewApps, System.Web.IHttpHandler {
        
        /// <summary>
        /// Raised once the shared dependency list exists. Because it is static, every later
        /// instance in the application domain skips rebuilding the list.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Wrapped form of the twelve dependency paths, shared by all instances of this class and
        /// attached to each request in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public apppoolviewapps_aspx() {
            this.AppRelativeVirtualPath = "~/AppPoolViewApps.aspx";
            // Example: the first instance finds the flag false, fills a twelve-slot array (indexes
            // 0 to 11) and stores its wrapped form. Each later instance finds the flag true and
            // skips the block.
            if ((apppoolviewapps_aspx.__initialized == false)) {
                string[] fileDependencies = new string[12];
                fileDependencies[0] = "~/Main.master";
                fileDependencies[1] = "~/web-parts/Sites/SitesPanel.ascx";
                fileDependencies[2] = "~/AppPoolViewApps.aspx";
                fileDependencies[3] = "~/web-parts/AppPoolViewApps/Actions.ascx.cs";
                fileDependencies[4] = "~/web-parts/AppPoolViewApps/ChangeAppPool.ascx.cs";
                fileDependencies[5] = "~/web-parts/AppPoolViewApps/Actions.ascx";
                fileDependencies[6] = "~/web-parts/Sites/SitesPanel.ascx.cs";
                fileDependencies[7] = "~/AppPoolViewApps.aspx.cs";
                fileDependencies[8] = "~/Main.master.cs";
                fileDependencies[9] = "~/web-parts/AppPoolViewApps/Details.ascx";
                fileDependencies[10] = "~/web-parts/AppPoolViewApps/ChangeAppPool.ascx";
                fileDependencies[11] = "~/web-parts/AppPoolViewApps/Details.ascx.cs";
                apppoolviewapps_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                apppoolviewapps_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the literal for the filter help text and keeps it in litFilterHelp for page code
        /// to fill. A Literal renders its Text without HTML encoding by default, so that text lands
        /// in the markup exactly as given.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Literal __BuildControllitFilterHelp() {
            System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Literal();
            this.litFilterHelp = @__ctrl;
            @__ctrl.ID = "litFilterHelp";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the filter notice: a PlaceHolder holding an info alert with litFilterHelp in the
        /// middle and a Remove Filter link at the end. Because all of it sits inside one
        /// placeholder, the Visible property of phFilter shows or hides the whole alert at once.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.PlaceHolder __BuildControlphFilter() {
            System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.PlaceHolder();
            this.phFilter = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "phFilter";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t\t<div class=\"alert alert-info\">\r\n\t\t\t"));
            System.Web.UI.WebControls.Literal __ctrl1;
            __ctrl1 = this.__BuildControllitFilterHelp();
            @__parser.AddParsedSubObject(__ctrl1);
            // The link targets the bare page address, so following it drops whatever query string
            // the current request carried.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t<p>\r\n\t\t\t\t<a href=\"AppPoolViewApps.aspx\">Remove Filter</a>\r\n\t\t\t</p>\r\n\t\t" +
                        "</div>\r\n\t"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Loads the details user control from its .ascx path and casts it to
        /// web_parts_Apps_Details; the cast throws InvalidCastException if the file yields another
        /// type. Unlike the actions control, it gets no ID and is kept in no field, so no member of
        /// the page refers to it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private web_parts_Apps_Details __BuildControl__control3() {
            web_parts_Apps_Details @__ctrl;
            @__ctrl = (web_parts_Apps_Details)this.LoadControl("~/web-parts/AppPoolViewApps/Details.ascx");
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            return @__ctrl;
        }
        
        /// <summary>
        /// Template body for cphMain, run against the container the master page supplies. Children
        /// are added in render order: breadcrumb markup, the filter placeholder, spacing, then the
        /// details control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control2(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t<ol class=\'breadcrumb\'>\r\n\t\t<li class=\'active\'>Applications</li>\r\n\t</ol>" +
                        "\r\n\r\n\t"));
            System.Web.UI.WebControls.PlaceHolder __ctrl1;
            __ctrl1 = this.__BuildControlphFilter();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t"));
            web_parts_Apps_Details __ctrl2;
            __ctrl2 = this.__BuildControl__control3();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Loads the actions user control into AppActions and initializes it against this page,
        /// then assigns it the AppActions ID.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private web_parts_Apps_Actions __BuildControlAppActions() {
            web_parts_Apps_Actions @__ctrl;
            @__ctrl = (web_parts_Apps_Actions)this.LoadControl("~/web-parts/AppPoolViewApps/Actions.ascx");
            this.AppActions = @__ctrl;
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            @__ctrl.ID = "AppActions";
            return @__ctrl;
        }
        
        /// <summary>
        /// Template body for cphActions: places the actions control between whitespace literals in
        /// the container the master page passes in.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control4(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t"));
            web_parts_Apps_Actions __ctrl1;
            __ctrl1 = this.__BuildControlAppActions();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Runs from FrameworkInitialize. It clears the title, sets the master page file, and calls
        /// InitializeCulture before any template is registered. AddContentTemplate only stores each
        /// builder under its name, and cphMain and cphActions must match placeholder IDs in
        /// Main.master for their content to appear.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(apppoolviewapps_aspx __ctrl) {
            __ctrl.Title = "";
            __ctrl.MasterPageFile = "~/Main.master";
            this.InitializeCulture();
            this.AddContentTemplate("cphMain", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control2)));
            this.AddContentTemplate("cphActions", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control4)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Order matters: base initialization comes first, then the tree, then the shared
        /// dependency list, then request validation. Validation makes later reads of Form,
        /// QueryString and Cookies throw HttpRequestValidationException when a value looks like
        /// markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(apppoolviewapps_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value, so every instance of this page class reports the same type hash.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1092688633;
        }
        
        /// <summary>
        /// IHttpHandler entry point; it hands the request straight to the base page's processing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
