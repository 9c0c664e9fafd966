<%@ Page Title="" Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeBehind="ManageModules.aspx.cs" Inherits="ManageModules" %>

<asp:Content ContentPlaceHolderID="cphMain" runat="server">
	<asp:PlaceHolder ID="phMain" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="cphActions" runat="server">
	<asp:PlaceHolder ID="phActions" runat="server" />
</asp:Content>
