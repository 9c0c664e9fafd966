<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ServerBackupList.ascx.cs" Inherits="web_parts_ModulesOverview_ServerBackupList" %>
<div class="modal fade" id="modal-server-backuplist" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
			<asp:UpdatePanel ID="updPnlServerBackupList" runat="server">
				<ContentTemplate>
					<div class="modal-header">
						<button type="button" class="close" data-dismiss="modal">&times;</button>
						<h4 class="modal-title"><asp:Literal ID="litTitle" runat="server" /></h4>
					</div>
					<div class="modal-body">
						<div class="form-group">
							<label for="<%= ddlBackups.ClientID %>">Backup</label>
							<asp:DropDownList ID="ddlBackups" runat="server" CssClass="form-control" />
						</div>
					</div>
					<div class="modal-footer">
						<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
						<asp:Button ID="btnOK" runat="server" Text="OK" CssClass="btn btn-primary" OnClick="btnOK_Click" OnClientClick="$('#modal-server-backuplist').modal('hide');" />
					</div>
				</ContentTemplate>
			</asp:UpdatePanel>
		</div>
	</div>
</div>
