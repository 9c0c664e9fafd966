<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_AppPools_Actions" %>
<%@ Register Src="~/web-parts/AppPools/Add.ascx" TagPrefix="uc1" TagName="Add" %>
<%@ Register Src="~/web-parts/AppPools/EditBasic.ascx" TagPrefix="uc1" TagName="EditBasic" %>
<%@ Register Src="~/web-parts/AppPools/Recycling.ascx" TagPrefix="uc1" TagName="Recycling" %>
<%@ Register Src="~/web-parts/AppPools/AdvancedSettings.ascx" TagPrefix="uc1" TagName="AdvancedSettings" %>

<div class="panel panel-primary">
	<div class="panel-heading">
		<h3 class="panel-title">Actions</h3>
	</div>

	<div class="list-group">
		<a href="#" class="list-group-item" data-toggle="modal" data-target="#modal-addpool"><span class="glyphicon glyphicon-plus color-green"></span> Add Application Pool...</a>
		<asp:LinkButton ID="linkBtnAppPoolDefaults" runat="server" CssClass="list-group-item" OnClick="linkBtnAppPoolDefaults_Click">Set Application Pool Defaults...</asp:LinkButton>
	</div>

	<asp:PlaceHolder ID="phSelectionOnly" runat="server">
		<div class="list-group">
			<a href="#" class="list-group-item" onclick="__doPostBack('action', 'start'); return false;"><span class="glyphicon glyphicon-play color-green"></span> Start</a>
			<asp:LinkButton ID="btnStopPool" runat="server" CssClass="list-group-item"><span class="glyphicon glyphicon-stop color-red"></span> Stop</asp:LinkButton>
			<a href="#" class="list-group-item" onclick="__doPostBack('action', 'recycle'); return false;"><span class="glyphicon glyphicon-refresh color-blue"></span> Recycle</a>
		</div>

		<div class="list-group">
			<a href="#" class="list-group-item" data-toggle="modal" data-target="#modal-editpool">Basic Settings...</a>
			<a href="#" class="list-group-item" data-toggle="modal" data-target="#modal-recyclingpool">Recycling...</a>
			<asp:LinkButton ID="linkBtnAdvancedSettings" runat="server" CssClass="list-group-item" OnClick="linkBtnAdvancedSettings_Click">Advanced Settings...</asp:LinkButton>
			<asp:LinkButton ID="linkBtnRename" runat="server" CssClass="list-group-item">Rename</asp:LinkButton>
			<a href="#" class="list-group-item" onclick="bootbox.confirm('Are you sure you want to remove the selected application pool?', function(result) { if (result) {__doPostBack('action', 'remove'); } } ); return false;"><span class="glyphicon glyphicon-remove color-red"></span> Remove</a>
		</div>

		<div class="list-group">
			<asp:LinkButton ID="linkBtnViewApps" runat="server" CssClass="list-group-item" OnClick="linkBtnViewApps_Click">View Applications</asp:LinkButton>
		</div>
	</asp:PlaceHolder>
</div>

<uc1:Add ID="modalAddPool" runat="server" ModalID="modal-addpool" />
<uc1:EditBasic ID="modalEditPool" runat="server" ModalID="modal-editpool" />
<uc1:Recycling ID="modalRecyclingPool" runat="server" ModalID="modal-recyclingpool" />
<uc1:AdvancedSettings ID="modalAdvancedSettings" runat="server" ModalID="modal-advancedsettingspool" />
