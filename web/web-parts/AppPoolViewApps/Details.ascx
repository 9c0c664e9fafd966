<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Apps_Details" %>
<%@ Assembly Name="Microsoft.Web.Administration" %>
<%@ Import Namespace="System.Web.Profile" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Web.UI.WebControls" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="System.Web.UI.HtmlControls" %>
<asp:Literal ID="litApps" runat="server" />

<script>

    $(function () {
        $("table.table tr[data-name]").click(function () {
            var $this = $(this);

            __doPostBack("rowClick", $this.attr("data-name"));

        });
    });

</script>
