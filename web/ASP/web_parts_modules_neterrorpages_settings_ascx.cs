/*
 * Builds the control tree of the error-pages settings dialog: a modal wrapper whose body is an
 * UpdatePanel holding three mode radio buttons, a redirect-mode drop-down, a URL text box, a
 * nested-errors check box and an OK button. FrameworkInitialize points the control at a string
 * resource shared by every instance, then calls __BuildControlTree, which places literal markup
 * around the panel. When the panel instantiates its template, __BuildControl__control2 creates the
 * seven controls through their builder methods and stores each in the base class's fields. It also
 * installs __Render__control2, which interleaves those controls with static markup by child index.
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
    /// web_parts_modules_neterrorpages_settings_ascx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public class web_parts_modules_neterrorpages_settings_ascx : global::web_parts_Modules_NETErrorPages_Settings {

        /// <summary>
        /// Set by the first constructed instance so the string resource is read only once; being
        /// static, it is shared by all instances in the application domain.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Resource loaded by ReadStringResource and registered on each instance in
        /// FrameworkInitialize; __Render__control2 writes part of its markup from it.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Initialize method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public web_parts_modules_neterrorpages_settings_ascx() {
            // Ties the control to its markup path; relative references the control resolves are
            // based on this path.
            this.AppRelativeVirtualPath = "~/web-parts/Modules/NETErrorPages/Settings.ascx";
            // Only the first instance loads the resource; later instances reuse the static copy.
            if ((global::ASP.web_parts_modules_neterrorpages_settings_ascx.@__initialized == false)) {
                global::ASP.web_parts_modules_neterrorpages_settings_ascx.@__stringResource = this.ReadStringResource();
                global::ASP.web_parts_modules_neterrorpages_settings_ascx.@__initialized = true;
            }
        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this builder. Each builder creates its
        /// control, stores it in the matching base-class field so SetControlValues and btnOK_Click
        /// can read it, and then sets owner, skin, ID and other properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.RadioButton __BuildControlrbModeOn() {
            global::System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RadioButton();
            
            #line 16 "Settings.ascx"
            this.rbModeOn = @__ctrl;
            
            #line default
            
            #line hidden
            @__ctrl.TemplateControl = this;
            // The stylesheet skin is applied before the ID and other properties are set, so the
            // values set below override any values from the skin.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rbModeOn";
            // All three radio buttons share GroupName "mode", so the browser lets only one of them
            // be checked; btnOK_Click relies on this when it takes the first checked one.
            @__ctrl.GroupName = "mode";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.RadioButton __BuildControlrbModeOff() {
            global::System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RadioButton();
            
            #line 19 "Settings.ascx"
            this.rbModeOff = @__ctrl;
            
            #line default
            
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rbModeOff";
            @__ctrl.GroupName = "mode";
            return @__ctrl;
        }
        
        /// <summary>
        /// Third member of the "mode" group; btnOK_Click also falls back to RemoteOnly when none of
        /// the three is checked.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.RadioButton __BuildControlrbModeRemoteOnly() {
            global::System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RadioButton();
            
            #line 22 "Settings.ascx"
            this.rbModeRemoteOnly = @__ctrl;
            
            #line default
            
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rbModeRemoteOnly";
            @__ctrl.GroupName = "mode";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem __BuildControl__control4() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 29 "Settings.ascx"
            // Only Text is set, so the item's Value falls back to the Text "ResponseRedirect".
            // SetControlValues finds the item with FindByValue on the enum name, and btnOK_Click
            // parses Value back with Enum.Parse, so this text must match an ErrorPageRedirectMode
            // name exactly.
            @__ctrl.Text = "ResponseRedirect";
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem __BuildControl__control5() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 30 "Settings.ascx"
            // This text must also match the enum name: a stored RedirectMode of ResponseRewrite
            // selects this item because its Value is "ResponseRewrite".
            @__ctrl.Text = "ResponseRewrite";
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control3(System.Web.UI.WebControls.ListItemCollection __ctrl) {
            System.Web.UI.WebControls.ListItem __ctrl1;
            __ctrl1 = this.__BuildControl__control4();
            __ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ListItem __ctrl2;
            __ctrl2 = this.__BuildControl__control5();
            __ctrl.Add(__ctrl2);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList __BuildControlddlRedirectMode() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            
            #line 28 "Settings.ascx"
            this.ddlRedirectMode = @__ctrl;
            
            #line default
            
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlRedirectMode";
            @__ctrl.CssClass = "form-control";
            // No item is marked selected here, so the drop-down shows its first item until
            // SetControlValues selects the stored one.
            this.__BuildControl__control3(@__ctrl.Items);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltbUrl() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 38 "Settings.ascx"
            this.tbUrl = @__ctrl;
            
            #line default
            
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbUrl";
            @__ctrl.CssClass = "form-control";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlcbAllowNested() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 52 "Settings.ascx"
            this.cbAllowNested = @__ctrl;
            
            #line default
            
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbAllowNested";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button __BuildControlbtnOK() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            
            #line 67 "Settings.ascx"
            this.btnOK = @__ctrl;
            
            #line default
            
            #line hidden
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "btn btn-primary";
            @__ctrl.ID = "btnOK";
            @__ctrl.Text = "OK";
            // Wires the click to btnOK_Click in the base class, which validates the input and
            // saves the settings.
            @__ctrl.Click += new System.EventHandler(this.btnOK_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control2(System.Web.UI.Control __ctrl) {
            System.Web.UI.WebControls.RadioButton __ctrl1;
            __ctrl1 = this.__BuildControlrbModeOn();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.RadioButton __ctrl2;
            __ctrl2 = this.__BuildControlrbModeOff();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.RadioButton __ctrl3;
            __ctrl3 = this.__BuildControlrbModeRemoteOnly();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.DropDownList __ctrl4;
            __ctrl4 = this.__BuildControlddlRedirectMode();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.TextBox __ctrl5;
            __ctrl5 = this.__BuildControltbUrl();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.CheckBox __ctrl6;
            __ctrl6 = this.__BuildControlcbAllowNested();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.WebControls.Button __ctrl7;
            __ctrl7 = this.__BuildControlbtnOK();
            __parser.AddParsedSubObject(__ctrl7);
            // Replaces the container's default child rendering with __Render__control2, which
            // writes the static markup between the children.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control2));
        }
        
        /// <summary>
        /// Renders the dialog body by alternating markup with each child at its index. Each radio
        /// button and the check box sit inside a label, so the text that follows them (On, Off,
        /// Remote Only, Allow Nested Errors) acts as their caption.
        /// </summary>
        private void __Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The leading markup is taken from the shared string resource registered in
            // FrameworkInitialize, not from a literal here.
            this.WriteUTF8ResourceString(__w, 16626, 398, true);
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n\t\t\t\t\t\t\t\t\tOn\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"radio\">\r\n\t\t\t\t\t\t\t\t<label>\r\n\t\t\t\t\t\t\t\t\t");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\r\n\t\t\t\t\t\t\t\t\tOff\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"radio\">\r\n\t\t\t\t\t\t\t\t<label>\r\n\t\t\t\t\t\t\t\t\t");
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("\r\n\t\t\t\t\t\t\t\t\tRemote Only\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</fieldset>\r\n\r\n\t\t\t\t\t\t<p></p>\r\n\r\n\t\t\t\t\t\t<fieldset>\r\n\t\t\t\t\t\t\t<legend>Redirect Mode</legend>\r\n\r\n\t\t\t\t\t\t\t<div class=\"form-group\">\r\n\t\t\t\t\t\t\t\t");
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("\r\n\t\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t</fieldset>\r\n\r\n\t\t\t\t\t\t<p></p>\r\n\r\n\t\t\t\t\t\t<fieldset>\r\n\t\t\t\t\t\t\t<legend>Default Page</legend>\r\n\r\n\t\t\t\t\t\t\t<div class=\"form-group\">\r\n\t\t\t\t\t\t\t\t<label for='");
            // Uses tbUrl's ClientID, the id the text box renders with inside its naming
            // containers, so the label's for attribute points at the rendered input.
            __w.Write(this.tbUrl.ClientID);
            __w.Write("'>Absolute URl</label>\r\n\t\t\t\t\t\t\t\t");
            parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("\r\n\t\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t</fieldset>\r\n\r\n\t\t\t\t\t\t<p></p>\r\n\r\n\t\t\t\t\t\t<fieldset>\r\n\t\t\t\t\t\t\t<legend>Miscellaneous</legend>\r\n\r\n\t\t\t\t\t\t\t<div class=\"checkbox\">\r\n\t\t\t\t\t\t\t\t<label>\r\n\t\t\t\t\t\t\t\t\t");
            parameterContainer.Controls[5].RenderControl(__w);
            __w.Write("\r\n\t\t\t\t\t\t\t\t\tAllow Nested Errors\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</fieldset>\r\n\r\n\t\t\t\t\t</div>\r\n\t\t\t\t\t<!-- /.div role=form -->\r\n\t\t\t\t</div>\r\n\t\t\t\t<!-- /.modal-body -->\r\n\r\n\t\t\t\t<div class=\"modal-footer\">\r\n\t\t\t\t\t");
            // btnOK posts back through the UpdatePanel; the Cancel button written after it has
            // type "button" and data-dismiss, so it closes the modal in the browser without
            // submitting the form.
            parameterContainer.Controls[6].RenderControl(__w);
            __w.Write("\r\n\t\t\t\t\t<button type=\"button\" class=\"btn btn-default\" data-dismiss=\"modal\">Cancel</button>\r\n\t\t\t\t</div>\r\n\t\t\t");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.UpdatePanel __BuildControlupdPnl() {
            global::System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new global::System.Web.UI.UpdatePanel();
            
            #line 3 "Settings.ascx"
            this.updPnl = @__ctrl;
            
            #line default
            
            #line hidden
            // The content is not built here; CompiledTemplateBuilder defers
            // __BuildControl__control2 until the panel instantiates its content template into its
            // container.
            global::System.Web.UI.ITemplate __template = new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.__BuildControl__control2));
            @__ctrl.ContentTemplate = __template;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "modal-content");
            @__ctrl.ID = "updPnl";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(web_parts_modules_neterrorpages_settings_ascx __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<div id=\"modal-neterrorpages-settings\" class=\"modal fade\" tabindex=\"-1\" r" +
                        "ole=\"dialog\">\r\n\t<div class=\"modal-dialog\">\r\n\t\t"));
            System.Web.UI.UpdatePanel __ctrl1;
            __ctrl1 = this.__BuildControlupdPnl();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t<!-- /.modal-content -->\r\n\t</div>\r\n</div>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base initialization runs first. The resource pointer is then set before the tree is
            // built, because rendering that tree reads markup from the resource.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            this.__BuildControlTree(this);
        }
    }
}
#pragma warning restore 1591
