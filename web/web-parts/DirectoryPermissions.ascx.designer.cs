public partial class web_parts_DirectoryPermissions {
    
    /// <summary>
    /// updpnl_folder_permissions control.
    /// </summary>
    protected global::System.Web.UI.UpdatePanel updpnl_folder_permissions;
    
    /// <summary>
    /// litDirectoryPermissionsPath control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litDirectoryPermissionsPath;
    
    /// <summary>
    /// cbShowAllAccounts control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbShowAllAccounts;
    
    /// <summary>
    /// litGroups control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litGroups;
    
    /// <summary>
    /// litUsers control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litUsers;
    
    /// <summary>
    /// phAccountPermissions control.
    /// </summary>
    protected global::System.Web.UI.WebControls.PlaceHolder phAccountPermissions;
    
    /// <summary>
    /// litAccount control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litAccount;
    
    /// <summary>
    /// cbAllow1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbAllow1;
    
    /// <summary>
    /// cbDeny1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbDeny1;
    
    /// <summary>
    /// cbAllow2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbAllow2;
    
    /// <summary>
    /// cbDeny2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbDeny2;
    
    /// <summary>
    /// cbAllow3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbAllow3;
    
    /// <summary>
    /// cbDeny3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbDeny3;
    
    /// <summary>
    /// cbAllow4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbAllow4;
    
    /// <summary>
    /// cbDeny4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbDeny4;
    
    /// <summary>
    /// cbAllow5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbAllow5;
    
    /// <summary>
    /// cbDeny5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbDeny5;
    
    /// <summary>
    /// cbAllow6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbAllow6;
    
    /// <summary>
    /// cbDeny6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbDeny6;
    
    /// <summary>
    /// phAlert control.
    /// </summary>
    protected global::System.Web.UI.WebControls.PlaceHolder phAlert;
    
    /// <summary>
    /// litWarning control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litWarning;
    
    /// <summary>
    /// btnApplyPermissions control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnApplyPermissions;
}
