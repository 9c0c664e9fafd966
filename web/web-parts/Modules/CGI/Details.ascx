<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_CGI_Details" %>
<%= GetModuleTitle("CGI") %>

<asp:UpdatePanel runat="server">
	<ContentTemplate>

		<div class="row">
			<div class="col-md-8">

				<div class="form-group">
					<label for='<%= tbTimeout.ClientID %>'>Timeout (hh:mm:ss)</label>
					<asp:TextBox ID="tbTimeout" runat="server" CssClass="form-control" />
				</div>

				<div class="form-group">
					<label for='<%= ddlUseNewConsole.ClientID %>'>Use New Console For Each Invocation</label>
					<asp:DropDownList ID="ddlUseNewConsole" runat="server" CssClass="form-control">
						<asp:ListItem Text="True" />
						<asp:ListItem Text="False" />
					</asp:DropDownList>
				</div>

				<div class="form-group">
					<label for='<%= ddlImpersonateUser.ClientID %>'>Impersonate User</label>
					<asp:DropDownList ID="ddlImpersonateUser" runat="server" CssClass="form-control">
						<asp:ListItem Text="True" />
						<asp:ListItem Text="False" />
					</asp:DropDownList>
				</div>
			</div>
		</div>
		<div class="row">
			<div class="col-md-8">
				<div class="pull-right">
					<asp:Button ID="btnOK" runat="server" CssClass="btn btn-primary" Text="Appy Changes" OnClick="btnOK_Click" />

				</div>
			</div>
		</div>

	</ContentTemplate>
</asp:UpdatePanel>
