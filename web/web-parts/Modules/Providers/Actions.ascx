<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_Modules_Providers_Actions" %>
<%@ Import Namespace="System.IO" %>
<%@ Import Namespace="System.Web" %>
<%@ Import Namespace="System.Web.UI" %>

<%@ Register Src="~/web-parts/Modules/Providers/AddProvider.ascx" TagName="AddProvider" TagPrefix="uc" %>

<div class="panel panel-primary">
	<div class="panel-heading">
		<h3 class="panel-title">Actions</h3>
	</div>

	<div class="list-group">

		<asp:LinkButton ID="linkBtnAdd" OnClick="linkBtnAdd_Click" CssClass="list-group-item" runat="server">Add...</asp:LinkButton>

		<asp:PlaceHolder ID="phSelected" runat="server">

			<p></p>
			<asp:LinkButton ID="linkBtnEdit" OnClick="linkBtnEdit_Click" CssClass="list-group-item" runat="server">Edit...</asp:LinkButton><asp:LinkButton OnClientClick="bootbox.confirm('Are you sure you want to remove the selected provider?', function(result) { if (result) {__doPostBack('provider-action', 'remove'); } } ); return false;" CssClass="list-group-item" runat="server"><span class="glyphicon glyphicon-remove color-red"></span>Remove</asp:LinkButton></asp:PlaceHolder>

	</div>

	<div class="panel-body">
		<h4>Related Features</h4>
	</div>
	<div class="list-group">
		<a class="list-group-item" href="<%= "ManageModules.aspx?module=connectionstrings" + GetSiteIDAndAppParams() %>"> <span class="glyphicon glyphicon-cog"></span> Connection Strings</a>
	</div>
</div>

<uc:AddProvider ID="AddProvider1" runat="server" />
