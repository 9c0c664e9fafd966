<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_Modules_DefaultDocument_Actions" %>
<%@ Register Src="Add.ascx" TagName="Add" TagPrefix="uc" %>


<div class="panel panel-primary">
	<div class="panel-heading">
		<h3 class="panel-title">Actions</h3>
	</div>

	<div class="list-group">

		<asp:LinkButton ID="linkBtnAdd" class="list-group-item" runat="server" OnClick="linkBtnAdd_Click">Add...</asp:LinkButton>

		<asp:PlaceHolder ID="phSelected" runat="server">

			<p></p>
			<asp:LinkButton runat="server" CssClass="list-group-item"
				OnClientClick="bootbox.confirm('Are you sure you want to remove the selected default document?', function(result) { if (result) {__doPostBack('defdocum-action', 'remove'); } } ); return false;"><span class="glyphicon glyphicon-remove color-red"></span>Remove</asp:LinkButton>

			<asp:LinkButton ID="linkBtnMoveUp" runat="server" class="list-group-item" OnClick="linkBtnMoveUp_Click"><span class="glyphicon glyphicon-arrow-up color-blue"></span>Move up</asp:LinkButton>

			<asp:LinkButton ID="linkBtnMoveDown" runat="server" class="list-group-item" OnClick="linkBtnMoveDown_Click"><span class="glyphicon glyphicon-arrow-down color-blue"></span>Move down</asp:LinkButton>

		</asp:PlaceHolder>

		<p></p>

		<asp:LinkButton ID="linkBtnToggleEnabled" CssClass="list-group-item" runat="server" OnClick="linkBtnToggleEnabled_Click">Disable</asp:LinkButton>

	</div>

	<div class="list-group">
		<p></p>

		<a class="list-group-item" href="https://technet.microsoft.com/library/hh831665.aspx" target="_blank"><span class="glyphicon glyphicon-question-sign color-blue2"></span>Help</a>
	</div>
</div>

<uc:Add ID="Add" runat="server" />
