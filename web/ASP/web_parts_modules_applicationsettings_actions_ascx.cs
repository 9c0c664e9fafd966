/*
 * Builds the Actions panel of the application settings page as a control tree: a heading, an
 * Add... link, a placeholder holding Edit... and Remove, a Help link, and the AddSettings user
 * control. FrameworkInitialize runs the base setup and then __BuildControlTree, which calls each
 * __BuildControl method and appends its result. The order of the AddParsedSubObject calls is
 * therefore the order on the page. The builders store the named controls in the base class fields
 * and attach the click handlers that base class defines. The Remove link posts back through script
 * instead of through a Click event.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    
    
    /// <summary>
    /// web_parts_modules_applicationsettings_actions_ascx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public class web_parts_modules_applicationsettings_actions_ascx : global::web_parts_Modules_ApplicationSettings_Actions {

        private static bool @__initialized;

        /// <summary>
        /// Initialize method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public web_parts_modules_applicationsettings_actions_ascx() {
            // The markup's virtual path, which ~ and relative paths in this control resolve
            // against.
            this.AppRelativeVirtualPath = "~/web-parts/Modules/ApplicationSettings/Actions.ascx";
            if ((global::ASP.web_parts_modules_applicationsettings_actions_ascx.@__initialized == false)) {
                global::ASP.web_parts_modules_applicationsettings_actions_ascx.@__initialized = true;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton __BuildControllinkBtnAddSettings() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            
            #line 98 "Actions.ascx"
            // Stored in the field before setup, so the base class can reach linkBtnAddSettings
            // once the tree is built.
            this.linkBtnAddSettings = @__ctrl;
            
            #line default
            
            #line hidden
            // The page theme's skin is applied before the markup's own attributes, so the markup
            // values win.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "list-group-item");
            @__ctrl.ID = "linkBtnAddSettings";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The link text is a literal child control.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Add..."));
            // A click posts back and runs linkBtnAddSettings_Click on the server.
            @__ctrl.Click += new System.EventHandler(this.linkBtnAddSettings_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton __BuildControllinkBtnEdit() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            
            #line 103 "Actions.ascx"
            // Stored in the field so the base class can reach linkBtnEdit.
            this.linkBtnEdit = @__ctrl;
            
            #line default
            
            #line hidden
            // Skin first, markup attributes after, as for the Add... link.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "list-group-item");
            @__ctrl.ID = "linkBtnEdit";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Edit..."));
            // A click posts back and runs linkBtnEdit_Click.
            @__ctrl.Click += new System.EventHandler(this.linkBtnEdit_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton __BuildControl__control2() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            // It has no ID and no field, so ASP.NET names it automatically and code cannot reach
            // it through a field.
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line 108 "Actions.ascx"
            @__ctrl.CssClass = "list-group-item";
            
            #line default
            
            #line hidden
            // Shows a bootbox confirm, and only on yes calls __doPostBack with target
            // appsettings-action and argument remove. The return false stops the link's own
            // postback, which is why no Click handler is attached.
            @__ctrl.OnClientClick = "bootbox.confirm(\'Are you sure you want to remove the selected application setting?\'" +
                ", function(result) { if (result) {__doPostBack(\'appsettings-action\', \'remove\'" +
                "); } } ); return false;";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<span class=\"glyphicon glyphicon-remove color-red\"></span>Remove"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder __BuildControlphSelected() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            
            #line 96 "Actions.ascx"
            // Stored in phSelected so the base class can show or hide both links together.
            this.phSelected = @__ctrl;
            
            #line default
            
            #line hidden
            @__ctrl.ID = "phSelected";
            // Hidden at first, so Edit... and Remove are not rendered until Visible is set to
            // true.
            @__ctrl.Visible = false;
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t\t\t<p></p>\r\n\t\t\t"));
            System.Web.UI.WebControls.LinkButton __ctrl1;
            // Edit... comes before Remove inside the placeholder.
            __ctrl1 = this.__BuildControllinkBtnEdit();
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.LinkButton __ctrl2;
            __ctrl2 = this.__BuildControl__control2();
            __parser.AddParsedSubObject(__ctrl2);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::web_parts_Modules_ApplicationSettings_AddSettings __BuildControlAddSettings() {
            global::web_parts_Modules_ApplicationSettings_AddSettings @__ctrl;
            // LoadControl parses AddSettings.ascx. The cast throws unless the loaded control is a
            // web_parts_Modules_ApplicationSettings_AddSettings.
            @__ctrl = (global::web_parts_Modules_ApplicationSettings_AddSettings)this.LoadControl("~/web-parts/Modules/ApplicationSettings/AddSettings.ascx");
            
            #line 137 "Actions.ascx"
            // Stored in AddSettings so the base class can drive the dialog.
            this.AddSettings = @__ctrl;
            
            #line default
            
            #line hidden
            // Ties the loaded control to this page before its ID is set and it joins the tree.
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "AddSettings";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(web_parts_modules_applicationsettings_actions_ascx __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\r\n<div class=\"panel panel-primary\">\r\n\t<div class=\"panel-heading\">\r\n\t\t<h3" +
                        " class=\"panel-title\">Actions</h3>\r\n\t</div>\r\n\r\n\t<div class=\"list-group\">\r\n\r\n\t\t"));
            System.Web.UI.WebControls.LinkButton __ctrl1;
            __ctrl1 = this.__BuildControllinkBtnAddSettings();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t\t"));
            System.Web.UI.WebControls.PlaceHolder __ctrl2;
            // The placeholder sits right after Add... in the first list group.
            __ctrl2 = this.__BuildControlphSelected();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t</div>\r\n\r\n\t<div class=\"list-group\">\r\n\t\t<p></p>\r\n\r\n\t\t<a" +
                        " class=\"list-group-item\" href=\"http://technet.microsoft.com/library/hh831597.aspx" +
                        "\" target=\"_blank\"><span class=\"glyphicon glyphicon-question-sign color-blue2\"></span>Help</a>\r\n\t</div" +
                        ">\r\n</div>\r\n\r\n"));
            // AddSettings goes after the panel markup, outside both list groups.
            global::web_parts_Modules_ApplicationSettings_AddSettings __ctrl3;
            __ctrl3 = this.__BuildControlAddSettings();
            __parser.AddParsedSubObject(__ctrl3);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base setup runs first, then the tree is built, so the controls exist before Init.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }
    }
}
#pragma warning restore 1591
