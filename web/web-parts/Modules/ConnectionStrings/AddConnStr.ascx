<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddConnStr.ascx.cs" Inherits="web_parts_Modules_ConnectionStrings_AddConnStr" %>

<div id="modal-connstrings-add" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
			<asp:UpdatePanel ID="updPnl" runat="server">
				<ContentTemplate>
					<asp:HiddenField ID="hfPass" runat="server" />

					<div class="modal-header">
						<button type="button" class="close" data-dismiss="modal"><span>&times;</span><span class="sr-only">Close</span></button>
						<h4 class="modal-title">
							<asp:Literal ID="litTitle" runat="server" /></h4>
					</div>

					<div class="modal-body">
						<div role="form">

							<div class="form-group">
								<label for='<%= tbName.ClientID %>'>Name</label>
								<asp:TextBox ID="tbName" runat="server" CssClass="form-control" />
							</div>

							<div class="radio">
								<label>
									<asp:RadioButton ID="rbSqlServer" runat="server" GroupName="connStrType" Checked="true" AutoPostBack="true" />
									SQL Server
								</label>
							</div>

							<div class="form-group">
								<label for='<%= tbServer.ClientID %>'>Server</label>
								<asp:TextBox ID="tbServer" runat="server" CssClass="form-control" />
							</div>

							<div class="form-group">
								<label for='<%= tbDatabase.ClientID %>'>Database</label>
								<asp:TextBox ID="tbDatabase" runat="server" CssClass="form-control" />
							</div>

							<div class="form-group">
								<label for='<%= ddlCredentials.ClientID %>'>Credentials</label>
								<asp:DropDownList ID="ddlCredentials" runat="server" CssClass="form-control" AutoPostBack="true">
									<asp:ListItem Text="Use Windows Integrated Security" Value="W" />
									<asp:ListItem Text="Specify credentials" Value="S" />
								</asp:DropDownList>
							</div>

							<asp:PlaceHolder ID="phCredentials" runat="server">
								<div class="form-group">
									<label for='<%= tbUsername.ClientID %>'>User name</label>
									<asp:TextBox ID="tbUsername" runat="server" CssClass="form-control" />
								</div>

								<div class="form-group">
									<label for='<%= tbPassword.ClientID %>'>Password</label>
									<asp:TextBox ID="tbPassword" runat="server" CssClass="form-control" TextMode="Password" />
								</div>
							</asp:PlaceHolder>

							<div class="radio">
								<label>
									<asp:RadioButton ID="rbCustom" runat="server" GroupName="connStrType" AutoPostBack="true" />
									Custom
								</label>
							</div>

							<div class="form-group">
								<asp:TextBox ID="tbConnStr" runat="server" CssClass="form-control" TextMode="MultiLine" Rows="3" />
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
