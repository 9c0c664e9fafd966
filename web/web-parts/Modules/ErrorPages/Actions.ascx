<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_Modules_ErrorPages_Actions" %>
<%@ Register Src="~/web-parts/Modules/ErrorPages/AddCustomError.ascx" TagPrefix="uc" TagName="AddCustomError" %>
<%@ Register Src="~/web-parts/Modules/ErrorPages/FeatureSettings.ascx" TagPrefix="uc" TagName="FeatureSettings" %>
<%@ Register Src="~/web-parts/FileBrowser.ascx" TagPrefix="uc" TagName="FileBrowser" %>

<div class="panel panel-primary">
	<div class="panel-heading">
		<h3 class="panel-title">Actions</h3>
	</div>

	<div class="list-group">

		<asp:LinkButton ID="linkBtnAdd" runat="server" CssClass="list-group-item" OnClick="linkBtnAdd_Click">Add...</asp:LinkButton>

		<asp:PlaceHolder ID="phSelected" runat="server">
			<p></p>
			<asp:LinkButton ID="linkBtnEdit" runat="server" CssClass="list-group-item" OnClick="linkBtnEdit_Click">Edit...</asp:LinkButton>
			<asp:LinkButton runat="server" CssClass="list-group-item"
				OnClientClick="bootbox.confirm('Are you sure you want to remove the selected error page?', function(result) { if (result) {__doPostBack('error-pages-action', 'remove'); } } ); return false;"><span class="glyphicon glyphicon-remove color-red"></span>Remove</asp:LinkButton>
		</asp:PlaceHolder>

		<p></p>
		<asp:LinkButton ID="linkBtnEditFeature" runat="server" CssClass="list-group-item" OnClick="linkBtnEditFeature_Click">Edit Feature Settings...</asp:LinkButton>

	</div>
</div>

<uc:AddCustomError ID="AddCustomError" runat="server" />
<uc:FeatureSettings ID="FeatureSettings" runat="server" />
<uc:FileBrowser ID="FileBrowser" runat="server" />
