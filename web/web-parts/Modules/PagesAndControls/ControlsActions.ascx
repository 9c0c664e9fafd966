<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ControlsActions.ascx.cs" Inherits="web_parts_Modules_PagesAndControls_ControlsActions" %>

<%@ Register Src="~/web-parts/Modules/PagesAndControls/AddControl.ascx" TagPrefix="uc1" TagName="AddControl" %>


<div class="panel panel-primary">
	<div class="panel-heading">
		<h3 class="panel-title">Actions</h3>
	</div>

	<div class="list-group">
		<asp:LinkButton runat="server" CssClass="list-group-item" OnClick="AddCustomControl_Click">Add Custom Control...</asp:LinkButton>
		<asp:LinkButton CssClass="list-group-item" runat="server" OnClick="AddUserControl_Click">Add User Control...</asp:LinkButton>

		<asp:PlaceHolder ID="phSelectionOnly" runat="server">
			<p></p>
			<asp:LinkButton ID="linkBtnEdit" CssClass="list-group-item" runat="server" OnClick="linkBtnEdit_Click">Edit...</asp:LinkButton>
			<asp:LinkButton CssClass="list-group-item" runat="server" OnClientClick="bootbox.confirm('Are you sure you want to remove the selected control?', function(result) { if (result) {__doPostBack('pagescontrols-action', 'remove'); } } ); return false;"><span class="glyphicon glyphicon-remove color-red"></span>Remove</asp:LinkButton>
		</asp:PlaceHolder>

		<uc1:AddControl runat="server" ID="AddControl" />
	</div>
</div>
