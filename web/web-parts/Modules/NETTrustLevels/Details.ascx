<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_NETTrustLevels_Details" %>
<%= GetModuleTitle(".NET Trust Levels") %>

<div class="form-group">
	<label for='<%= ddlTrustLevel.ClientID %>'>Trust level</label>
	<asp:DropDownList ID="ddlTrustLevel" runat="server" CssClass="form-control">
		<asp:ListItem Text="Full" />
		<asp:ListItem Text="High" />
		<asp:ListItem Text="Medium" />
		<asp:ListItem Text="Low" />
		<asp:ListItem Text="Minimal" />
	</asp:DropDownList>
</div>

<div class="pull-right">

	<asp:Button runat="server" CssClass="btn btn-primary" ID="btnOK" Text="Apply Changes" OnClick="btnOK_Click" />

</div>
