<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_DefaultDocument_Details" %>
<%= GetModuleTitle("Default Document") %>

<asp:Literal ID="litDetails" runat="server"></asp:Literal>

<script>

	$(function () {
		$("table.table tr[data-index]").click(function () {
			var $this = $(this);

			__doPostBack("rowClick", $this.attr("data-index"));

		});
	});

</script>
