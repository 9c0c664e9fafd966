<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SitesPanel.ascx.cs" Inherits="web_parts_SitesPanel" %>
<asp:Literal ID="litSites" runat="server" />
