/*
 * Lets a user pick a server folder from a tree of drives and directories that loads one level at a
 * time. On first load, Page_Load lists each ready drive as a collapsed node. Each node gets an
 * empty placeholder child so it shows an expander. Expanding a node replaces its children with its
 * subfolders through BuildTree, and each node's value holds the folder's full path. On postback, a
 * startup script scrolls the selected node into view. btnOK_Click passes the selected path to the
 * client function setDirectoryBrowserControlValue and hides the modal.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_DirectoryBrowser : WebPartUserControl
{
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)base.Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)base.Context.ApplicationInstance; }
    }

    public string CallerType
    {
        get { return hfDirectoryBrowserCallerType.Value; }
        set { hfDirectoryBrowserCallerType.Value = value; }
    }
    /// <summary>
    /// Adds one child per subfolder of path and skips folders flagged System or Temporary. If
    /// reading the folder throws, the error is shown as an alert and node keeps only the children
    /// added before the failure.
    /// </summary>
    private void BuildTree(string path, TreeNode node)
    {
        try
        {
            DirectoryInfo dirinfo = new DirectoryInfo(path);
            DirectoryInfo[] folders = dirinfo.GetDirectories();

            foreach (DirectoryInfo folder in folders)
            {
                if (!folder.Attributes.HasFlag(FileAttributes.System) && !folder.Attributes.HasFlag(FileAttributes.Temporary))
                {
                    TreeNode newNode;

                    string name = folder.Name;
                    newNode = new TreeNode(name, folder.FullName);
                    newNode.SelectAction = TreeNodeSelectAction.SelectExpand;

                    if (folder.Attributes.HasFlag(FileAttributes.Hidden))
                    {
                        newNode.ImageUrl = "~/css/images/folder_hidden.jpg";
                    }
                    else
                    {
                        newNode.ImageUrl = "~/css/images/folder.jpg";
                    }
                    // The placeholder child makes the folder expandable before its contents have
                    // been read.
                    newNode.ChildNodes.Add(new TreeNode());
                    node.ChildNodes.Add(newNode);
                }
            }
        }
        catch (Exception ex)
        {
            // Backslashes in the message are doubled before it reaches Alert, so C:\x becomes
            // C:\\x.
            Alert(ex.Message.Replace("\\", "\\\\"), "Path Read Error");
        }

    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (this.Page.IsPostBack)
        {
            // The {0} is replaced with the tree's ClientID, so the script reads the TreeView's
            // selected-node hidden field, scrolls that node into view, then raises the holder's
            // scroll position by 200 pixels.
            string script = "var elem = document.getElementById('{0}_SelectedNode');\r\n\r\n                          if(elem != null )\r\n                          {\r\n                                var node = document.getElementById(elem.value);\r\n                                if(node != null)\r\n                                {\r\n                                     node.scrollIntoView(true);\r\n\r\n\t\t\t\t\t\t\t\t\t  var plink = document.getElementById('directoryChooseHolder');\r\n\t\t\t\t\t\t\t\t\t  plink.scrollTop = plink.scrollTop - 200;\r\n                                }\r\n                          }\r\n                        ";
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "myscript", script.Replace("{0}", this.DirectoryChoose.ClientID), true);
            // Returning here stops the drive nodes from being added a second time on postback.
            return;
        }
        // Get a list of all the Drives
        DriveInfo[] allDrives = DriveInfo.GetDrives();

        // Add all drives to a tree
        foreach (DriveInfo drive in allDrives)
        {
            if (drive.IsReady && drive.RootDirectory.Exists)
            {
                // create the drive node
                TreeNode newNode = new TreeNode(drive.Name.TrimEnd("\\".ToCharArray()), drive.RootDirectory.Name);
                newNode.ImageUrl = "~/css/images/drive.jpg";
                newNode.SelectAction = TreeNodeSelectAction.SelectExpand;

                // add place holder so drive is expandable
                newNode.ChildNodes.Add(new TreeNode());
                DirectoryChoose.Nodes.Add(newNode);
            }
        }
        DirectoryChoose.CollapseAll();
    }
    protected void DirectoryChoose_TreeNodeExpanded(object sender, TreeNodeEventArgs e)
    {
        // color the expanded node so it is evident which one was clicked
        TreeNode node = e.Node;
        if (node == null)
            return;

        node.Select();

        // node value contains the path for the directory info
        string path = node.Value;
        // Clearing removes the placeholder and any earlier listing, so expanding the node again
        // reads the disk afresh instead of duplicating children.
        node.ChildNodes.Clear();

        this.BuildTree(path, node);
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        if (DirectoryChoose.SelectedNode == null)
        {
            Alert($"Select a folder to use", "Application Message");
            return;
        }

        // The path is encoded so its backslashes and quotes stay valid inside the double-quoted
        // script string.
        var path = HttpUtility.JavaScriptStringEncode(DirectoryChoose.SelectedNode.Value);
        ScriptManager.RegisterStartupScript(Page, GetType(), "closeDirectoryBrowser", $@"setDirectoryBrowserControlValue(""{path}""); $('#modal-directory-browser').modal('hide');", true);
    }
}
