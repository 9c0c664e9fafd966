<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_SiteViewApps_Details" %>
<asp:Literal ID="litApps" runat="server" />

<script>

	$(function () {
		$("table.table tr[data-name]").click(function () {
			var $this = $(this);

			__doPostBack("rowClick", $this.attr("data-name"));

		});
	});

</script>
