<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SelectConnStr.ascx.cs" Inherits="web_parts_Modules_SessionState_SelectConnStr" %>


<div id="modal-connstr-select" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel ID="updPnl" runat="server">
			<ContentTemplate>

				<div class="modal-body">
					<div role="form">
						<asp:HiddenField ID="hfModalConnStrCallerType" runat="server" ClientIDMode="Static" />

						<div class="form-group">
							<label for='<%= ddlConnStr.ClientID %>'>Name</label>
							<asp:DropDownList ID="ddlConnStr" runat="server" CssClass="form-control">
							</asp:DropDownList>
						</div>

					</div>
					<!-- /.div role=form -->
				</div>
				<!-- /.modal-body -->

				<div class="modal-footer">
					<asp:Button ID="btnOK" runat="server" Text="OK" class="btn btn-primary" OnClick="btnOK_Click" />
					<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
				</div>
			</ContentTemplate>
		</asp:UpdatePanel>
		</div>
		<!-- /.modal-content -->
	</div>
</div>

<script>
	function setConnStrControlValue(value) {
		$('#' + $('#hfModalConnStrCallerType').val()).val(value);
	}
</script>
