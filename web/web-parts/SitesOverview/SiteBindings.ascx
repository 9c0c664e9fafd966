<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SiteBindings.ascx.cs" Inherits="web_parts_SitesOverview_SiteBindings" %>

<%@ Register Src="AddOrEditBinding.ascx" TagName="AddOrEditBinding" TagPrefix="uc1" %>


<asp:UpdatePanel ancestorID="ctl00" ID="updPnlSiteBindings" runat="server" ClientIDMode="Static">
    <ContentTemplate>
        <asp:Literal ID="litBindings" runat="server"></asp:Literal>

        <asp:Button ID="btnAddBinding" runat="server" Text="Add..." OnClick="btnAddBinding_Click" />
        <asp:Button ID="btnEditBinding" runat="server" Text="Edit..." OnClick="btnEditBinding_Click" />
        <asp:Button ID="btnRemoveBinding" runat="server" Text="Remove..." OnClientClick="return sitebindings_removeBinding();" />

        <uc1:AddOrEditBinding ID="AddOrEditBinding" runat="server" />
    </ContentTemplate>
</asp:UpdatePanel>
