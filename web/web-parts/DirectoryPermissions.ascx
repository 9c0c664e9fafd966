<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DirectoryPermissions.ascx.cs" Inherits="web_parts_DirectoryPermissions" %>

<script type="text/javascript">
	// Runs on each load of the dialog: the account links get the look of buttons.
	function directoryPermissions_load() {
		$('.data-dirperm-button').addClass('btn').not('.btn-primary').addClass('btn-default');
	}
</script>

<input type="hidden" id="hfDirectoryPermissionsCallerType" />

<div id="modal-directory-permissions" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog modal-lg">
		<div class="modal-content">
			<asp:UpdatePanel ID="updpnl_folder_permissions" runat="server">
				<ContentTemplate>
					<div class="modal-header">
						<button type="button" class="close" data-dismiss="modal">&times;</button>
						<h4 class="modal-title">Edit Permissions</h4>
					</div>

					<div class="modal-body">
						<p><strong>Folder:</strong> <asp:Literal ID="litDirectoryPermissionsPath" runat="server" /></p>

						<div class="checkbox">
							<label>
								<asp:CheckBox ID="cbShowAllAccounts" runat="server" AutoPostBack="true" />
								Show all accounts
							</label>
						</div>

						<h5>Groups</h5>
						<asp:Literal ID="litGroups" runat="server" />

						<h5>Users</h5>
						<asp:Literal ID="litUsers" runat="server" />

						<asp:PlaceHolder ID="phAccountPermissions" runat="server">
							<h5>Permissions for <asp:Literal ID="litAccount" runat="server" /></h5>

							<table class="table table-condensed">
								<thead>
									<tr><th>Permission</th><th>Allow</th><th>Deny</th></tr>
								</thead>
								<tbody>
									<tr><td>Full control</td><td><asp:CheckBox ID="cbAllow1" runat="server" AutoPostBack="true" /></td><td><asp:CheckBox ID="cbDeny1" runat="server" AutoPostBack="true" /></td></tr>
									<tr><td>Modify</td><td><asp:CheckBox ID="cbAllow2" runat="server" AutoPostBack="true" /></td><td><asp:CheckBox ID="cbDeny2" runat="server" AutoPostBack="true" /></td></tr>
									<tr><td>Read &amp; execute</td><td><asp:CheckBox ID="cbAllow3" runat="server" AutoPostBack="true" /></td><td><asp:CheckBox ID="cbDeny3" runat="server" AutoPostBack="true" /></td></tr>
									<tr><td>List folder contents</td><td><asp:CheckBox ID="cbAllow4" runat="server" AutoPostBack="true" /></td><td><asp:CheckBox ID="cbDeny4" runat="server" AutoPostBack="true" /></td></tr>
									<tr><td>Read</td><td><asp:CheckBox ID="cbAllow5" runat="server" AutoPostBack="true" /></td><td><asp:CheckBox ID="cbDeny5" runat="server" AutoPostBack="true" /></td></tr>
									<tr><td>Write</td><td><asp:CheckBox ID="cbAllow6" runat="server" AutoPostBack="true" /></td><td><asp:CheckBox ID="cbDeny6" runat="server" AutoPostBack="true" /></td></tr>
								</tbody>
							</table>

							<asp:PlaceHolder ID="phAlert" runat="server">
								<div class="alert alert-warning" role="alert"><asp:Literal ID="litWarning" runat="server" /></div>
							</asp:PlaceHolder>

							<a href="#" onclick="bootbox.confirm('Are you sure you want to remove the permissions of the selected account?', function(result) { if (result) { __doPostBack('<%= updpnl_folder_permissions.ClientID %>', 'remove-permissions'); } }); return false;"><span class="glyphicon glyphicon-remove color-red"></span> Remove permissions</a>
						</asp:PlaceHolder>
					</div>

					<div class="modal-footer">
						<asp:Button ID="btnApplyPermissions" runat="server" Text="Apply" CssClass="btn btn-primary" OnClick="btnApplyPermissions_Click" />
						<button type="button" class="btn btn-default" data-dismiss="modal">Close</button>
					</div>
				</ContentTemplate>
			</asp:UpdatePanel>
		</div>
	</div>
</div>
