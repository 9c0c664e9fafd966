<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SiteBindings.ascx.cs" Inherits="web_parts_SitesOverview_SiteBindings" %>

<%@ Register Src="AddOrEditBinding.ascx" TagName="AddOrEditBinding" TagPrefix="uc1" %>


<asp:UpdatePanel ID="updPnlSiteBindings" runat="server">
    <ContentTemplate>
        <asp:Literal ID="litBindings" runat="server"></asp:Literal>

        <asp:Button ID="btnAddBinding" runat="server" Text="Add..." OnClick="btnAddBinding_Click" />
        <asp:Button ID="btnEditBinding" runat="server" Text="Edit..." OnClick="btnEditBinding_Click" />
        <asp:Button ID="btnRemoveBinding" runat="server" Text="Remove..." OnClientClick="return sitebindings_removeBinding();" />
    </ContentTemplate>
</asp:UpdatePanel>

<uc1:AddOrEditBinding ID="AddOrEditBinding" runat="server" />

<script>
	function sitebindings_rowclick() {
		$("tr[sitebindings-data-name]").click(function () {
			__doPostBack("<%= updPnlSiteBindings.ClientID %>", $(this).attr("sitebindings-data-name"));
		});
	}

	function sitebindings_removeBinding() {
		bootbox.confirm("Are you sure you want to remove the selected binding?", function (result) { if (result) { __doPostBack("binding-action", "remove-binding"); } });
		return false;
	}
</script>
