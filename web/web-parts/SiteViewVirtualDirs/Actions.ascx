<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_SiteViewVirtualDirs_Actions" %>
<%@ Register Src="~/web-parts/SiteViewVirtualDirs/AddVirtualDirectory.ascx" TagPrefix="uc" TagName="AddVirtualDirectory" %>
<%@ Register Src="~/web-parts/SiteViewVirtualDirs/VirtualDirectoryDefaults.ascx" TagPrefix="uc" TagName="VirtualDirectoryDefaults" %>
<%@ Register Src="~/web-parts/SiteViewVirtualDirs/BasicSettings.ascx" TagPrefix="uc" TagName="BasicSettings" %>
<%@ Register Src="~/web-parts/SiteViewVirtualDirs/AdvancedSettings.ascx" TagPrefix="uc" TagName="AdvancedSettings" %>
<%@ Register Src="~/web-parts/DirectoryBrowser.ascx" TagPrefix="uc" TagName="DirectoryBrowser" %>
<%@ Register Src="~/web-parts/SitesOverview/ConnectAs.ascx" TagPrefix="uc" TagName="ConnectAs" %>
<%@ Register Src="~/web-parts/DirectoryPermissions.ascx" TagPrefix="uc" TagName="DirectoryPermissions" %>

<div class="panel panel-default">
	<div class="list-group">
		<a href="#" class="list-group-item" data-toggle="modal" data-target="#modal-virtualdirectory-add"><span class="glyphicon glyphicon-plus color-green"></span> Add Virtual Directory...</a>
		<asp:LinkButton ID="linkBtnVirDirDefaults" runat="server" CssClass="list-group-item" OnClick="linkBtnVirDirDefaults_Click">Virtual Directory Defaults...</asp:LinkButton>

	</div>

	<asp:PlaceHolder ID="phSelection" runat="server">
		<div class="panel-body">
			<h4>Manage Virtual Directory</h4>
		</div>

		<div class="list-group">
			<asp:LinkButton ID="linkBtnEditPermissions" runat="server" Text="Edit Permissions..." CssClass="list-group-item" OnClick="linkBtnEditPermissions_Click" /><asp:LinkButton runat="server" CssClass="list-group-item" OnClientClick="bootbox.confirm('Are you sure you want to remove the selected virtual directory?', function(result) { if (result) {__doPostBack('action', 'remove-virdir'); } } ); return false;"><span class="glyphicon glyphicon-remove color-red"></span>Remove</asp:LinkButton>

		</div>

		<div class="panel-body">
			<h4>Edit Virtual Directory</h4>
		</div>

		<div class="list-group">
			<asp:LinkButton ID="linkBtnBasicSettings" runat="server" CssClass="list-group-item" OnClick="linkBtnBasicSettings_Click"><span class="glyphicon glyphicon-list-alt"></span> Basic Settings...</asp:LinkButton><asp:LinkButton ID="linkBtnAdvancedSettings" runat="server" CssClass="list-group-item" OnClick="linkBtnAdvancedSettings_Click">Advanced Settings...</asp:LinkButton>

		</div>

	</asp:PlaceHolder>

	<div class="list-group">
		<p></p>

		<a class="list-group-item" href="http://technet.microsoft.com/library/hh831522.aspx" target="_blank"><span class="glyphicon glyphicon-question-sign color-blue2"></span>Help</a>
	</div>
</div>

<uc:AddVirtualDirectory ID="AddVirtualDirectory" runat="server" />

<uc:VirtualDirectoryDefaults ID="VirtualDirectoryDefaults" runat="server" />

<uc:BasicSettings ID="BasicSettings" runat="server" />

<uc:AdvancedSettings ID="AdvancedSettings" runat="server" />


<uc:DirectoryBrowser ID="DirectoryBrowser" runat="server" />

<uc:ConnectAs ID="ConnectAs" runat="server" />

<uc:DirectoryPermissions ID="DirectoryPermissions" runat="server" />
