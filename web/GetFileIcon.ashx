<%@ WebHandler Language="C#" CodeBehind="GetFileIcon.ashx.cs" Class="GetFileIcon" %>
