<%@ Page Title="" Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeBehind="SitesOverview.aspx.cs" Inherits="SitesOverview" %>
<%@ Register Src="~/web-parts/SitesOverview/SitesOverview.ascx" TagPrefix="uc" TagName="SitesOverview" %>
<%@ Register Src="~/web-parts/SitesOverview/Actions.ascx" TagPrefix="uc" TagName="Actions" %>

<asp:Content ContentPlaceHolderID="cphMain" runat="server">
	<uc:SitesOverview ID="SitesList" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="cphActions" runat="server">
	<uc:Actions ID="Actions" runat="server" />
</asp:Content>
