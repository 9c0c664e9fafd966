<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Add.ascx.cs" Inherits="web_parts_Modules_MIMETypes_Add" %>

<div id="modal-mimetypes-add" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content"><asp:UpdatePanel ID="updPnl" runat="server">
			<ContentTemplate>

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal">&times;</button>
					<h4 class="modal-title"><asp:Literal ID="litTitle" runat="server" /></h4>
				</div>

				<div class="modal-body">
					<div role="form">
						<div class="form-group">
							<label for='<%= tbExtension.ClientID %>'>File name extension</label>
							<asp:TextBox ID="tbExtension" runat="server" CssClass="form-control" title="Example: .txt" />
						</div>
						<div class="form-group">
							<label for='<%= tbMimeType.ClientID %>'>MIME type</label>
							<asp:TextBox ID="tbMimeType" runat="server" CssClass="form-control" title="Example: text/plain" />
						</div>
					</div>
				</div>

				<div class="modal-footer">
					<asp:Button ID="btnOK" runat="server" Text="OK" CssClass="btn btn-primary" OnClick="btnOK_Click" />
					<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
				</div>
			</ContentTemplate>
		</asp:UpdatePanel></div>
	</div>
</div>
