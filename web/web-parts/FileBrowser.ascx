<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FileBrowser.ascx.cs" Inherits="web_parts_FileBrowser" %>

<script type="text/javascript">
	// Puts the chosen file into the field of the form that opened the browser, named by its
	// caller type; any other caller type is the id of its field.
	function setFileBrowserControlValue(path) {
		var fields = { ErrorPagesAddCustomError: 'tbCustomErrorFilePath', AddCustomError: 'tbCustomErrorFilePath', ErrorPagesFeatureSettings: 'tbErrorPagesFeatureSettingsPath' };
		var callerType = $('#hfFileBrowserCallerType').val();
		$('#' + (fields[callerType] || callerType)).val(path);
	}

	// The folder tree and the file list side by side: dragging the bar between them sets the
	// width of the tree, which a cookie keeps for the next load.
	function renderFileManagerSplitter(leftWidth) {
		var left = $('#filemanager-splitter-left');
		left.css('width', leftWidth);
		$('#filemanager-splitter-bar').off('mousedown').on('mousedown', function (e) {
			var startX = e.pageX, startWidth = left.outerWidth();
			$(document).on('mousemove.filemanager', function (m) {
				left.css('width', Math.max(50, startWidth + m.pageX - startX) + 'px');
			}).on('mouseup.filemanager', function () {
				$(document).off('.filemanager');
				document.cookie = 'filemanager-splitter-width=' + left.width() + '; path=/';
			});
			return false;
		});
	}

	// A click on a file of the list selects it for OK.
	function bindFileManagerEvents() {
		$('#filemanager-files a[data-file]').off('click').on('click', function () {
			$('#filemanager-files a').removeClass('active');
			$(this).addClass('active');
			$('#hfFileManagerSelectedFile').val($(this).attr('data-file'));
			$('#filemanager-display-file').text($(this).attr('data-display') + ' (' + $(this).attr('data-filelength') + ')');
			return false;
		});
	}
</script>

<div id="modal-file-browser" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog modal-lg">
		<div class="modal-content">
			<asp:UpdatePanel ID="updPnl" runat="server">
				<ContentTemplate>
					<div class="modal-header">
						<button type="button" class="close" data-dismiss="modal">&times;</button>
						<h4 class="modal-title">Browse For File</h4>
					</div>

					<div class="modal-body">
						<asp:HiddenField ID="hfFileBrowserCallerType" runat="server" ClientIDMode="Static" />
						<asp:HiddenField ID="hfFileManagerSelectedFile" runat="server" ClientIDMode="Static" />
						<asp:HiddenField ID="hfFileManagerSortOrder" runat="server" />

						<div class="row">
							<div class="col-md-8">
								<div class="input-group">
									<asp:TextBox ID="tbSearch" runat="server" CssClass="form-control" />
									<div class="input-group-addon">
										<asp:LinkButton ID="linkBtnSearch" runat="server" OnClick="linkBtnSearch_Click"><span class="glyphicon glyphicon-search"></span></asp:LinkButton>
									</div>
								</div>
							</div>
							<div class="col-md-4">
								<div class="dropdown pull-right">
									<button type="button" class="btn btn-default dropdown-toggle" data-toggle="dropdown">Sort by <span class="caret"></span></button>
									<ul class="dropdown-menu" role="menu">
										<li><asp:LinkButton ID="linkBtnSortOrderName" runat="server" Text="Name" OnClick="linkBtnSortOrderName_Click" /></li>
										<li><asp:LinkButton ID="linkBtnSortOrderDateModified" runat="server" Text="Date modified" OnClick="linkBtnSortOrderDateModified_Click" /></li>
										<li><asp:LinkButton ID="linkBtnSortOrderDateCreated" runat="server" Text="Date created" OnClick="linkBtnSortOrderDateCreated_Click" /></li>
										<li><asp:LinkButton ID="linkBtnSortOrderSize" runat="server" Text="Size" OnClick="linkBtnSortOrderSize_Click" /></li>
									</ul>
								</div>
							</div>
						</div>

						<div id="filemanager-splitter" class="margin-top5">
							<div id="filemanager-splitter-left">
								<asp:TreeView ID="DirectoryChoose" runat="server" EnableClientScript="false" ShowExpandCollapse="true"
									OnTreeNodeExpanded="DirectoryChoose_TreeNodeExpanded" OnSelectedNodeChanged="DirectoryChoose_SelectedNodeChanged"
									NodeStyle-CssClass="directory-node" SelectedNodeStyle-CssClass="directory-node-selected" />
							</div>
							<div id="filemanager-splitter-bar"></div>
							<div id="filemanager-splitter-right">
								<ul id="filemanager-files" class="filemanager-files list-unstyled">
									<asp:Literal ID="litFiles" runat="server" />
								</ul>
							</div>
						</div>

						<p id="filemanager-display-file" class="margin-top5"><asp:Literal ID="litDisplayFile" runat="server" /></p>
					</div>

					<div class="modal-footer">
						<asp:Button ID="btnOK" runat="server" Text="OK" CssClass="btn btn-primary" OnClick="btnOK_Click" />
						<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
					</div>
				</ContentTemplate>
			</asp:UpdatePanel>
		</div>
	</div>
</div>
