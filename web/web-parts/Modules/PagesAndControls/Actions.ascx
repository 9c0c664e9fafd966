<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_Modules_PagesAndControls_Actions" %>

<div class="panel panel-primary">
	<div class="panel-heading">
		<h3 class="panel-title">Actions</h3>
	</div>

	<div class="list-group">
		<a class="list-group-item" href="<%= "ManageModules.aspx?module=pagesandcontrols_controls" + GetSiteIDAndAppParams() %>"><span class="glyphicon glyphicon-cog"></span> Controls</a>
	</div>
</div>
