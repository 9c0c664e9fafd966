<%@ Page Title="" Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeBehind="SitesOverview.aspx.cs" Inherits="SitesOverview" %>
<%@ Register Src="~/web-parts/SitesOverview/SitesOverview.ascx" TagPrefix="uc" TagName="SitesOverview" %>
<%@ Register Src="~/web-parts/SitesOverview/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/web-parts/DirectoryBrowser.ascx" TagPrefix="uc" TagName="DirectoryBrowser" %>

<asp:Content ContentPlaceHolderID="cphMain" runat="server">
	<uc:SitesOverview ID="SitesList" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="cphActions" runat="server">
	<uc:Actions ID="Actions" runat="server" />
	<uc:DirectoryBrowser ID="DirectoryBrowser" runat="server" />
</asp:Content>
