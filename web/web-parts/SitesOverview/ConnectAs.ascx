<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ConnectAs.ascx.cs" Inherits="web_parts_SitesOverview_ConnectAs" %>

<script>
	// The caller's fields are named after its caller type (the data-caller-type of the link that
	// opened the dialog): hf<Caller>ConnectAsUsername, hf<Caller>ConnectAsPassword and, where the
	// caller shows the user, tb<Caller>Credentials.
	$(function () {
		$('#modal-connectas').on('show.bs.modal', function (e) {
			if (e.relatedTarget) {
				$('#hfConnectAsCallerType').val($(e.relatedTarget).attr('data-caller-type'));
			}
		});
	});

	function selectUsertypeChanged() {
		var $ddl = $('#<%= ddlSelectUserType.ClientID %>');
		$('#connectas-specific-user').toggle($ddl.prop('selectedIndex') != 0);
		$ddl.off('change.connectas').on('change.connectas', selectUsertypeChanged);
	}

	function setUsernamePassword(username, password) {
		var caller = $('#hfConnectAsCallerType').val();
		$('#hf' + caller + 'ConnectAsUsername').val(username);
		$('#hf' + caller + 'ConnectAsPassword').val(password);
		$('#tb' + caller + 'Credentials').val(username);
	}
</script>

<div id="modal-connectas" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel runat="server" ID="updPnlConnectAs">
			<ContentTemplate>
				<asp:HiddenField ID="hfConnectAsCallerType" runat="server" ClientIDMode="Static" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Connect As</h4>
				</div>

				<div class="modal-body">
					<div role="form">
						<div class="form-group">
							<label for='<%= ddlSelectUserType.ClientID %>'>Path credentials</label>
							<asp:DropDownList ID="ddlSelectUserType" runat="server" CssClass="form-control">
								<asp:ListItem Text="Application user (pass-through authentication)" Value="passthrough" />
								<asp:ListItem Text="Specific user" Value="specific" />
							</asp:DropDownList>
						</div>

						<div id="connectas-specific-user">
							<div class="form-group">
								<label for='<%= tbUsername.ClientID %>'>User name</label>
								<asp:TextBox ID="tbUsername" runat="server" CssClass="form-control" />
							</div>
							<div class="form-group">
								<label for='<%= tbPassword.ClientID %>'>Password</label>
								<asp:TextBox ID="tbPassword" runat="server" CssClass="form-control" TextMode="Password" />
							</div>
							<div class="form-group">
								<label for='<%= tbPasswordConfirm.ClientID %>'>Confirm password</label>
								<asp:TextBox ID="tbPasswordConfirm" runat="server" CssClass="form-control" TextMode="Password" />
							</div>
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
