<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SitesOverview.ascx.cs" Inherits="web_parts_SitesOverview_SitesOverview" %>

<ol class="breadcrumb">
	<li class="active">Sites</li>
</ol>

<asp:Literal ID="litSites" runat="server" />

<script>

	$(function () {
		$("table.table tr[data-name]").click(function () {
			__doPostBack("rowClick", $(this).attr("data-name"));
		});
	});

</script>
