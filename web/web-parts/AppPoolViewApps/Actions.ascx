<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_Apps_Actions" %>
<%@ Register Src="~/web-parts/AppPoolViewApps/ChangeAppPool.ascx" TagPrefix="webtools4" TagName="ChangeAppPool" %>
<webtools4:ChangeAppPool ID="modalChangeAppPool" runat="server"></webtools4:ChangeAppPool>

<div class="panel panel-primary">
    <div class="panel-heading">
        <h3 class="panel-title">Actions</h3>
    </div>

    <asp:PlaceHolder ID="phSelection" runat="server">
        <div class="list-group">
            <a href="#" class="list-group-item" data-toggle="modal" data-target="#modal-changepool">Change Application Pool...</a>
        </div>
    </asp:PlaceHolder>
</div>
