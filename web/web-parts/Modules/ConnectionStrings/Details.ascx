<%@ Control Language="C#" AutoEventWireup="true" Inherits="web_parts_Modules_ConnectionStrings_Details" %>
<%= GetModuleTitle("Connection Strings") %>


<asp:Literal ID="litDetails" runat="server" />

<script>

	$(function () {
		$("table.table tr[data-index]").click(function () {
			var $this = $(this);

			__doPostBack("rowClick", $this.attr("data-index"));

		});
	});

</script>
