<%@ Control Language="C#" AutoEventWireup="true" Inherits="web_parts_SiteViewVirtualDirs_Details" %>

<asp:Literal ID="litDirs" runat="server" />

<script>

	$(function () {
		$("table.table tr[data-name]").click(function () {
			var $this = $(this);

			__doPostBack("rowClick", $this.attr("data-name"));

		});
	});

</script>
