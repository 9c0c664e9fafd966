<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_NETGlobalization_Details" %>
<%= GetModuleTitle(".NET Globalization") %>

<fieldset>
	<legend>Culture</legend>

	<div class="form-group">
		<label for='<%= ddlCulture.ClientID %>'>Culture</label>
		<asp:DropDownList ID="ddlCulture" runat="server" CssClass="form-control" />
	</div>

	<div class="form-group">
		<label for='<%= ddlEnableCBC.ClientID %>'>Enable Client Based Culture</label>
		<asp:DropDownList ID="ddlEnableCBC" runat="server" CssClass="form-control">
			<asp:ListItem Text="True" />
			<asp:ListItem Text="False" />
		</asp:DropDownList>
	</div>

	<div class="form-group">
		<label for='<%= ddlUiCulture.ClientID %>'>UI Culture</label>
		<asp:DropDownList ID="ddlUiCulture" runat="server" CssClass="form-control" />
	</div>

</fieldset>

<fieldset>
	<legend>Encoding</legend>

	<div class="form-group">
		<label for='<%= ddlFile.ClientID %>'>File</label>
		<asp:DropDownList ID="ddlFile" runat="server" CssClass="form-control" />
	</div>

	<div class="form-group">
		<label for='<%= ddlRequests.ClientID %>'>Requests</label>
		<asp:DropDownList ID="ddlRequests" runat="server" CssClass="form-control" />
	</div>

	<div class="form-group">
		<label for='<%= ddlResponseHeaders.ClientID %>'>Response Headers</label>
		<asp:DropDownList ID="ddlResponseHeaders" runat="server" CssClass="form-control" />
	</div>

	<div class="form-group">
		<label for='<%= ddlResponses.ClientID %>'>Responses</label>
		<asp:DropDownList ID="ddlResponses" runat="server" CssClass="form-control" />
	</div>

</fieldset>

<div class="pull-right">

	<asp:Button runat="server" CssClass="btn btn-primary" ID="btnOK" Text="Apply Changes" OnClick="btnOK_Click" />

</div>
