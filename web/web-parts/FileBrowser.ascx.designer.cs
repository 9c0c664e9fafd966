public partial class web_parts_FileBrowser {
    
    /// <summary>
    /// hfFileBrowserCallerType control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hfFileBrowserCallerType;
    
    /// <summary>
    /// hfFileManagerSelectedFile control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hfFileManagerSelectedFile;
    
    /// <summary>
    /// hfFileManagerSortOrder control.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hfFileManagerSortOrder;
    
    /// <summary>
    /// tbSearch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox tbSearch;
    
    /// <summary>
    /// linkBtnSearch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.LinkButton linkBtnSearch;
    
    /// <summary>
    /// linkBtnSortOrderName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.LinkButton linkBtnSortOrderName;
    
    /// <summary>
    /// linkBtnSortOrderDateModified control.
    /// </summary>
    protected global::System.Web.UI.WebControls.LinkButton linkBtnSortOrderDateModified;
    
    /// <summary>
    /// linkBtnSortOrderDateCreated control.
    /// </summary>
    protected global::System.Web.UI.WebControls.LinkButton linkBtnSortOrderDateCreated;
    
    /// <summary>
    /// linkBtnSortOrderSize control.
    /// </summary>
    protected global::System.Web.UI.WebControls.LinkButton linkBtnSortOrderSize;
    
    /// <summary>
    /// DirectoryChoose control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TreeView DirectoryChoose;
    
    /// <summary>
    /// litFiles control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litFiles;
    
    /// <summary>
    /// litDisplayFile control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litDisplayFile;
    
    /// <summary>
    /// btnOK control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnOK;
    
    /// <summary>
    /// updPnl control.
    /// </summary>
    protected global::System.Web.UI.UpdatePanel updPnl;
}
