<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_Authorization_Details" %>
<%= GetModuleTitle("Authorization Rules") %>

<asp:Literal ID="litDetails" runat="server" />

<script>

	$(function () {
		$("table.table tr[data-index]").click(function () {
			__doPostBack("rowClick", $(this).attr("data-index"));
		});
	});

</script>
