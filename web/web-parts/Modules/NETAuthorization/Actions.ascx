<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_Modules_NETAuthorization_Actions" %>
<%@ Register Src="AddRule.ascx" TagPrefix="uc1" TagName="AddRule" %>


<div class="panel panel-primary">
	<div class="panel-heading">
		<h3 class="panel-title">Actions</h3>
	</div>

	<div class="list-group">

		<asp:LinkButton ID="linkBtnAddAllowRule" runat="server" class="list-group-item" OnClick="linkBtnAddAllowRule_Click">Add Allow Rule...</asp:LinkButton>
		<asp:LinkButton ID="linkBtnAddDenyRule" runat="server" class="list-group-item" OnClick="linkBtnAddDenyRule_Click">Add Deny Rule...</asp:LinkButton>

		<asp:PlaceHolder ID="phSelected" runat="server"><asp:LinkButton ID="linkBtnEdit" runat="server" class="list-group-item" OnClick="linkBtnEdit_Click">Edit...</asp:LinkButton><asp:LinkButton runat="server" CssClass="list-group-item" OnClientClick="bootbox.confirm('Are you sure you want to remove the selected authorization rule?', function(result) { if (result) {__doPostBack('netauth-action', 'remove'); } } ); return false;"><span class="glyphicon glyphicon-remove color-red"></span>Remove</asp:LinkButton></asp:PlaceHolder>

	</div>

	<div class="list-group">
		<p></p>

		<a class="list-group-item" href="http://technet.microsoft.com/library/hh831722.aspx" target="_blank"><span class="glyphicon glyphicon-question-sign color-blue2"></span>Help</a>
	</div>
</div>

<uc1:AddRule ID="AddRule" runat="server" />
