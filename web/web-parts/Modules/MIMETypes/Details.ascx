<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_MIMETypes_Details" %>
<%= GetModuleTitle("MIME Types") %>

<asp:Literal ID="litDetails" runat="server"></asp:Literal>

<script>

	$(function () {
		$("table.table tr[data-index]").click(function () {
			__doPostBack("rowClick", $(this).attr("data-index"));
		});
	});

</script>
