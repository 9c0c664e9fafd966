<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Add.ascx.cs" Inherits="web_parts_Modules_DefaultDocument_Add" %>

<div id="modal-defaultdocument-add" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content"><asp:UpdatePanel ID="updPnl" runat="server">
			<ContentTemplate>

				<div class="modal-body">
					<div role="form">
						<asp:HiddenField ID="hfPass" runat="server" />

						<div class="form-group">
							<label for='<%= tbName.ClientID %>'>Name</label>
							<asp:TextBox ID="tbName" runat="server" CssClass="form-control"></asp:TextBox>
						</div>

					</div>
					<!-- /.div role=form -->
				</div>
				<!-- /.modal-body -->

				<div class="modal-footer">
					<asp:Button ID="btnOK" runat="server" Text="OK" class="btn btn-primary"
						OnClick="btnOK_Click" />
					<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
				</div>
			</ContentTemplate>
		</asp:UpdatePanel></div>
		<!-- /.modal-content -->
	</div>
</div>
