<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DirectoryBrowser.ascx.cs" Inherits="web_parts_DirectoryBrowser" %>

<script type="text/javascript">
	// Puts the chosen folder into the field of the form that opened the browser, named by its
	// caller type: the fields below, else tb<caller>PhysicalPath, else tb<caller>.
	function setDirectoryBrowserControlValue(path) {
		var fields = { Compression: 'tbCacheDirectory', SmtpClient: 'tbSmtpPickupDirectory', SiteAdvanced: 'tbSiteAdvancedPhysicaPath',
			SiteAdvancedDirectory: 'tbSiteAdvancedDirectory', SiteDefaultsDirectory: 'tbSiteDefaultsDirectory' };
		var callerType = $('#hfDirectoryBrowserCallerType').val();
		var id = fields[callerType] || 'tb' + callerType + 'PhysicalPath';
		if ($('#' + id).length == 0) {
			id = 'tb' + callerType;
		}
		$('#' + id).val(path);
	}

	// A link that opens the browser by itself (data-toggle="modal") tells its caller type.
	$(document).on('show.bs.modal', '#modal-directory-browser', function (e) {
		var callerType = $(e.relatedTarget).data('caller-type');
		if (callerType) {
			$('#hfDirectoryBrowserCallerType').val(callerType);
		}
	});
</script>

<div id="modal-directory-browser" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
			<asp:UpdatePanel ID="updPnlDirectoryBrowser" runat="server">
				<ContentTemplate>
					<div class="modal-header">
						<button type="button" class="close" data-dismiss="modal">&times;</button>
						<h4 class="modal-title">Browse For Folder</h4>
					</div>

					<div class="modal-body">
						<asp:HiddenField ID="hfDirectoryBrowserCallerType" runat="server" ClientIDMode="Static" />

						<div id="directoryChooseHolder" class="directory-choose-holder">
							<asp:TreeView ID="DirectoryChoose" runat="server" EnableClientScript="false" ShowExpandCollapse="true"
								OnTreeNodeExpanded="DirectoryChoose_TreeNodeExpanded" NodeStyle-CssClass="directory-node" SelectedNodeStyle-CssClass="directory-node-selected" />
						</div>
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
