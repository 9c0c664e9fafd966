<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_Modules_NETErrorPages_Actions" %>
<%@ Register Src="~/web-parts/Modules/NETErrorPages/AddCustomError.ascx" TagPrefix="uc" TagName="AddCustomError" %>
<%@ Register Src="~/web-parts/Modules/NETErrorPages/Settings.ascx" TagPrefix="uc" TagName="Settings" %>



<div class="panel panel-primary">
	<div class="panel-heading">
		<h3 class="panel-title">Actions</h3>
	</div>

	<div class="list-group">

		<asp:LinkButton ID="linkBtnAdd" runat="server" class="list-group-item" OnClick="linkBtnAdd_Click">Add...</asp:LinkButton>

		<p></p>

		<asp:PlaceHolder ID="phSelected" runat="server"><asp:LinkButton ID="linkBtnEdit" runat="server" class="list-group-item" OnClick="linkBtnEdit_Click">Edit...</asp:LinkButton><asp:LinkButton runat="server" CssClass="list-group-item" OnClientClick="bootbox.confirm('Are you sure you want to remove the selected custom error page?', function(result) { if (result) {__doPostBack('neterrorpages-action', 'remove'); } } ); return false;"><span class="glyphicon glyphicon-remove color-red"></span>Remove</asp:LinkButton>
			<p></p>
		</asp:PlaceHolder>

		<asp:LinkButton ID="linkBtnEditFeature" runat="server" class="list-group-item" OnClick="linkBtnEditFeature_Click">Edit Feature Settings...</asp:LinkButton>
	</div>
</div>
<uc:AddCustomError ID="AddCustomError" runat="server" />
<uc:Settings ID="Settings" runat="server" />
