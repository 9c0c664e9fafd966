/*
 * Builds the SiteViewApps page over its SiteViewApps base class. The constructor gathers, once for
 * the class, the twenty-six page, master, user-control and code files the page depends on.
 * FrameworkInitialize then builds the tree, attaches that list and enables request validation. In
 * the tree, Main.master is the master page. The cphMain template shows a breadcrumb, a notice
 * naming the site inside phFilter, and the Details user control, while cphActions holds the
 * Actions user control. Both user controls are stored in base-class fields and given the IDs
 * Details and Actions, and litSite carries the site name into the notice.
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
    using web_parts_siteviewapps_details_ascx = global::web_parts_SiteViewApps_Details;
    using web_parts_siteviewapps_actions_ascx = global::web_parts_SiteViewApps_Actions;
    
    
    /// <summary>
    /// Serves SiteViewApps.aspx: this class supplies the markup and child controls, while the
    /// fields it fills and any page logic come from the SiteViewApps base it extends.
    /// </summary>
    public class siteviewapps_aspx : SiteViewApps, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag raised once the dependency list has been stored, so construction after the
        /// first skips building it.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Wrapped list of the twenty-six dependency paths, built by the first instance and reused
        /// by all later ones.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public siteviewapps_aspx() {
            this.AppRelativeVirtualPath = "~/SiteViewApps.aspx";
            if ((siteviewapps_aspx.__initialized == false)) {
                // Each index from 0 to 25 is assigned exactly once, so the array size has to match
                // the entry count; a twenty-seventh assignment would throw
                // IndexOutOfRangeException.
                string[] fileDependencies = new string[26];
                fileDependencies[0] = "~/web-parts/SiteViewApps/ApplicationDefaults.ascx.cs";
                fileDependencies[1] = "~/web-parts/SiteViewApps/AddApplication.ascx";
                fileDependencies[2] = "~/Main.master";
                fileDependencies[3] = "~/web-parts/SiteViewApps/AdvancedSettings.ascx";
                fileDependencies[4] = "~/web-parts/Sites/SitesPanel.ascx.cs";
                fileDependencies[5] = "~/web-parts/DirectoryPermissions.ascx.cs";
                fileDependencies[6] = "~/web-parts/SiteViewApps/Actions.ascx";
                fileDependencies[7] = "~/web-parts/SiteViewApps/Details.ascx.cs";
                fileDependencies[8] = "~/web-parts/SiteViewApps/BasicSettings.ascx";
                fileDependencies[9] = "~/web-parts/SitesOverview/ConnectAs.ascx";
                fileDependencies[10] = "~/web-parts/SitesOverview/ConnectAs.ascx.cs";
                fileDependencies[11] = "~/web-parts/DirectoryBrowser.ascx";
                fileDependencies[12] = "~/SiteViewApps.aspx";
                fileDependencies[13] = "~/Main.master.cs";
                fileDependencies[14] = "~/web-parts/SiteViewApps/Actions.ascx.cs";
                fileDependencies[15] = "~/web-parts/DirectoryBrowser.ascx.cs";
                fileDependencies[16] = "~/web-parts/SiteViewApps/ApplicationDefaults.ascx";
                fileDependencies[17] = "~/web-parts/SiteViewApps/AddApplication.ascx.cs";
                fileDependencies[18] = "~/SiteViewApps.aspx.cs";
                fileDependencies[19] = "~/web-parts/SitesOverview/ChooseAppPool.ascx.cs";
                fileDependencies[20] = "~/web-parts/SitesOverview/ChooseAppPool.ascx";
                fileDependencies[21] = "~/web-parts/SiteViewApps/Details.ascx";
                fileDependencies[22] = "~/web-parts/Sites/SitesPanel.ascx";
                fileDependencies[23] = "~/web-parts/DirectoryPermissions.ascx";
                fileDependencies[24] = "~/web-parts/SiteViewApps/BasicSettings.ascx.cs";
                fileDependencies[25] = "~/web-parts/SiteViewApps/AdvancedSettings.ascx.cs";
                siteviewapps_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                // Set only after the wrapped list has been stored in the static field.
                siteviewapps_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Makes the literal that carries the site name into the filter notice and stores it in
        /// litSite. As a Literal, it renders its text unencoded by default, so whatever text is set
        /// on it becomes markup as given.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Literal __BuildControllitSite() {
            System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Literal();
            this.litSite = @__ctrl;
            @__ctrl.ID = "litSite";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the placeholder around the info alert that reads "Showing applications assigned
        /// to site", with litSite between the em tags. Setting Visible on phFilter hides or shows
        /// the alert and the site name together.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.PlaceHolder __BuildControlphFilter() {
            System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.PlaceHolder();
            this.phFilter = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "phFilter";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t\t<div class=\"alert alert-info\">\r\n\t\t\tShowing applications assigned " +
                        "to site <em>\r\n\t\t\t\t"));
            System.Web.UI.WebControls.Literal __ctrl1;
            __ctrl1 = this.__BuildControllitSite();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</em>\r\n\t\t</div>\r\n\t"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Loads the Details user control by virtual path and casts it to the aliased type; an
        /// explicit cast to the wrong type throws. It then stores the control in Details and
        /// initializes it against this page before setting its ID to Details.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private web_parts_siteviewapps_details_ascx __BuildControlDetails() {
            web_parts_siteviewapps_details_ascx @__ctrl;
            @__ctrl = ((web_parts_siteviewapps_details_ascx)(this.LoadControl("~/web-parts/SiteViewApps/Details.ascx")));
            this.Details = @__ctrl;
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            @__ctrl.ID = "Details";
            return @__ctrl;
        }
        
        /// <summary>
        /// cphMain template, run when the master page builds that placeholder, which is when the
        /// Details, phFilter and litSite fields get filled. Children go into the supplied container
        /// in render order: the Applications breadcrumb, the phFilter notice, blank lines, then the
        /// Details control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control2(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t<ol class=\'breadcrumb\'>\r\n\t\t<li class=\'active\'>Applications</li>\r\n\t</ol>" +
                        "\r\n\r\n\t"));
            System.Web.UI.WebControls.PlaceHolder __ctrl1;
            __ctrl1 = this.__BuildControlphFilter();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\r\n\t"));
            web_parts_siteviewapps_details_ascx __ctrl2;
            __ctrl2 = this.__BuildControlDetails();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Same loading sequence as Details, applied to the Actions user control, which lands in
        /// the Actions field with ID Actions.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private web_parts_siteviewapps_actions_ascx __BuildControlActions() {
            web_parts_siteviewapps_actions_ascx @__ctrl;
            @__ctrl = ((web_parts_siteviewapps_actions_ascx)(this.LoadControl("~/web-parts/SiteViewApps/Actions.ascx")));
            this.Actions = @__ctrl;
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            @__ctrl.ID = "Actions";
            return @__ctrl;
        }
        
        /// <summary>
        /// cphActions template: the Actions control between two whitespace literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control3(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t"));
            web_parts_siteviewapps_actions_ascx __ctrl1;
            __ctrl1 = this.__BuildControlActions();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Called by FrameworkInitialize with this page as its argument. It clears Title, sets
        /// Main.master as the master page, and calls InitializeCulture before registering the
        /// content templates. AddContentTemplate only records each builder under its placeholder
        /// name; the build methods above run later, once Main.master creates cphMain and
        /// cphActions.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(siteviewapps_aspx __ctrl) {
            __ctrl.Title = "";
            __ctrl.MasterPageFile = "~/Main.master";
            this.InitializeCulture();
            this.AddContentTemplate("cphMain", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control2)));
            this.AddContentTemplate("cphActions", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control3)));
            // Whitespace between the page's Content sections, kept as literal children of the
            // page.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Base setup runs first, then the control tree, then the shared dependency list. Request
        /// validation comes last and makes later reads of Form, QueryString and Cookies throw
        /// HttpRequestValidationException for values that look like markup or script.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(siteviewapps_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Fixed per-class value returned as the type hash; every instance gives the same number.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -63869494;
        }
        
        /// <summary>
        /// IHttpHandler entry point; nothing is added before the request is handed to the base
        /// page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
