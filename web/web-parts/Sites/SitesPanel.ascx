<%@ Control Language="C#" AutoEventWireup="true" CodeFile="SitesPanel.ascx.cs" Inherits="web_parts_SitesPanel" %>
<asp:Literal ID="litSites" runat="server" />
