<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_Modules_ConnectionStrings_Actions" %>
<%@ Register Src="~/web-parts/Modules/ConnectionStrings/AddConnStr.ascx" TagPrefix="uc1" TagName="AddConnStr" %>

<div class="panel panel-primary">
	<div class="panel-heading">
		<h3 class="panel-title">Actions</h3>
	</div>

	<div class="list-group">

		<asp:LinkButton ID="linkBtnAdd" runat="server" class="list-group-item" OnClick="linkBtnAdd_Click">Add...</asp:LinkButton>

		<asp:PlaceHolder ID="phSelected" runat="server" Visible="false">

			<p></p>
			<asp:LinkButton ID="linkBtnEdit" runat="server" class="list-group-item" OnClick="linkBtnEdit_Click">Edit...</asp:LinkButton>
			<asp:LinkButton runat="server" CssClass="list-group-item" OnClientClick="bootbox.confirm('Are you sure you want to remove the selected connection string?', function(result) { if (result) {__doPostBack('connstr-action', 'remove'); } } ); return false;"><span class="glyphicon glyphicon-remove color-red"></span>Remove</asp:LinkButton>
		</asp:PlaceHolder>

	</div>

	<div class="list-group">
		<p></p>

		<a class="list-group-item" href="http://technet.microsoft.com/library/hh831670.aspx" target="_blank"><span class="glyphicon glyphicon-question-sign color-blue2"></span>Help</a>
	</div>
</div>

<uc1:AddConnStr ID="AddConnStr" runat="server" />
