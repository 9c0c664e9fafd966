<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_SitesOverview_Actions" %>
<%@ Register Src="~/web-parts/SitesOverview/AddWebsite.ascx" TagPrefix="uc" TagName="AddWebsite" %>
<%@ Register Src="~/web-parts/SitesOverview/SiteBindings.ascx" TagPrefix="uc" TagName="SiteBindings" %>
<%@ Register Src="~/web-parts/SitesOverview/BasicSettings.ascx" TagPrefix="uc" TagName="BasicSettings" %>
<%@ Register Src="~/web-parts/SitesOverview/AdvancedSettings.ascx" TagPrefix="uc" TagName="AdvancedSettings" %>
<%@ Register Src="~/web-parts/SitesOverview/Limits.ascx" TagPrefix="uc" TagName="Limits" %>
<%@ Register Src="~/web-parts/SitesOverview/SiteDefaults.ascx" TagPrefix="uc" TagName="SiteDefaults" %>
<%@ Register Src="~/web-parts/SitesOverview/ChooseAppPool.ascx" TagPrefix="uc" TagName="ChooseAppPool" %>
<%@ Register Src="~/web-parts/SitesOverview/ConnectAs.ascx" TagPrefix="uc" TagName="ConnectAs" %>
<%@ Register Src="~/web-parts/SitesOverview/SelectCertificate.ascx" TagPrefix="uc" TagName="SelectCertificate" %>
<%@ Register Src="~/web-parts/SitesOverview/ViewCertificate.ascx" TagPrefix="uc" TagName="ViewCertificate" %>

<div class="panel panel-default">
	<div class="list-group">
		<a href="#" class="list-group-item" data-toggle="modal" data-target="#modal-add-website">Add Website...</a>
		<a href="#" class="list-group-item" data-toggle="modal" data-target="#modal-site-defaults">Set Website Defaults...</a>
	</div>

	<asp:PlaceHolder ID="phSelection" runat="server">
		<div class="panel-body">
			<h4>Manage Website</h4>
		</div>

		<div class="list-group">
			<a href="#" class="list-group-item" onclick="__doPostBack('site-action', 'restart'); return false;"><span class="glyphicon glyphicon-repeat"></span> Restart</a>
			<a href="#" class="list-group-item" onclick="__doPostBack('site-action', 'start'); return false;"><span class="glyphicon glyphicon-play color-green"></span> Start</a>
			<a href="#" class="list-group-item" onclick="__doPostBack('site-action', 'stop'); return false;"><span class="glyphicon glyphicon-stop"></span> Stop</a>
			<asp:LinkButton ID="linkBtnRename" runat="server" CssClass="list-group-item">Rename</asp:LinkButton>
			<a href="#" class="list-group-item" onclick="bootbox.confirm('Are you sure you want to remove the selected site?', function(result) { if (result) {__doPostBack('site-action', 'remove'); } } ); return false;"><span class="glyphicon glyphicon-remove color-red"></span> Remove</a>
		</div>

		<div class="panel-body">
			<h4>Edit Site</h4>
		</div>

		<div class="list-group">
			<a href="#" class="list-group-item" data-toggle="modal" data-target="#modal-site-bindings">Bindings...</a>
			<asp:LinkButton ID="linkBtnBasicSettings" runat="server" CssClass="list-group-item" OnClick="linkBtnBasicSettings_Click"><span class="glyphicon glyphicon-list-alt"></span> Basic Settings...</asp:LinkButton>
			<asp:HyperLink ID="hlApplications" runat="server" CssClass="list-group-item">View Applications</asp:HyperLink>
			<asp:HyperLink ID="hlVirtualDirectories" runat="server" CssClass="list-group-item">View Virtual Directories</asp:HyperLink>
		</div>

		<div class="panel-body">
			<h4>Configure</h4>
		</div>

		<div class="list-group">
			<asp:LinkButton ID="linkBtnLimits" runat="server" CssClass="list-group-item" OnClick="linkBtnLimits_Click">Limits...</asp:LinkButton>
			<asp:LinkButton ID="linkBtnAdvancedSettings" runat="server" CssClass="list-group-item" OnClick="linkBtnAdvancedSettings_Click">Advanced Settings...</asp:LinkButton>
		</div>
	</asp:PlaceHolder>
</div>

<div id="modal-site-bindings" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog modal-lg">
		<div class="modal-content">
			<div class="modal-header">
				<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
				<h4 class="modal-title">Site Bindings</h4>
			</div>
			<div class="modal-body">
				<uc:SiteBindings ID="SiteBindings" runat="server" />
			</div>
			<div class="modal-footer">
				<button type="button" class="btn btn-default" data-dismiss="modal">Close</button>
			</div>
		</div>
	</div>
</div>

<uc:AddWebsite ID="AddWebsite" runat="server" />

<uc:BasicSettings ID="BasicSettings" runat="server" />

<uc:AdvancedSettings ID="AdvancedSettings" runat="server" />

<uc:Limits ID="Limits" runat="server" />

<uc:SiteDefaults ID="SiteDefaults" runat="server" />

<uc:ChooseAppPool ID="ChooseAppPool" runat="server" />

<uc:ConnectAs ID="ConnectAs" runat="server" />

<uc:SelectCertificate ID="SelectCertificate" runat="server" />

<uc:ViewCertificate ID="ViewCertificate" runat="server" />
