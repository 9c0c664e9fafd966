/*
 * Builds and renders the master page layout that content pages plug into: a head with title, meta
 * tags and stylesheet links, and a server form holding a script manager, a sites panel user
 * control and two content placeholders. FrameworkInitialize points the page at a shared string
 * resource and then calls __BuildControlTree, which adds literal markup, the head and the form as
 * children. Each __BuildControl method creates one control and attaches its children through
 * IParserAccessor.AddParsedSubObject. The head and form replace default rendering with delegates
 * that render children by index and interleave static markup with values such as PageHeader. The
 * order children are added must therefore match the indexes those delegates use.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Master page class for the layout at ~/Main.master; members it reads at render time
    /// (PageHeader, GetItemCssClass, GetSelectedApplicationPath, mainForm, cphMain, cphActions)
    /// belong to Main.
    /// </summary>
    public class main_master : Main {
        
        /// <summary>
        /// Holds the content template for the cphMain placeholder; filled from ContentTemplates
        /// when the tree is built, or earlier through the Template_cphMain setter.
        /// </summary>
        private System.Web.UI.ITemplate __Template_cphMain;
        
        private System.Web.UI.ITemplate __Template_cphActions;
        
        /// <summary>
        /// Set once the string resource has been read, so later instances skip ReadStringResource
        /// and reuse the cached value.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Static markup blocks for this layout, shared by every instance; WriteUTF8ResourceString
        /// calls read slices of it by offset and length.
        /// </summary>
        private static object __stringResource;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public main_master() {
            // Tells the framework which layout file this class stands for, so relative URLs and
            // content page binding resolve against ~/Main.master.
            this.AppRelativeVirtualPath = "~/Main.master";
            // Only the first instance reads the resource; the flag is plain static state with no
            // lock, so two first requests can both read it, each storing a usable value.
            if ((ASP.main_master.__initialized == false)) {
                ASP.main_master.__stringResource = this.ReadStringResource();
                ASP.main_master.__initialized = true;
            }
            #line 1 ""
            // Registers the placeholder names content pages may target; a content region naming
            // any other placeholder has no place to go.
            this.ContentPlaceHolders.Add("cphmain");
            #line default
            #line 1 ""
            this.ContentPlaceHolders.Add("cphactions");
            #line default
        }
        
        /// <summary>
        /// Single-instance template: it is instantiated once, so controls inside the content region
        /// can be referenced directly as members.
        /// </summary>
        [System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [System.Web.UI.TemplateInstanceAttribute(System.Web.UI.TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_cphMain {
            get {
                return this.__Template_cphMain;
            }
            set {
                this.__Template_cphMain = value;
            }
        }
        
        /// <summary>
        /// Same arrangement as Template_cphMain, for the cphActions region.
        /// </summary>
        [System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [System.Web.UI.TemplateInstanceAttribute(System.Web.UI.TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_cphActions {
            get {
                return this.__Template_cphActions;
            }
            set {
                this.__Template_cphActions = value;
            }
        }
        
        /// <summary>
        /// Builds the page title; its text becomes the title's only child and is what HtmlTitle
        /// renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            #line 26 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line default
            #line 26 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // The literal is added as a parsed child rather than assigned to a Text property, the
            // same way markup inside a title tag would be.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("IIS over Web - TEST"));
            
            #line default
            #line 26 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the charset meta tag; charset is not a typed HtmlMeta property, so it is set as a
        /// raw attribute.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlMeta __BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            #line 28 "c:\projects\iisweb\private\_layouts\approot\main.master"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("charset", "utf-8");
            
            #line default
            #line 28 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the X-UA-Compatible meta tag, combining a raw http-equiv attribute with the
        /// Content property.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlMeta __BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            #line 30 "c:\projects\iisweb\private\_layouts\approot\main.master"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "X-UA-Compatible");
            
            #line default
            #line 30 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__ctrl.Content = "IE=edge";
            
            #line default
            #line 30 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the viewport meta tag through the Name and Content properties.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlMeta __BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            #line 31 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__ctrl.Name = "viewport";
            
            #line default
            #line 31 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__ctrl.Content = "width=device-width, initial-scale=1";
            
            #line default
            #line 31 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the first of six stylesheet links; each link sets Href plus a raw rel attribute
        /// and is added to the head in the order below.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control7() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            #line 33 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Paths are relative, so HtmlLink resolves them against this layout's location at
            // render time.
            @__ctrl.Href = "bootstrap-3.2.0/css/bootstrap-theme.min.css";
            
            #line default
            #line 33 "c:\projects\iisweb\private\_layouts\approot\main.master"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line 33 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Second stylesheet link; the theme sheet above is added first, so in the rendered head it
        /// comes before the base bootstrap sheet.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control8() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            #line 34 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__ctrl.Href = "bootstrap-3.2.0/css/bootstrap.min.css";
            
            #line default
            #line 34 "c:\projects\iisweb\private\_layouts\approot\main.master"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line 34 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Site stylesheet, added after both bootstrap sheets so its rules follow them in cascade
        /// order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control9() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            #line 36 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__ctrl.Href = "css/site.css";
            
            #line default
            #line 36 "c:\projects\iisweb\private\_layouts\approot\main.master"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line 36 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Splitter plugin stylesheet.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control10() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            #line 37 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__ctrl.Href = "jquery/jqsplitter/splitter.css";
            
            #line default
            #line 37 "c:\projects\iisweb\private\_layouts\approot\main.master"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line 37 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// File manager stylesheet.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control11() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            #line 38 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__ctrl.Href = "css/filemanager.css";
            
            #line default
            #line 38 "c:\projects\iisweb\private\_layouts\approot\main.master"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line 38 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Data tables stylesheet, the last link and the head's tenth child (index 9).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control12() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            #line 39 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__ctrl.Href = "jquery/datatables/dataTables.bootstrap.css";
            
            #line default
            #line 39 "c:\projects\iisweb\private\_layouts\approot\main.master"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line 39 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head control and its ten children in a fixed order: index 0 title, 1 to 3
        /// meta tags, 4 to 9 stylesheet links.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The head is created with tag name "head" so it renders as a head element; pages can
            // reach it through Page.Header.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1;
            __ctrl1 = this.__BuildControl__control3();
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // One parser accessor is reused for every child, so each AddParsedSubObject call
            // appends to the head's Controls in sequence.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Title added first, which makes it Controls[0] for the render delegate.
            @__parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlMeta __ctrl2;
            __ctrl2 = this.__BuildControl__control4();
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__parser.AddParsedSubObject(__ctrl2);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlMeta __ctrl3;
            __ctrl3 = this.__BuildControl__control5();
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__parser.AddParsedSubObject(__ctrl3);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlMeta __ctrl4;
            __ctrl4 = this.__BuildControl__control6();
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__parser.AddParsedSubObject(__ctrl4);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlLink __ctrl5;
            __ctrl5 = this.__BuildControl__control7();
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__parser.AddParsedSubObject(__ctrl5);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlLink __ctrl6;
            __ctrl6 = this.__BuildControl__control8();
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__parser.AddParsedSubObject(__ctrl6);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlLink __ctrl7;
            __ctrl7 = this.__BuildControl__control9();
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__parser.AddParsedSubObject(__ctrl7);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlLink __ctrl8;
            __ctrl8 = this.__BuildControl__control10();
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__parser.AddParsedSubObject(__ctrl8);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlLink __ctrl9;
            __ctrl9 = this.__BuildControl__control11();
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__parser.AddParsedSubObject(__ctrl9);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlLink __ctrl10;
            __ctrl10 = this.__BuildControl__control12();
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__parser.AddParsedSubObject(__ctrl10);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Replaces the head's default rendering with __Render__control2, which walks the
            // children by index; adding, removing or reordering a child above requires the same
            // change there.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control2));
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders the head's ten children in order, then writes static markup and the form's
        /// client id; the method runs while the tree is rendered, after __BuildControlTree has
        /// assigned mainForm.
        /// </summary>
        private void __Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Index 0 is the title built by __BuildControl__control3.
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            parameterContainer.Controls[1].RenderControl(__w);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            parameterContainer.Controls[2].RenderControl(__w);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            parameterContainer.Controls[3].RenderControl(__w);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            parameterContainer.Controls[4].RenderControl(__w);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            parameterContainer.Controls[5].RenderControl(__w);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            parameterContainer.Controls[6].RenderControl(__w);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            parameterContainer.Controls[7].RenderControl(__w);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            parameterContainer.Controls[8].RenderControl(__w);
            
            #line default
            #line 25 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Index 9, the data tables stylesheet; with exactly ten children, a higher index here
            // would throw ArgumentOutOfRangeException.
            parameterContainer.Controls[9].RenderControl(__w);
            
            #line default
            #line 26 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Writes a fixed block of static markup from the string resource, starting at the
            // given offset with the given length; the final argument marks the slice as
            // ASCII-only.
            this.WriteUTF8ResourceString(__w, 84094, 1099, true);
            
            #line default
            #line 69 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Emits the form's rendered id into the markup around it, so client script can find
            // the form even if naming containers change the id.
            __w.Write(mainForm.ClientID);
            
            #line default
            #line 70 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Writes the next block of static markup, continuing from the end of the previous
            // slice.
            this.WriteUTF8ResourceString(__w, 85193, 1097, true);
        }
        
        /// <summary>
        /// ASP.NET AJAX requires one ScriptManager inside the server form, ahead of controls that
        /// depend on it; this is the form's first child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.ScriptManager __BuildControl__control13() {
            System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the sites panel user control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private web_parts_sites_sitespanel_ascx __BuildControl__control14() {
            web_parts_sites_sitespanel_ascx @__ctrl;
            @__ctrl = new web_parts_sites_sitespanel_ascx();
            // Because the control is created with new rather than loaded from its file, this call
            // binds it to the hosting page and builds its own control tree before it joins the
            // form.
            @__ctrl.InitializeAsUserControl(this.Page);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the cphMain placeholder and fills it with the content page's template, or with
        /// default content when none is supplied.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlcphMain() {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Stores the placeholder in the cphMain member so other code can reach it before or
            // after the template is instantiated.
            this.cphMain = @__ctrl;
            
            #line default
            #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // The ID must match the key used to look up the template just below.
            @__ctrl.ID = "cphMain";
            
            #line default
            #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // When ContentTemplates is null the field keeps whatever the Template_cphMain setter
            // stored; otherwise a content page without a cphMain region sets it to null.
            if ((this.ContentTemplates != null)) {
                #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
                this.__Template_cphMain = ((System.Web.UI.ITemplate)(this.ContentTemplates["cphMain"]));
            }
            #line default
            #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
            if ((this.__Template_cphMain != null)) {
                #line default
                #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
                // Instantiates the content page's controls inside the placeholder, so they join
                // this master's control tree.
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_cphMain);
            }
            else {
                #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
                System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
                
                #line default
                #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
                // Default content when no page supplies this region: only whitespace.
                @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t\t\t"));
                
                #line default
                #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
            }
            #line default
            #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the cphActions placeholder, following the same rules as __BuildControlcphMain.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlcphActions() {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            #line 95 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Stores the placeholder in the cphActions member before it is filled.
            this.cphActions = @__ctrl;
            
            #line default
            #line 95 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__ctrl.ID = "cphActions";
            
            #line default
            #line 95 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // When ContentTemplates is null any template set through Template_cphActions is kept.
            if ((this.ContentTemplates != null)) {
                #line 95 "c:\projects\iisweb\private\_layouts\approot\main.master"
                this.__Template_cphActions = ((System.Web.UI.ITemplate)(this.ContentTemplates["cphActions"]));
            }
            #line default
            #line 95 "c:\projects\iisweb\private\_layouts\approot\main.master"
            if ((this.__Template_cphActions != null)) {
                #line default
                #line 95 "c:\projects\iisweb\private\_layouts\approot\main.master"
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_cphActions);
            }
            else {
                #line 95 "c:\projects\iisweb\private\_layouts\approot\main.master"
                System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
                
                #line default
                #line 95 "c:\projects\iisweb\private\_layouts\approot\main.master"
                // Fallback is whitespace only, so a page without this region leaves the action
                // column empty.
                @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t\t\t"));
                
                #line default
                #line 95 "c:\projects\iisweb\private\_layouts\approot\main.master"
            }
            #line default
            #line 95 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server form with four children in a fixed order: index 0 script manager, 1
        /// sites panel, 2 cphMain, 3 cphActions.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlmainForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // mainForm is assigned here, during tree building, which is why the head's render
            // delegate can read mainForm.ClientID later.
            this.mainForm = @__ctrl;
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__ctrl.ID = "mainForm";
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.ScriptManager __ctrl1;
            __ctrl1 = this.__BuildControl__control13();
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Script manager added first so it is Controls[0] and precedes the placeholders'
            // content.
            @__parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            web_parts_sites_sitespanel_ascx __ctrl2;
            __ctrl2 = this.__BuildControl__control14();
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Sites panel becomes Controls[1].
            @__parser.AddParsedSubObject(__ctrl2);
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.WebControls.ContentPlaceHolder __ctrl3;
            __ctrl3 = this.__BuildControlcphMain();
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // cphMain becomes Controls[2]; its content has already been instantiated, so the
            // page's controls are in the tree when the form joins it.
            @__parser.AddParsedSubObject(__ctrl3);
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.WebControls.ContentPlaceHolder __ctrl4;
            __ctrl4 = this.__BuildControlcphActions();
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // cphActions becomes Controls[3].
            @__parser.AddParsedSubObject(__ctrl4);
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Form rendering goes through __RendermainForm, which depends on the four indexes
            // above.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RendermainForm));
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders the form body: children by index, with static layout markup, the page header,
        /// the navigation menu and the selected application path written between them.
        /// </summary>
        private void __RendermainForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            __w.Write("\r\n\t\t");
            
            #line default
            #line 65 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Script manager output comes before any layout markup.
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line 66 "c:\projects\iisweb\private\_layouts\approot\main.master"
            this.WriteUTF8ResourceString(__w, 86290, 1399, true);
            
            #line default
            #line 76 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // PageHeader is written twice, here and after the next static block; both are plain
            // writes, so its value goes into the HTML as it stands.
            __w.Write(PageHeader);
            
            #line default
            #line 77 "c:\projects\iisweb\private\_layouts\approot\main.master"
            this.WriteUTF8ResourceString(__w, 87689, 288, true);
            
            #line default
            #line 79 "c:\projects\iisweb\private\_layouts\approot\main.master"
            __w.Write(PageHeader);
            
            #line default
            #line 79 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Closes the header element, opens the menu list and starts the first link, leaving
            // its class attribute open for the value written next.
            __w.Write("</h3>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"list-group\">\r\n\t\t\t\t\t\t\t<a href=\"ManageModules.aspx\" class=\'");
            
            #line default
            #line 81 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Each menu link's class comes from GetItemCssClass for its item type, so one item can
            // be styled as current; the three links use Server, ApplicationPools and Sites in that
            // order.
            __w.Write(GetItemCssClass(Main.ManageItemType.Server));
            
            #line default
            #line 81 "c:\projects\iisweb\private\_layouts\approot\main.master"
            __w.Write("\'>Manage Server</a>\r\n\t\t\t\t\t\t\t<a href=\"AppPools.aspx\" class=\'");
            
            #line default
            #line 82 "c:\projects\iisweb\private\_layouts\approot\main.master"
            __w.Write(GetItemCssClass(Main.ManageItemType.ApplicationPools));
            
            #line default
            #line 82 "c:\projects\iisweb\private\_layouts\approot\main.master"
            __w.Write("\'>Manage Application Pools</a>\r\n\t\t\t\t\t\t\t<a href=\"SitesOverview.aspx\" class=\'");
            
            #line default
            #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
            __w.Write(GetItemCssClass(Main.ManageItemType.Sites));
            
            #line default
            #line 83 "c:\projects\iisweb\private\_layouts\approot\main.master"
            __w.Write("\'>Manage Sites</a>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t<div class=\"panel panel-default\">\r\n\t\t\t\t\t\t<div class=\"panel-heading\">\r\n\t\t\t\t\t\t\t<h3 class=\"panel-title\">Sites</h3>\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div class=\"list-group\">\r\n\r\n\t\t\t\t\t\t\t");
            
            #line default
            #line 91 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Index 1, the sites panel, renders inside the Sites list group opened just above.
            parameterContainer.Controls[1].RenderControl(__w);
            
            #line default
            #line 91 "c:\projects\iisweb\private\_layouts\approot\main.master"
            this.WriteUTF8ResourceString(__w, 87977, 293, true);
            
            #line default
            #line 95 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Index 2, the main content region.
            parameterContainer.Controls[2].RenderControl(__w);
            
            #line default
            #line 99 "c:\projects\iisweb\private\_layouts\approot\main.master"
            __w.Write("\r\n\t\t\t\t</div>\r\n\r\n\t\t\t\t<div class=\"col-md-2 col-sm-3\">\r\n\t\t\t\t\t");
            
            #line default
            #line 102 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Index 3, the action region, renders in a separate narrow column.
            parameterContainer.Controls[3].RenderControl(__w);
            
            #line default
            #line 103 "c:\projects\iisweb\private\_layouts\approot\main.master"
            this.WriteUTF8ResourceString(__w, 88270, 264, true);
            
            #line default
            #line 118 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Writes the selected application path between two static blocks, for use by the
            // markup around it.
            __w.Write(GetSelectedApplicationPath());
            
            #line default
            #line 119 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Final static block, which closes the form body's layout.
            this.WriteUTF8ResourceString(__w, 88534, 385, true);
        }
        
        /// <summary>
        /// Adds the page's top-level children in document order: leading markup, head, body opening
        /// markup, form, closing markup; nothing else renders these, so their order is their output
        /// order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(main_master __ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            
            #line default
            #line 5 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Leading literal carries the doctype and the opening html tag.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\r\n<!DOCTYPE html>\r\n\r\n<html lang=\"en\">\r\n"));
            
            #line default
            #line 24 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlHead __ctrl1;
            // The head is built whole, children and render delegate included, before it is
            // attached.
            __ctrl1 = this.__BuildControl__control2();
            
            #line default
            #line 24 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line 41 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Opens the body between the head and the form.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n\t"));
            
            #line default
            #line 64 "c:\projects\iisweb\private\_layouts\approot\main.master"
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            // Building the form also builds both placeholders, so content page templates are
            // instantiated here.
            __ctrl2 = this.__BuildControlmainForm();
            
            #line default
            #line 64 "c:\projects\iisweb\private\_layouts\approot\main.master"
            @__parser.AddParsedSubObject(__ctrl2);
            
            #line default
            #line 129 "c:\projects\iisweb\private\_layouts\approot\main.master"
            // Closes body and html after the form.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n\r\n\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Runs when the framework initializes the master; the string resource pointer must be set
        /// before the tree is built and rendered because every WriteUTF8ResourceString call reads
        /// from it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base initialization runs first so framework setup is done before children are added.
            base.FrameworkInitialize();
            // Offset 0 means the offsets passed to WriteUTF8ResourceString are counted from the
            // start of the cached resource.
            this.SetStringResourcePointer(ASP.main_master.__stringResource, 0);
            this.__BuildControlTree(this);
        }
    }
}
