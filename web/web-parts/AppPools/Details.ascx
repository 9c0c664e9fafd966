<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_AppPools_Details" %>
<asp:Literal ID="litPools" runat="server" />

<script>
	$(function () {
		$("table.table tr[data-name]").click(function () {
			__doPostBack("rowClick", $(this).attr("data-name"));
		});
	});
</script>
