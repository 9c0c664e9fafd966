/*
 * Lets a user browse the server's drives and folders in a tree and pick a file from the selected
 * folder. On first load the tree gets one node per ready drive, each with an empty placeholder
 * child. Expanding a node swaps the placeholder for the real subfolders, and each of those gets
 * its own placeholder. Before every render, the selected folder's files are filtered by the search
 * box, sorted by the code in the sort-order hidden field and written as HTML list items into a
 * literal. OK hands the path in the selected-file hidden field to a page script and hides the
 * modal.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.Linq;

public partial class web_parts_FileBrowser : WebPartUserControl
{
    #region Properties

    protected new DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
    protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }

    /// <summary>
    /// Kept in a hidden field so the value is posted back and survives across requests.
    /// </summary>
    public string CallerType
    {
        get
        {
            return hfFileBrowserCallerType.Value;
        }
        set
        {
            hfFileBrowserCallerType.Value = value;
        }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Clearing the selected file makes btnOK_Click return early until a new file is chosen.
    /// </summary>
    public void SetControlValues()
    {
        hfFileManagerSelectedFile.Value = "";
    }

    /// <summary>
    /// Adds only the direct subfolders of path as children of node, skipping System and Temporary
    /// folders. Any exception, such as a folder that can't be read, is swallowed, and node keeps
    /// whatever children were added before it.
    /// </summary>
    private void BuildTree(string path, TreeNode node)
    {
        try
        {
            DirectoryInfo dinfo = new DirectoryInfo(path);

            foreach (DirectoryInfo d in dinfo.GetDirectories())
            {
                if (!d.Attributes.HasFlag(FileAttributes.System) && !d.Attributes.HasFlag(FileAttributes.Temporary))
                {
                    string directoryName = d.Name;

                    TreeNode myNode = new TreeNode(directoryName, d.FullName);
                    myNode.SelectAction = TreeNodeSelectAction.SelectExpand;

                    if (d.Attributes.HasFlag(FileAttributes.Hidden))
                    {
                        myNode.ImageUrl = "~/css/images/folder_hidden.jpg";
                    }
                    else
                    {
                        myNode.ImageUrl = "~/css/images/folder.jpg";
                    }

                    // The empty child makes the tree show an expand marker without reading the
                    // subfolder yet; DirectoryChoose_TreeNodeExpanded replaces it.
                    myNode.ChildNodes.Add(new TreeNode());
                    node.ChildNodes.Add(myNode);
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    #endregion

    #region Event Handlers

    protected void Page_Load(object sender, EventArgs e)
    {
        string fileManagerSplitterLeftWidth = "200px";
        if (Request.Cookies["filemanager-splitter-width"] != null)
        {
            int w = 200;
            // If the cookie isn't a number, TryParse sets w to 0, so the width becomes "3px". A
            // cookie of "250" gives "253px".
            int.TryParse(Request.Cookies["filemanager-splitter-width"].Value, out w);
            w += 3;
            fileManagerSplitterLeftWidth = w.ToString() + "px";
        }

        // Render javascript on client side
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "renderFileManagerSplitter", "renderFileManagerSplitter('" + fileManagerSplitterLeftWidth + "');",
            true);
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "bindFileManagerEvents", "bindFileManagerEvents();", true);

        // On postback the tree is restored rather than rebuilt. The script scrolls the selected
        // node into view, then scrolls the left pane back 200px. Returning here keeps drive nodes
        // from being added a second time.
        if (this.Page.IsPostBack)
        {
            var script = @"var elem = document.getElementById('{0}_SelectedNode');

                          if(elem != null )
                          {
                                var node = document.getElementById(elem.value);
                                if(node != null)
                                {
                                     node.scrollIntoView(true);

					                  var plink = document.getElementById('filemanager-splitter-left');
					                  plink.scrollTop = plink.scrollTop - 200;
                                }
                          }
                        ";
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "myscript", script.Replace("{0}", this.DirectoryChoose.ClientID), true);

            return;
        }

        DriveInfo[] drives = DriveInfo.GetDrives();

        foreach (DriveInfo drive in drives)
        {
            if (drive.IsReady && drive.RootDirectory.Exists)
            {
                // A drive named "C:\" is shown as "C:", while the node value keeps the root
                // directory name for later directory reads.
                TreeNode myNode = new TreeNode(drive.Name.TrimEnd("\\".ToCharArray()), drive.RootDirectory.Name);
                myNode.ImageUrl = "~/css/images/drive.jpg";
                myNode.SelectAction = TreeNodeSelectAction.SelectExpand;
                myNode.ChildNodes.Add(new TreeNode());
                this.DirectoryChoose.Nodes.Add(myNode);
            }
        }

        // Collapsed so no placeholder child is shown as an expanded branch at first.
        DirectoryChoose.CollapseAll();
    }

    /// <summary>
    /// Each '|'-separated pattern is matched separately and the results are joined. With
    /// "*.txt|*.t*", a .txt file is listed twice. Sort codes "0" to "3" match the sort link
    /// buttons, and any other value sorts by full path.
    /// </summary>
    private FileInfo[] GetFiles(string sourceFolder, string filters, string sortOrder)
    {
        DirectoryInfo dinfo = new DirectoryInfo(sourceFolder);

        var files = filters.Split('|').SelectMany(filter => dinfo.GetFiles(filter));

        switch (sortOrder)
        {
            case "0":
                files = files.OrderBy(p => p.FullName);
                break;
            case "1":
                files = files.OrderBy(p => p.LastWriteTime);
                break;
            case "2":
                files = files.OrderBy(p => p.CreationTime);
                break;
            case "3":
                files = files.OrderBy(p => p.Length);
                break;
            default:
                files = files.OrderBy(p => p.FullName);
                break;
        }

        return files.ToArray();
    }

    /// <summary>
    /// Picks the unit from the base-1024 logarithm. For 1536: log is about 1.06, so mag is 1 and
    /// 1536/1024 rounds to 1.5, giving "1.5 KB". Zero is handled first because its logarithm is
    /// undefined, and it returns "0B" with no space.
    /// </summary>
    private string GetDisplayFileSize(long size)
    {
        string[] sizes = { "B", "KB", "MB", "GB", "TB", "PB", "EB" };

        if (size == 0)
        {
            return "0" + sizes[0];
        }

        long absSize = Math.Abs(size);
        int mag = Convert.ToInt32(Math.Floor(Math.Log(absSize, 1024)));
        double dAdjustedSize = Math.Round((absSize / Math.Pow(1024, mag)), 1);
        return (Math.Sign(size) * dAdjustedSize) + " " + sizes[mag];
    }

    /// <summary>
    /// Runs after the click and tree events of the same postback, so a new sort order, filter or
    /// selection is already applied. In the template, {0} is the icon URL, {1} the file name, {2}
    /// the full path and {3} the size text.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        const string template = "<li title=\"{1}\">\n<a href='#' data-file=\"{2}\" data-display=\"{1}\" data-filelength=\"{3}\">\n<img src='{0}' />\n{1}</a>\n</li>\n\n";

        StringBuilder bldr = new StringBuilder();

        ActionWithErrorHandling(() =>
        {
            if (DirectoryChoose.SelectedNode != null)
            {
                var sourceFolder = DirectoryChoose.SelectedNode.Value;

                string filter = tbSearch.Text.Trim();
                if (filter.Length == 0)
                {
                    filter = "*.*";
                }

                // For a drive root such as "C:\", GetFileName returns an empty string, so the
                // placeholder has no " in" suffix.
                string dirName = Path.GetFileName(sourceFolder);
                if (dirName.Length > 0)
                {
                    dirName = " in " + dirName;
                }

                tbSearch.Attributes.Add("placeholder", "Filter results" + dirName);

                FileInfo[] files = GetFiles(sourceFolder, filter, hfFileManagerSortOrder.Value.Trim());
                foreach (FileInfo file in files)
                {
                    if (!file.Attributes.HasFlag(FileAttributes.System) && !file.Attributes.HasFlag(FileAttributes.Temporary))
                    {
                        string fileName = Path.GetFileName(file.FullName);
                        string fileIconPath = "GetFileIcon.ashx?extension=" + Server.UrlEncode(Path.GetExtension(file.FullName));
                        string fileLength = GetDisplayFileSize(file.Length);
                        bldr.AppendFormat(template, fileIconPath, fileName, file.FullName, fileLength);
                    }
                }
            }

            // Set even when no node is selected, which empties the file list.
            litFiles.Text = bldr.ToString();
        }, "");
    }

    protected void DirectoryChoose_TreeNodeExpanded(object sender, TreeNodeEventArgs e)
    {
        TreeNode tn = e.Node;
        if (tn == null)
        {
            return;
        }

        // Selecting the node on expand makes PreRender list that folder's files.
        tn.Select();
        string selectedPath = tn.Value;
        // Children are cleared and read again on every expansion, so folder changes show up the
        // next time the node is expanded.
        tn.ChildNodes.Clear();
        BuildTree(selectedPath, tn);
    }

    protected void linkBtnSearch_Click(object sender, EventArgs e)
    {
    }

    protected void DirectoryChoose_SelectedNodeChanged(object sender, EventArgs e)
    {
        litDisplayFile.Text = "";
    }

    /// <summary>
    /// The sort handlers only store a code; Page_PreRender reads it later in the same request.
    /// </summary>
    protected void linkBtnSortOrderName_Click(object sender, EventArgs e)
    {
        hfFileManagerSortOrder.Value = "0";
    }

    protected void linkBtnSortOrderDateModified_Click(object sender, EventArgs e)
    {
        hfFileManagerSortOrder.Value = "1";
    }

    protected void linkBtnSortOrderDateCreated_Click(object sender, EventArgs e)
    {
        hfFileManagerSortOrder.Value = "2";
    }

    protected void linkBtnSortOrderSize_Click(object sender, EventArgs e)
    {
        hfFileManagerSortOrder.Value = "3";
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        // Encoded to sit inside the double-quoted JavaScript string below. An empty result means
        // no file was chosen, and the modal stays open.
        string chosenPath = HttpUtility.JavaScriptStringEncode(hfFileManagerSelectedFile.Value);
        if (chosenPath.Length == 0)
        {
            return;
        }

        // Close modal and set property value
        ScriptManager.RegisterStartupScript(Page, this.GetType(), "closeFileBrowser",
            "setFileBrowserControlValue(\"" + chosenPath + "\"); $('#modal-file-browser').modal('hide');",
            true);
    }

    #endregion
}
