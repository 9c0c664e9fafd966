<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_SiteViewApps_Actions" %>
<%@ Register Src="~/web-parts/SiteViewApps/AddApplication.ascx" TagPrefix="uc" TagName="AddApplication" %>
<%@ Register Src="~/web-parts/SiteViewApps/ApplicationDefaults.ascx" TagPrefix="uc" TagName="ApplicationDefaults" %>
<%@ Register Src="~/web-parts/SiteViewApps/BasicSettings.ascx" TagPrefix="uc" TagName="BasicSettings" %>
<%@ Register Src="~/web-parts/SiteViewApps/AdvancedSettings.ascx" TagPrefix="uc" TagName="AdvancedSettings" %>
<%@ Register Src="~/web-parts/DirectoryBrowser.ascx" TagPrefix="uc" TagName="DirectoryBrowser" %>
<%@ Register Src="~/web-parts/SitesOverview/ConnectAs.ascx" TagPrefix="uc" TagName="ConnectAs" %>
<%@ Register Src="~/web-parts/SitesOverview/ChooseAppPool.ascx" TagPrefix="uc" TagName="ChooseAppPool" %>
<%@ Register Src="~/web-parts/DirectoryPermissions.ascx" TagPrefix="uc" TagName="DirectoryPermissions" %>

<div class="panel panel-default">
	<div class="list-group">
		<a href="#" class="list-group-item" data-toggle="modal" data-target="#modal-application-add"><span class="glyphicon glyphicon-plus color-green"></span> Add Application...</a>
		<a href="#" class="list-group-item" data-toggle="modal" data-target="#modal-application-defaults">Set Application Defaults...</a>
	</div>

	<asp:PlaceHolder ID="phSelection" runat="server">
		<div class="panel-body">
			<h4>Manage Application</h4>
		</div>

		<div class="list-group">
			<asp:LinkButton ID="linkBtnEditPermissions" runat="server" Text="Edit Permissions..." CssClass="list-group-item" OnClick="linkBtnEditPermissions_Click" />
			<asp:LinkButton runat="server" CssClass="list-group-item" OnClientClick="bootbox.confirm('Are you sure you want to remove the selected application?', function(result) { if (result) {__doPostBack('action', 'remove-application'); } } ); return false;"><span class="glyphicon glyphicon-remove color-red"></span> Remove</asp:LinkButton>
		</div>

		<div class="panel-body">
			<h4>Edit Application</h4>
		</div>

		<div class="list-group">
			<asp:LinkButton ID="linkBtnBasicSettings" runat="server" CssClass="list-group-item" OnClick="linkBtnBasicSettings_Click"><span class="glyphicon glyphicon-list-alt"></span> Basic Settings...</asp:LinkButton>
			<asp:LinkButton ID="linkBtnAdvancedSettings" runat="server" CssClass="list-group-item" OnClick="linkBtnAdvancedSettings_Click">Advanced Settings...</asp:LinkButton>
			<asp:LinkButton ID="linkBtnVirtDirs" runat="server" CssClass="list-group-item" OnClick="linkBtnVirtDirs_Click">View Virtual Directories</asp:LinkButton>
		</div>
	</asp:PlaceHolder>

	<div class="list-group">
		<a class="list-group-item" href="http://technet.microsoft.com/library/hh831522.aspx" target="_blank"><span class="glyphicon glyphicon-question-sign color-blue2"></span> Help</a>
	</div>
</div>

<uc:AddApplication ID="AddApplication" runat="server" />

<uc:ApplicationDefaults ID="ApplicationDefaults" runat="server" />

<uc:BasicSettings ID="BasicSettings" runat="server" />

<uc:AdvancedSettings ID="AdvancedSettings" runat="server" />

<uc:DirectoryBrowser ID="DirectoryBrowser" runat="server" />

<uc:ConnectAs ID="ConnectAs" runat="server" />

<uc:ChooseAppPool ID="ChooseAppPool" runat="server" />

<uc:DirectoryPermissions ID="DirectoryPermissions" runat="server" />
