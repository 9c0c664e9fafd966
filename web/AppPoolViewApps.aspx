<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AppPoolViewApps.aspx.cs" Inherits="ASP.apppoolviewapps_aspx" ClassName="AppPoolViewAppsPage" %>
