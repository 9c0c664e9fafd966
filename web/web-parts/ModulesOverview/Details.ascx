<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_ModulesOverview_Details" %>
<%= GetModuleTitle(GetTitle()) %>
<div class="row">
	<div class="col-md-6">
		<div class="panel panel-default">
			<div class="panel-heading"><h3 class="panel-title">ASP.NET</h3></div>
			<div class="list-group">
				<a class="list-group-item" href="ManageModules.aspx?module=netauthorization<%= GetSiteIDAndAppParams() %>">.NET Authorization Rules</a>
				<a class="list-group-item" href="ManageModules.aspx?module=netcompilation<%= GetSiteIDAndAppParams() %>">.NET Compilation</a>
				<a class="list-group-item" href="ManageModules.aspx?module=neterrorpages<%= GetSiteIDAndAppParams() %>">.NET Error Pages</a>
				<a class="list-group-item" href="ManageModules.aspx?module=netglobalization<%= GetSiteIDAndAppParams() %>">.NET Globalization</a>
				<a class="list-group-item" href="ManageModules.aspx?module=nettrustlevels<%= GetSiteIDAndAppParams() %>">.NET Trust Levels</a>
				<a class="list-group-item" href="ManageModules.aspx?module=applicationsettings<%= GetSiteIDAndAppParams() %>">Application Settings</a>
				<a class="list-group-item" href="ManageModules.aspx?module=connectionstrings<%= GetSiteIDAndAppParams() %>">Connection Strings</a>
				<a class="list-group-item" href="ManageModules.aspx?module=machinekey<%= GetSiteIDAndAppParams() %>">Machine Key</a>
				<a class="list-group-item" href="ManageModules.aspx?module=pagesandcontrols<%= GetSiteIDAndAppParams() %>">Pages and Controls</a>
				<a class="list-group-item" href="ManageModules.aspx?module=providers<%= GetSiteIDAndAppParams() %>">Providers</a>
				<a class="list-group-item" href="ManageModules.aspx?module=sessionstate<%= GetSiteIDAndAppParams() %>">Session State</a>
				<a class="list-group-item" href="ManageModules.aspx?module=smtpemail<%= GetSiteIDAndAppParams() %>">SMTP E-mail</a>
			</div>
		</div>
	</div>
	<div class="col-md-6">
		<div class="panel panel-default">
			<div class="panel-heading"><h3 class="panel-title">IIS</h3></div>
			<div class="list-group">
				<a class="list-group-item" href="ManageModules.aspx?module=authorization<%= GetSiteIDAndAppParams() %>">Authorization Rules</a>
				<a class="list-group-item" href="ManageModules.aspx?module=cgi<%= GetSiteIDAndAppParams() %>">CGI</a>
				<a class="list-group-item" href="ManageModules.aspx?module=compression<%= GetSiteIDAndAppParams() %>">Compression</a>
				<a class="list-group-item" href="ManageModules.aspx?module=defaultdocument<%= GetSiteIDAndAppParams() %>">Default Document</a>
				<a class="list-group-item" href="ManageModules.aspx?module=directorybrowsing<%= GetSiteIDAndAppParams() %>">Directory Browsing</a>
				<a class="list-group-item" href="ManageModules.aspx?module=errorpages<%= GetSiteIDAndAppParams() %>">Error Pages</a>
				<a class="list-group-item" href="ManageModules.aspx?module=httpredirect<%= GetSiteIDAndAppParams() %>">HTTP Redirect</a>
				<a class="list-group-item" href="ManageModules.aspx?module=mimetypes<%= GetSiteIDAndAppParams() %>">MIME Types</a>
			</div>
		</div>
	</div>
</div>
