    /*
     * Turns the "module" query value into one of the configuration areas and loads that area's
     * user controls into the page. Page_Init calls GetModuleType, picks a details control path and
     * an optional actions path with a switch, and adds the loaded controls to the phMain and
     * phActions placeholders. GetModuleType is a public method that reads only the query string,
     * so it can be called at any point in the request. The placeholders must already exist when
     * Page_Init runs, because it adds children to them directly.
     */
    using System;
    using System.Web;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Loads one configuration-area panel and its optional actions panel at run time, chosen by the
    /// "module" query string.
    /// </summary>
    public partial class ManageModules : WebPartsHolderPage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Holds the area's details control. Page_Init adds exactly one control here whenever a
        /// details path is set, and every case sets one.
        /// </summary>
        protected global::System.Web.UI.WebControls.PlaceHolder phMain;
        
        /// <summary>
        /// Holds the area's actions control. It stays empty for areas whose action path is empty,
        /// such as NETCompilation or MachineKey.
        /// </summary>
        protected global::System.Web.UI.WebControls.PlaceHolder phActions;
        
        /// <summary>
        /// Hides the inherited Profile with a typed view of Context.Profile. The cast throws
        /// InvalidCastException if the profile is of some other type.
        /// </summary>
        new protected System.Web.Profile.DefaultProfile Profile {
            get {
                return (System.Web.Profile.DefaultProfile) Context.Profile;
            }
        }
        
        /// <summary>
        /// Typed view of Context.Application Instance as ASP.global_asax, under the same cast rule
        /// as Profile.
        /// </summary>
        new protected ASP.global_asax ApplicationInstance {
            get {
                return (ASP.global_asax) Context.ApplicationInstance;
            }
        }
        
        /// <summary>
        /// GetModuleType and Page_Init both depend on this list. Every member except Overview has a
        /// lowercase label in GetModuleType, and every member has a case in Page_Init. A new member
        /// needs both, or it can never be chosen or it loads nothing. Overview is reached through
        /// the blank and default paths, not through a label.
        /// </summary>
        public enum ModuleType {
            Overview,
            NETAuthorization,
            NETCompilation,
            NETErrorPages,
            NETGlobalization,
            NETTrustLevels,
            ApplicationSettings,
            ConnectionStrings,
            MachineKey,
            PagesAndControls,
            PagesAndControls_Controls,
            Providers,
            SessionState,
            SMTPEmail,
            Authorization,
            CGI,
            Compression,
            DirectoryBrowsing,
            HTTPRedirect,
            DefaultDocument,
            ErrorPages,
            MIMETypes
        }
        
        /// <summary>
        /// Maps the "module" query value to a ModuleType, ignoring case and surrounding spaces. For
        /// example, " MimeTypes " gives MIMETypes. A missing, blank or unknown value falls back to
        /// Overview and never throws.
        /// </summary>
        public ManageModules.ModuleType GetModuleType() {
            // The QueryString indexer returns null when the key is absent. The next check treats
            // that the same as "" or "   ".
            string module = Request.QueryString["module"];
            if (string.IsNullOrWhiteSpace(module)) {
                return ModuleType.Overview;
            }
            
            // The ToLowerInvariant call does not depend on the server's culture. The case labels
            // must stay lowercase to match.
            switch(module.ToLowerInvariant().Trim()) {
                // The value is lowercased and then trimmed before it is matched. So
                // "NETAuthorization" and " netauthorization" both land on this label.
                case "netauthorization":
                    return ModuleType.NETAuthorization;
                case "netcompilation":
                    return ModuleType.NETCompilation;
                case "neterrorpages":
                    return ModuleType.NETErrorPages;
                case "netglobalization":
                    return ModuleType.NETGlobalization;
                case "nettrustlevels":
                    return ModuleType.NETTrustLevels;
                case "applicationsettings":
                    return ModuleType.ApplicationSettings;
                case "connectionstrings":
                    return ModuleType.ConnectionStrings;
                case "machinekey":
                    return ModuleType.MachineKey;
                case "pagesandcontrols":
                    return ModuleType.PagesAndControls;
                // This must stay its own case, because it loads a different pair of controls from
                // "pagesandcontrols".
                case "pagesandcontrols_controls":
                    return ModuleType.PagesAndControls_Controls;
                case "providers":
                    return ModuleType.Providers;
                case "sessionstate":
                    return ModuleType.SessionState;
                case "smtpemail":
                    return ModuleType.SMTPEmail;
                case "authorization":
                    return ModuleType.Authorization;
                case "cgi":
                    return ModuleType.CGI;
                    case "compression":
                    return ModuleType.Compression;
                case "directorybrowsing":
                    return ModuleType.DirectoryBrowsing;
                case "httpredirect":
                    return ModuleType.HTTPRedirect;
                case "defaultdocument":
                    return ModuleType.DefaultDocument;
                case "errorpages":
                    return ModuleType.ErrorPages;
                case "mimetypes":
                    return ModuleType.MIMETypes;
                // Any value with no exact label ends up here. For example, "mime-types" with a
                // hyphen, or "overview" itself, gives Overview.
                default:
                    return ModuleType.Overview;
            }
        }
        
        /// <summary>
        /// The controls are loaded in Init rather than Load so they exist before view state and
        /// posted data are restored. Otherwise their postbacks would be lost.
        /// </summary>
        protected void Page_Init(object sender, System.EventArgs e) {
            // The result is always a named member, because GetModuleType returns only from its
            // labels or from its fallbacks.
            ModuleType type = GetModuleType();
            // Both paths start empty so that the length checks at the end work even when a case
            // leaves one of them unset.
            string moduleFile = string.Empty;
            string actionFile = string.Empty;
            
            // Every enum member needs a case here. A member with no case leaves both paths empty,
            // so the page renders no panel.
            switch(type) {
                // The Overview controls live in ModulesOverview, beside the Modules folder rather
                // than under it.
                case ModuleType.Overview:
                    moduleFile = "ModulesOverview/Details.ascx";
                    actionFile = "ModulesOverview/Actions.ascx";
                    break;
                case ModuleType.NETAuthorization:
                    moduleFile = "Modules/NETAuthorization/Details.ascx";
                    actionFile = "Modules/NETAuthorization/Actions.ascx";
                    break;
                case ModuleType.NETCompilation:
                    moduleFile = "Modules/NETCompilation/Details.ascx";
                    // An empty action path means this area has no actions panel, and the check
                    // below skips loading one.
                    actionFile = string.Empty;
                    break;
                case ModuleType.NETErrorPages:
                    moduleFile = "Modules/NETErrorPages/Details.ascx";
                    actionFile = "Modules/NETErrorPages/Actions.ascx";
                    break;
                case ModuleType.NETGlobalization:
                    moduleFile = "Modules/NETGlobalization/Details.ascx";
                    actionFile = string.Empty;
                    break;
                case ModuleType.NETTrustLevels:
                    moduleFile = "Modules/NETTrustLevels/Details.ascx";
                    actionFile = string.Empty;
                    break;
                case ModuleType.ApplicationSettings:
                    moduleFile = "Modules/ApplicationSettings/Details.ascx";
                    actionFile = "Modules/ApplicationSettings/Actions.ascx";
                    break;
                case ModuleType.ConnectionStrings:
                    moduleFile = "Modules/ConnectionStrings/Details.ascx";
                    actionFile = "Modules/ConnectionStrings/Actions.ascx";
                    break;
                case ModuleType.MachineKey:
                    moduleFile = "Modules/MachineKey/Details.ascx";
                    actionFile = string.Empty;
                    break;
                case ModuleType.PagesAndControls:
                    moduleFile = "Modules/PagesAndControls/Details.ascx";
                    actionFile = "Modules/PagesAndControls/Actions.ascx";
                    break;
                case ModuleType.PagesAndControls_Controls:
                    // This area shares the PagesAndControls folder but loads the ControlsDetails
                    // and ControlsActions files in place of Details and Actions.
                    moduleFile = "Modules/PagesAndControls/ControlsDetails.ascx";
                    actionFile = "Modules/PagesAndControls/ControlsActions.ascx";
                    break;
                case ModuleType.Providers:
                    moduleFile = "Modules/Providers/Details.ascx";
                    actionFile = "Modules/Providers/Actions.ascx";
                    break;
                case ModuleType.SessionState:
                    moduleFile = "Modules/SessionState/Details.ascx";
                    actionFile = string.Empty;
                    break;
                case ModuleType.SMTPEmail:
                    moduleFile = "Modules/SMTPEmail/Details.ascx";
                    actionFile = string.Empty;
                    break;
                case ModuleType.Authorization:
                    moduleFile = "Modules/Authorization/Details.ascx";
                    actionFile = "Modules/Authorization/Actions.ascx";
                    break;
                case ModuleType.CGI:
                    moduleFile = "Modules/CGI/Details.ascx";
                    actionFile = string.Empty;
                    break;
                case ModuleType.Compression:
                    moduleFile = "Modules/Compression/Details.ascx";
                    actionFile = string.Empty;
                    break;
                case ModuleType.DirectoryBrowsing:
                    moduleFile = "Modules/DirectoryBrowsing/Details.ascx";
                    actionFile = string.Empty;
                    break;
                case ModuleType.HTTPRedirect:
                    moduleFile = "Modules/HTTPRedirect/Details.ascx";
                    actionFile = string.Empty;
                    break;
                case ModuleType.DefaultDocument:
                    moduleFile = "Modules/DefaultDocument/Details.ascx";
                    actionFile = "Modules/DefaultDocument/Actions.ascx";
                    break;
                case ModuleType.ErrorPages:
                    moduleFile = "Modules/ErrorPages/Details.ascx";
                    actionFile = "Modules/ErrorPages/Actions.ascx";
                    break;
                case ModuleType.MIMETypes:
                    moduleFile = "Modules/MIMETypes/Details.ascx";
                    actionFile = "Modules/MIMETypes/Actions.ascx";
                    break;
            }
            
            // Both paths are taken relative to ~/web-parts/. A path that does not exist makes
            // LoadControl throw at request time.
            if (moduleFile.Length > 0) {
                // The full virtual path is built by prefixing the relative path. For example,
                // module=MIMETypes yields "~/web-parts/Modules/MIMETypes/Details.ascx". The
                // control is added to the placeholder during Init, so it joins the page lifecycle
                // in time for postback data.
                phMain.Controls.Add(LoadControl("~/web-parts/" + moduleFile));
            }
            if (actionFile.Length > 0) {
                // This is loaded only for areas that set an actions path. With module=SMTPEmail,
                // for example, the action path is empty, so phActions gets no child.
                phActions.Controls.Add(LoadControl("~/web-parts/" + actionFile));
            }
        }
    }
