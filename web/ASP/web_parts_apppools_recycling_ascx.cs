/*
 * Builds and renders a modal dialog for pool recycling settings. It holds checkbox and text box
 * pairs for a minute interval, a request count, specific clock times, and virtual and private
 * memory limits in KB, plus eight logging checkboxes, a hidden error box and an OK button.
 * FrameworkInitialize points the control at a shared string resource and calls __BuildControlTree,
 * which adds one UpdatePanel whose content template, __BuildControl__control2, creates the
 * children in a fixed order. Each __BuildControl method creates one control, stores it in its
 * field, and sets its properties and event wiring. The two render methods stream HTML from slices
 * of the string resource (by offset and length) and render children by their index in the
 * container. So the order in which children are added and the indices used while rendering must
 * always change together.
 */
namespace ASP {
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Microsoft.Web.Administration;
    using System.Management.Automation;
    
    
    /// <summary>
    /// User control that builds the dialog's control tree on top of its base type. It fills
    /// inherited fields such as hfSelectedAppPool, cbTimeInterval and btnOk, and subscribes handler
    /// methods named tbTimeInterval_TextChanged, btnOk_Click and so on to their controls' events.
    /// </summary>
    public class web_parts_apppools_recycling_ascx : web_parts_AppPools_Recycling {
        
        /// <summary>
        /// Becomes true once the shared string resource has been read. It is static, so one read
        /// serves every instance of this control type for the life of the application domain.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// String resource shared by all instances. The render methods copy HTML out of it by
        /// offset and length through WriteUTF8ResourceString, so the offsets they use only make
        /// sense against this resource.
        /// </summary>
        private static object __stringResource;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public web_parts_apppools_recycling_ascx() {
            // Sets the virtual path the control reports as its own, relative to the application
            // root.
            this.AppRelativeVirtualPath = "~/web-parts/AppPools/Recycling.ascx";
            // Only the first construction reads the resource. Every later instance finds
            // __initialized already true and reuses the static copy, so constructing many controls
            // costs one read.
            if ((web_parts_apppools_recycling_ascx.__initialized == false)) {
                web_parts_apppools_recycling_ascx.__stringResource = this.ReadStringResource();
                web_parts_apppools_recycling_ascx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates a hidden field whose value starts as "0" and travels with each postback.
        /// ClientIDMode.Static makes its rendered id exactly hfRecycleAppPoolSelTab, so client
        /// script can address it without any naming-container prefix.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhfRecycleAppPoolSelTab() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hfRecycleAppPoolSelTab = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hfRecycleAppPoolSelTab";
            @__ctrl.Value = "0";
            @__ctrl.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field with no initial value and the default client id mode. Unlike
        /// hfRecycleAppPoolSelTab, its rendered id can carry the prefixes of the naming containers
        /// around it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhfSelectedAppPool() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hfSelectedAppPool = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hfSelectedAppPool";
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the interval condition. It is the only condition checkbox that starts
        /// checked. AutoPostBack makes the browser post back as soon as it is toggled, so server
        /// code can react before OK is pressed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbTimeInterval() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbTimeInterval = @__ctrl;
            @__ctrl.TemplateControl = this;
            // ApplyStyleSheetSkin applies any style sheet skin from the page theme first, so the
            // properties assigned after it win over the skin's values.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbTimeInterval";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Text box for the interval in minutes, defaulting to 1740 (four characters). MaxLength 6
        /// caps typed input at six characters, so the largest all-digit value a user can type is
        /// 999999.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltbTimeInterval() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.tbTimeInterval = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.AutoPostBack = true;
            @__ctrl.CssClass = "form-control";
            @__ctrl.ID = "tbTimeInterval";
            // The default 1740 is what the first render shows before any postback changes it.
            @__ctrl.Text = "1740";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "return isNumberPressed(event);");
            @__ctrl.MaxLength = 6;
            // TextChanged is raised on the postback after the text differs from its previous
            // value, and AutoPostBack makes that postback happen as soon as the box loses focus
            // after an edit.
            @__ctrl.TextChanged += new System.EventHandler(this.tbTimeInterval_TextChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Request-count condition, unchecked by default. Toggling it posts back at once because of
        /// AutoPostBack.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbNumRequests() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbNumRequests = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbNumRequests";
            @__ctrl.AutoPostBack = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Request-count text box with the same digits-only keypress filter. Ten characters allow
        /// values up to 9999999999, which is beyond the Int32 maximum of 2147483647.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltbNumRequests() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.tbNumRequests = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "form-control";
            @__ctrl.ID = "tbNumRequests";
            @__ctrl.AutoPostBack = true;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "return isNumberPressed(event);");
            @__ctrl.MaxLength = 10;
            // An edit followed by leaving the box posts back and runs tbNumRequests_TextChanged on
            // this control.
            @__ctrl.TextChanged += new System.EventHandler(this.tbNumRequests_TextChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Specific-times condition, unchecked by default. It posts back when toggled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbSpecificTimes() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbSpecificTimes = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbSpecificTimes";
            @__ctrl.AutoPostBack = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Free-text box for clock times. It has no keypress filter and no MaxLength. The tooltip
        /// attributes and title show users the expected input: several times separated by
        /// semicolons, in 24-hour or AM/PM form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltbSpecificTimes() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.tbSpecificTimes = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "form-control";
            @__ctrl.ID = "tbSpecificTimes";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("data-toggle", "tooltip");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("data-placement", "top");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("title", "Example: 20:00; 0:00; 10:30 PM");
            @__ctrl.AutoPostBack = true;
            // Editing the times and leaving the box posts back and runs
            // tbSpecificTimes_TextChanged.
            @__ctrl.TextChanged += new System.EventHandler(this.tbSpecificTimes_TextChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Virtual memory condition, unchecked by default. It posts back when toggled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbVirtualMemoryUsage() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbVirtualMemoryUsage = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbVirtualMemoryUsage";
            @__ctrl.AutoPostBack = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Virtual memory limit, labelled in KB in the rendered markup. Typing is filtered by
        /// isNumberPressed and limited to 10 characters, so up to 9999999999 KB can be entered.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltbVirtualMemoryUsage() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.tbVirtualMemoryUsage = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "form-control";
            @__ctrl.ID = "tbVirtualMemoryUsage";
            @__ctrl.AutoPostBack = true;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "return isNumberPressed(event);");
            @__ctrl.MaxLength = 10;
            // Edits post back and run tbVirtualMemoryUsage_TextChanged.
            @__ctrl.TextChanged += new System.EventHandler(this.tbVirtualMemoryUsage_TextChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Private memory condition, unchecked by default. It posts back when toggled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbPrivateMemoryUsage() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbPrivateMemoryUsage = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbPrivateMemoryUsage";
            @__ctrl.AutoPostBack = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Private memory limit in KB, with the same digits-only keypress filter and 10-character
        /// limit as the virtual memory box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltbPrivateMemoryUsage() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.tbPrivateMemoryUsage = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "form-control";
            @__ctrl.ID = "tbPrivateMemoryUsage";
            @__ctrl.AutoPostBack = true;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "return isNumberPressed(event);");
            @__ctrl.MaxLength = 10;
            // Edits post back and run tbPrivateMemoryUsage_TextChanged.
            @__ctrl.TextChanged += new System.EventHandler(this.tbPrivateMemoryUsage_TextChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Logging checkbox for interval-based recycles. It has no AutoPostBack, so its state
        /// reaches the server only with the next postback from another control, such as OK.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbLogRegularTimeIntervals() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbLogRegularTimeIntervals = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbLogRegularTimeIntervals";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the label that wraps cbLogRegularTimeIntervals. AssociatedControlID makes the
        /// Label render as an HTML label element tied to the checkbox. The checkbox is added as the
        /// label's own child, not as a child of the template container.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblcbLogRegularTimeIntervals() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblcbLogRegularTimeIntervals = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.AssociatedControlID = "cbLogRegularTimeIntervals";
            @__ctrl.ID = "lblcbLogRegularTimeIntervals";
            System.Web.UI.WebControls.CheckBox __ctrl1;
            __ctrl1 = this.__BuildControlcbLogRegularTimeIntervals();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // A Label that has child controls renders those children instead of its Text. Adding
            // the checkbox first puts the box before the caption inside the label element.
            __parser.AddParsedSubObject(__ctrl1);
            // The caption literal keeps the whitespace of the markup layout, which the browser
            // collapses when displaying it.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    Regular time intervals\r\n                                    " +
                            "            "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Logging checkbox for scheduled-time recycles. There is no AutoPostBack, so its value is
        /// read only on a later postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbLogScheduledTimes() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbLogScheduledTimes = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbLogScheduledTimes";
            return @__ctrl;
        }
        
        /// <summary>
        /// Label wrapping cbLogScheduledTimes, built the same way as the interval logging label:
        /// checkbox first, then caption.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblcbLogScheduledTimes() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblcbLogScheduledTimes = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.AssociatedControlID = "cbLogScheduledTimes";
            @__ctrl.ID = "lblcbLogScheduledTimes";
            System.Web.UI.WebControls.CheckBox __ctrl1;
            __ctrl1 = this.__BuildControlcbLogScheduledTimes();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    Scheduled time(s)\r\n               " +
                            "                                 "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Logging checkbox for virtual memory recycles. It does not post back by itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbLogVirtualMemoryUsage() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbLogVirtualMemoryUsage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbLogVirtualMemoryUsage";
            return @__ctrl;
        }
        
        /// <summary>
        /// Label wrapping cbLogVirtualMemoryUsage; the checkbox renders inside the label before its
        /// caption.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblcbLogVirtualMemoryUsage() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblcbLogVirtualMemoryUsage = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.AssociatedControlID = "cbLogVirtualMemoryUsage";
            @__ctrl.ID = "lblcbLogVirtualMemoryUsage";
            System.Web.UI.WebControls.CheckBox __ctrl1;
            __ctrl1 = this.__BuildControlcbLogVirtualMemoryUsage();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    Virtual memory usage\r\n             " +
                            "                                   "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Logging checkbox for private memory recycles. It does not post back by itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbLogPrivateMemoryUsage() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbLogPrivateMemoryUsage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbLogPrivateMemoryUsage";
            return @__ctrl;
        }
        
        /// <summary>
        /// Label wrapping cbLogPrivateMemoryUsage, following the same checkbox-then-caption order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblcbLogPrivateMemoryUsage() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblcbLogPrivateMemoryUsage = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.AssociatedControlID = "cbLogPrivateMemoryUsage";
            @__ctrl.ID = "lblcbLogPrivateMemoryUsage";
            System.Web.UI.WebControls.CheckBox __ctrl1;
            __ctrl1 = this.__BuildControlcbLogPrivateMemoryUsage();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    Private memory usage\r\n      " +
                            "                                          "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Logging checkbox for request-count recycles. It does not post back by itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbLogNumOfRequests() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbLogNumOfRequests = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbLogNumOfRequests";
            return @__ctrl;
        }
        
        /// <summary>
        /// Label wrapping cbLogNumOfRequests.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblcbLogNumOfRequests() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblcbLogNumOfRequests = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.AssociatedControlID = "cbLogNumOfRequests";
            @__ctrl.ID = "lblcbLogNumOfRequests";
            System.Web.UI.WebControls.CheckBox __ctrl1;
            __ctrl1 = this.__BuildControlcbLogNumOfRequests();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    Number of requests\r\n          " +
                            "                                      "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Logging checkbox for on-demand recycles. It does not post back by itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbLogOnDemand() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbLogOnDemand = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbLogOnDemand";
            return @__ctrl;
        }
        
        /// <summary>
        /// Same wrapping pattern, but this label has no ID and no field. Code can reach the
        /// checkbox through cbLogOnDemand but cannot reach the label except by its index in the
        /// container.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControl__control3() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.AssociatedControlID = "cbLogOnDemand";
            System.Web.UI.WebControls.CheckBox __ctrl1;
            __ctrl1 = this.__BuildControlcbLogOnDemand();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    On-demand\r\n                       " +
                            "                 "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Logging checkbox for recycles after configuration changes. It does not post back by
        /// itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbLogConfigurationChanged() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbLogConfigurationChanged = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbLogConfigurationChanged";
            return @__ctrl;
        }
        
        /// <summary>
        /// Label without ID or field that wraps cbLogConfigurationChanged; only the checkbox is
        /// reachable through a field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControl__control4() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.AssociatedControlID = "cbLogConfigurationChanged";
            System.Web.UI.WebControls.CheckBox __ctrl1;
            __ctrl1 = this.__BuildControlcbLogConfigurationChanged();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    Configuration changes\r\n " +
                            "                                               "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Logging checkbox for unhealthy-ISAPI recycles. It does not post back by itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlcbLogUnhealthyIsapi() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbLogUnhealthyIsapi = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbLogUnhealthyIsapi";
            return @__ctrl;
        }
        
        /// <summary>
        /// Label without ID or field that wraps cbLogUnhealthyIsapi; only the checkbox is reachable
        /// through a field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControl__control5() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.AssociatedControlID = "cbLogUnhealthyIsapi";
            System.Web.UI.WebControls.CheckBox __ctrl1;
            __ctrl1 = this.__BuildControlcbLogUnhealthyIsapi();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    Unhealthy ISAPI\r\n                  " +
                            "                              "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Literal that receives error text. It sits inside phErrors, so whatever it holds shows
        /// only when phErrors is visible.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Literal __BuildControllitErrors() {
            System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Literal();
            this.litErrors = @__ctrl;
            @__ctrl.ID = "litErrors";
            return @__ctrl;
        }
        
        /// <summary>
        /// Error area made of three children: the opening alert div with a 20px top margin,
        /// litErrors, and the closing div. Showing an error therefore means both setting litErrors
        /// and making this placeholder visible.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.PlaceHolder __BuildControlphErrors() {
            System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.PlaceHolder();
            this.phErrors = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "phErrors";
            // A hidden PlaceHolder renders none of its children, so the alert div is left out of
            // the HTML entirely until Visible becomes true.
            @__ctrl.Visible = false;
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        <div class=\"alert alert-danger\" style=\"margin-top: 20p" +
                            "x\">\r\n                            "));
            System.Web.UI.WebControls.Literal __ctrl1;
            __ctrl1 = this.__BuildControllitErrors();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// OK button. Clicking it posts the form back and runs btnOk_Click. Because it sits inside
        /// the UpdatePanel, which treats its children as triggers by default, the click causes an
        /// asynchronous postback of the panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnOk() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnOk = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "btn btn-primary";
            @__ctrl.ID = "btnOk";
            @__ctrl.Text = "OK";
            @__ctrl.Click += new System.EventHandler(this.btnOk_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the UpdatePanel's content container. It builds all 22 top-level children first,
        /// then adds them in one pass. That order fixes the indices 0 to 21 that __Render__control2
        /// uses, so inserting, removing or reordering a child here needs the matching change there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control2(System.Web.UI.Control __ctrl) {
            System.Web.UI.WebControls.HiddenField __ctrl1;
            __ctrl1 = this.__BuildControlhfRecycleAppPoolSelTab();
            System.Web.UI.WebControls.HiddenField __ctrl2;
            __ctrl2 = this.__BuildControlhfSelectedAppPool();
            System.Web.UI.WebControls.CheckBox __ctrl3;
            __ctrl3 = this.__BuildControlcbTimeInterval();
            System.Web.UI.WebControls.TextBox __ctrl4;
            __ctrl4 = this.__BuildControltbTimeInterval();
            System.Web.UI.WebControls.CheckBox __ctrl5;
            __ctrl5 = this.__BuildControlcbNumRequests();
            System.Web.UI.WebControls.TextBox __ctrl6;
            __ctrl6 = this.__BuildControltbNumRequests();
            System.Web.UI.WebControls.CheckBox __ctrl7;
            __ctrl7 = this.__BuildControlcbSpecificTimes();
            System.Web.UI.WebControls.TextBox __ctrl8;
            __ctrl8 = this.__BuildControltbSpecificTimes();
            System.Web.UI.WebControls.CheckBox __ctrl9;
            __ctrl9 = this.__BuildControlcbVirtualMemoryUsage();
            System.Web.UI.WebControls.TextBox __ctrl10;
            __ctrl10 = this.__BuildControltbVirtualMemoryUsage();
            System.Web.UI.WebControls.CheckBox __ctrl11;
            __ctrl11 = this.__BuildControlcbPrivateMemoryUsage();
            System.Web.UI.WebControls.TextBox __ctrl12;
            __ctrl12 = this.__BuildControltbPrivateMemoryUsage();
            System.Web.UI.WebControls.Label __ctrl13;
            __ctrl13 = this.__BuildControllblcbLogRegularTimeIntervals();
            System.Web.UI.WebControls.Label __ctrl14;
            __ctrl14 = this.__BuildControllblcbLogScheduledTimes();
            System.Web.UI.WebControls.Label __ctrl15;
            __ctrl15 = this.__BuildControllblcbLogVirtualMemoryUsage();
            System.Web.UI.WebControls.Label __ctrl16;
            __ctrl16 = this.__BuildControllblcbLogPrivateMemoryUsage();
            System.Web.UI.WebControls.Label __ctrl17;
            __ctrl17 = this.__BuildControllblcbLogNumOfRequests();
            System.Web.UI.WebControls.Label __ctrl18;
            __ctrl18 = this.__BuildControl__control3();
            System.Web.UI.WebControls.Label __ctrl19;
            __ctrl19 = this.__BuildControl__control4();
            System.Web.UI.WebControls.Label __ctrl20;
            __ctrl20 = this.__BuildControl__control5();
            System.Web.UI.WebControls.PlaceHolder __ctrl21;
            __ctrl21 = this.__BuildControlphErrors();
            System.Web.UI.WebControls.Button __ctrl22;
            __ctrl22 = this.__BuildControlbtnOk();
            // The eight log checkboxes are absent from this list because each was added inside its
            // label. The labels take indices 12 to 19, phErrors takes 20 and btnOk takes 21.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(__ctrl3);
            __parser.AddParsedSubObject(__ctrl4);
            __parser.AddParsedSubObject(__ctrl5);
            __parser.AddParsedSubObject(__ctrl6);
            __parser.AddParsedSubObject(__ctrl7);
            __parser.AddParsedSubObject(__ctrl8);
            __parser.AddParsedSubObject(__ctrl9);
            __parser.AddParsedSubObject(__ctrl10);
            __parser.AddParsedSubObject(__ctrl11);
            __parser.AddParsedSubObject(__ctrl12);
            __parser.AddParsedSubObject(__ctrl13);
            __parser.AddParsedSubObject(__ctrl14);
            __parser.AddParsedSubObject(__ctrl15);
            __parser.AddParsedSubObject(__ctrl16);
            __parser.AddParsedSubObject(__ctrl17);
            __parser.AddParsedSubObject(__ctrl18);
            __parser.AddParsedSubObject(__ctrl19);
            __parser.AddParsedSubObject(__ctrl20);
            __parser.AddParsedSubObject(__ctrl21);
            __parser.AddParsedSubObject(__ctrl22);
            // Replaces the container's default rendering with __Render__control2, which
            // interleaves static HTML with these children.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control2));
        }
        
        /// <summary>
        /// Writes the modal body and footer. Static HTML comes either from inline literals or from
        /// slices of the shared resource, and each child is rendered by its position in between.
        /// The resource slices are contiguous: 53154 + 392 = 53546 and 53546 + 813 = 54359, so each
        /// slice starts where the previous one ended.
        /// </summary>
        private void __Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(__w, 53154, 392, true);
            // Indices 0 and 1 are the two hidden fields, rendered before the form groups.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n                    ");
            parameterContainer.Controls[1].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 53546, 813, true);
            // The checkbox's ClientID is written between quotes closed by the next literal, the
            // same way the label for attribute is built for the later checkboxes. Using ClientID
            // rather than the server ID keeps the match when naming containers add prefixes.
            __w.Write(this.cbTimeInterval.ClientID);
            __w.Write("\'>\r\n                                        ");
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("\r\n                                        Regular time intervals (in minutes):\r\n      " +
                    "                              </label>\r\n                                </div>\r\n        " +
                    "                        ");
            // Index 3 is tbTimeInterval, rendered after its checkbox's label block.
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("\r\n                            </div>\r\n\r\n                            <div class=\"fo" +
                    "rm-group\">\r\n                                <div class=\"checkbox\">\r\n               " +
                    "                     <label for=\'");
            // Here the preceding literal ends with a label for attribute opened by a single quote,
            // so the ClientID becomes its value and the next literal closes it.
            __w.Write(this.cbNumRequests.ClientID);
            __w.Write("\'>\r\n                                        ");
            parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("\r\n                                        Fixed number of requests:\r\n                " +
                    "                    </label>\r\n                                </div>\r\n              " +
                    "                  ");
            // Index 5 is tbNumRequests.
            parameterContainer.Controls[5].RenderControl(__w);
            __w.Write("\r\n                            </div>\r\n\r\n                            <div class=\"fo" +
                    "rm-group\">\r\n                                <div class=\"checkbox\">\r\n               " +
                    "                     <label for=\'");
            __w.Write(this.cbSpecificTimes.ClientID);
            __w.Write("\'>\r\n                                        ");
            parameterContainer.Controls[6].RenderControl(__w);
            __w.Write("\r\n                                        Specific times:\r\n                              " +
                    "      </label>\r\n                                </div>\r\n                               " +
                    " ");
            // Index 7 is tbSpecificTimes.
            parameterContainer.Controls[7].RenderControl(__w);
            // The 311-length slice starts at 54359, right where the 813-length slice from 53546
            // ended.
            this.WriteUTF8ResourceString(__w, 54359, 311, true);
            __w.Write(this.cbVirtualMemoryUsage.ClientID);
            __w.Write("\'>\r\n                                        ");
            parameterContainer.Controls[8].RenderControl(__w);
            __w.Write("\r\n                                        Virtual memory usage (in KB):\r\n               " +
                    "                     </label>\r\n                                </div>\r\n              " +
                    "                  ");
            // Index 9 is tbVirtualMemoryUsage.
            parameterContainer.Controls[9].RenderControl(__w);
            __w.Write("\r\n                            </div>\r\n\r\n                            <div class=\"fo" +
                    "rm-group\">\r\n                                <div class=\"checkbox\">\r\n               " +
                    "                     <label for=\'");
            __w.Write(this.cbPrivateMemoryUsage.ClientID);
            __w.Write("\'>\r\n                                        ");
            parameterContainer.Controls[10].RenderControl(__w);
            __w.Write("\r\n                                        Private memory usage (in KB):\r\n              " +
                    "                      </label>\r\n                                </div>\r\n             " +
                    "                   ");
            // Index 11 is tbPrivateMemoryUsage, the last condition text box.
            parameterContainer.Controls[11].RenderControl(__w);
            // From index 12 on, each logging label alternates with a resource slice. For example,
            // the slices at 55544 and 56209 both have length 282, and 56874 + 832 = 57706 leads
            // straight into the next slice.
            this.WriteUTF8ResourceString(__w, 54670, 874, true);
            parameterContainer.Controls[12].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 55544, 282, true);
            parameterContainer.Controls[13].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 55826, 383, true);
            parameterContainer.Controls[14].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 56209, 282, true);
            parameterContainer.Controls[15].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 56491, 383, true);
            parameterContainer.Controls[16].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 56874, 832, true);
            parameterContainer.Controls[17].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 57706, 384, true);
            parameterContainer.Controls[18].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 58090, 384, true);
            parameterContainer.Controls[19].RenderControl(__w);
            // 58474 + 443 = 58917 ends the body's resource range exactly where
            // __Render__control1's slice begins.
            this.WriteUTF8ResourceString(__w, 58474, 443, true);
            parameterContainer.Controls[20].RenderControl(__w);
            __w.Write("\r\n\r\n                </div>\r\n\r\n                <div class=\"modal-footer\">\r\n       " +
                    "             ");
            // Index 21, btnOk, is the only server control in the footer.
            parameterContainer.Controls[21].RenderControl(__w);
            // The Cancel button is type="button", so it never submits the form and has no server
            // handler.
            __w.Write("\r\n                    <button type=\"button\" class=\"btn btn-default\" data-dismiss=\"mo" +
                    "dal\">Cancel</button>\r\n                </div>\r\n\r\n            ");
        }
        
        /// <summary>
        /// UpdatePanel that contains every control built above, so their postbacks can refresh just
        /// this panel when partial rendering is active. Its content is created on demand by
        /// __BuildControl__control2 through the compiled template builder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel __BuildControlupdPnlRecycleAppPool() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.updPnlRecycleAppPool = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control2));
            @__ctrl.ID = "updPnlRecycleAppPool";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "modal-content");
            // Static id mode fixes the panel's client id as updPnlRecycleAppPool, whatever
            // containers surround this control.
            @__ctrl.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            return @__ctrl;
        }
        
        /// <summary>
        /// Root of the build. The control itself gets a single child, the UpdatePanel, at index 0,
        /// which __Render__control1 relies on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(web_parts_apppools_recycling_ascx __ctrl) {
            System.Web.UI.UpdatePanel __ctrl1;
            __ctrl1 = this.__BuildControlupdPnlRecycleAppPool();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the outer wrapper: a 2428-length resource slice from offset 58917, then ModalID,
        /// the dialog div, the UpdatePanel (index 0) and the closing tags.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(__w, 58917, 2428, true);
            // ModalID is written just before the quote that starts the next literal, so it becomes
            // the value of an attribute on the element whose class is modal fade.
            __w.Write(this.ModalID);
            __w.Write("\" class=\"modal fade\" tabindex=\"-1\" role=\"dialog\" aria-labelledby=\"recyclepool-moda" +
                    "lLabel\" aria-hidden=\"true\">\r\n    <div class=\"modal-dialog\">\r\n\r\n        ");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n        <!-- /.modal-content -->\r\n    </div>\r\n</div>\r\n");
        }
        
        /// <summary>
        /// Runs the base initialization, then sets the resource pointer that the render methods'
        /// WriteUTF8ResourceString calls read from, then builds the control tree.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Uses the static resource loaded by the constructor, which has already run for this
            // instance when this method is called.
            this.SetStringResourcePointer(web_parts_apppools_recycling_ascx.__stringResource, 0);
            this.__BuildControlTree(this);
        }
    }
}
