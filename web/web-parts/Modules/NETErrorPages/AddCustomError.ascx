<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddCustomError.ascx.cs" Inherits="web_parts_Modules_NETErrorPages_AddCustomError" %>

<div id="modal-neterrorpages-adderror" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
			<asp:UpdatePanel ID="updPnl" runat="server">
				<ContentTemplate>

					<div class="modal-header">
						<button type="button" class="close" data-dismiss="modal"><span>&times;</span><span class="sr-only">Close</span></button>
						<h4 class="modal-title">
							<asp:Literal ID="litTitle" runat="server" /></h4>
					</div>

					<div class="modal-body">
						<div role="form">

							<div class="form-group">
								<label for='<%= tbStatusCode.ClientID %>'>Status code</label>
								<asp:TextBox ID="tbStatusCode" runat="server" CssClass="form-control" />
							</div>

							<div class="form-group">
								<label for='<%= tbURL.ClientID %>'>Absolute URL</label>
								<asp:TextBox ID="tbURL" runat="server" CssClass="form-control" />
							</div>

						</div>
					</div>

					<div class="modal-footer">
						<asp:Button ID="btnOK" runat="server" CssClass="btn btn-primary" Text="OK" OnClick="btnOK_Click" />
						<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
					</div>
				</ContentTemplate>
			</asp:UpdatePanel>
		</div>
	</div>
</div>
