<%@ Page Title="" Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeBehind="AppPools.aspx.cs" Inherits="_AppPools" %>
<%@ Register Src="~/web-parts/AppPools/Details.ascx" TagPrefix="uc1" TagName="Details" %>
<%@ Register Src="~/web-parts/AppPools/Actions.ascx" TagPrefix="uc1" TagName="Actions" %>

<asp:Content ContentPlaceHolderID="cphMain" runat="server">
	<ol class='breadcrumb'>
		<li class='active'>Application Pools</li>
	</ol>
	<uc1:Details runat="server" ID="Details" />
</asp:Content>
<asp:Content ContentPlaceHolderID="cphActions" runat="server">
	<uc1:Actions runat="server" ID="Actions" />
</asp:Content>
