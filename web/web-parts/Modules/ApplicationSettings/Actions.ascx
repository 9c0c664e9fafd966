<%@ Control Language="C#" AutoEventWireup="true" Inherits="ASP.web_parts_modules_applicationsettings_actions_ascx" ClassName="web_parts_modules_applicationsettings_actions" %>
