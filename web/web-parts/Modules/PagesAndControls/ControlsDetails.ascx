<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ControlsDetails.ascx.cs" Inherits="web_parts_Modules_PagesAndControls_ControlsDetails" %>

<%= GetModuleTitle("Controls") %>


<asp:Literal ID="litDetails" runat="server"></asp:Literal>


<script>

	$(function () {
		$("table.table tr[data-index]").click(function () {
			var $this = $(this);

			__doPostBack("rowClick", $this.attr("data-index"));

		});
	});

</script>
