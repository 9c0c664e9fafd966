<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_Modules_MIMETypes_Actions" %>
<%@ Register Src="Add.ascx" TagName="Add" TagPrefix="uc" %>

<div class="panel panel-primary">
	<div class="panel-heading">
		<h3 class="panel-title">Actions</h3>
	</div>

	<div class="list-group">

		<asp:LinkButton ID="linkBtnAdd" CssClass="list-group-item" runat="server" OnClick="linkBtnAdd_Click">Add...</asp:LinkButton>

		<asp:PlaceHolder ID="phSelected" runat="server">
			<p></p>
			<asp:LinkButton ID="linkBtnEdit" CssClass="list-group-item" runat="server" OnClick="linkBtnEdit_Click">Edit...</asp:LinkButton>
			<asp:LinkButton runat="server" CssClass="list-group-item"
				OnClientClick="bootbox.confirm('Are you sure you want to remove the selected MIME type?', function(result) { if (result) {__doPostBack('mimetypes-action', 'remove'); } } ); return false;"><span class="glyphicon glyphicon-remove color-red"></span>Remove</asp:LinkButton>
		</asp:PlaceHolder>

	</div>
</div>

<uc:Add ID="Add" runat="server" />
