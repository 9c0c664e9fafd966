<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddSettings.ascx.cs" Inherits="web_parts_Modules_ApplicationSettings_AddSettings" %>

<div id="modal-appsettings-add" class="modal fade" tabindex="-1" role="dialog">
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
							<label for='<%= tbKey.ClientID %>'>Name</label>
							<asp:TextBox ID="tbKey" runat="server" CssClass="form-control" />
						</div>

						<div class="form-group">
							<label for='<%= tbValue.ClientID %>'>Value</label>
							<asp:TextBox ID="tbValue" runat="server" CssClass="form-control" />
						</div>

					</div>
					<!-- /.div role=form -->
				</div>
				<!-- /.modal-body -->

				<div class="modal-footer">
					<asp:Button ID="btnOK" runat="server" CssClass="btn btn-primary" Text="OK" OnClick="btnOK_Click" />
					<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
				</div>
			</ContentTemplate>
		</asp:UpdatePanel>
		</div>
		<!-- /.modal-content -->
	</div>
</div>
