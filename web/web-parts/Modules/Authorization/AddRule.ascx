<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddRule.ascx.cs" Inherits="web_parts_Modules_Authorization_AddRule" %>

<div id="modal-auth-addrule" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content"><asp:UpdatePanel ID="updPnl" runat="server">
			<ContentTemplate>

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal">&times;</button>
					<h4 class="modal-title"><asp:Literal ID="litTitle" runat="server" /></h4>
				</div>

				<div class="modal-body">
					<div class="form-group">
						<label><asp:Literal ID="litTitle2" runat="server" />:</label>

						<div class="radio">
							<label>
								<asp:RadioButton ID="rbAllUsers" runat="server" Checked="true" GroupName="users" AutoPostBack="true" />All users
							</label>
						</div>
						<div class="radio">
							<label>
								<asp:RadioButton ID="rbAllAnonymous" runat="server" GroupName="users" AutoPostBack="true" />All anonymous users
							</label>
						</div>
						<div class="radio">
							<label>
								<asp:RadioButton ID="rbSpecifiedRoles" runat="server" GroupName="users" AutoPostBack="true" />Specified roles or user groups
							</label>
						</div>
						<asp:TextBox ID="tbRolesGroups" runat="server" CssClass="form-control" title="Example: Administrators" />

						<div class="radio">
							<label>
								<asp:RadioButton ID="rbSpecifiedUsers" runat="server" GroupName="users" AutoPostBack="true" />Specified users
							</label>
						</div>
						<asp:TextBox ID="tbSpecifiedUsers" runat="server" CssClass="form-control" title="Example: User1, User2" />
					</div>

					<div class="form-group">
						<div class="checkbox">
							<label>
								<asp:CheckBox ID="cbVerbs" runat="server" AutoPostBack="true" />Apply this rule to specific verbs
							</label>
						</div>
						<asp:TextBox ID="tbVerbs" runat="server" CssClass="form-control" title="Example: GET, POST" />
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
