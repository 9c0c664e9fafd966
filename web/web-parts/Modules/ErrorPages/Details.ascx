<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_ErrorPages_Details" %><%= GetModuleTitle("Error Pages") %>

<asp:Literal ID="litDetails" runat="server" />

<script>

	$(function () {
		$("table.table tr[data-index]").click(function () {
			var $this = $(this);

			__doPostBack("rowClick", $this.attr("data-index"));

		});
	});

</script>
