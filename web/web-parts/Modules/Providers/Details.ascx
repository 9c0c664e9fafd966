<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_Providers_Details" %>

<%= GetModuleTitle ("Providers")%>

<div class="row">
	<div class="col-sm-2">
		<div class="form-group">

			<label for='<%= ddlFeature.ClientID%>'>Feature</label>
			<asp:DropDownList runat="server" ID="ddlFeature" CssClass="form-control" AutoPostBack="true" OnSelectedIndexChanged="ddlFeature_SelectedIndexChanged">
				<asp:ListItem Value="0" Text=".NET Roles"/>
				<asp:ListItem Value="1" Text=".NET Users"/>
				<asp:ListItem Value="2" Text=".NET Profile"/>
			</asp:DropDownList>

		</div>
	</div>
</div>


<asp:Literal ID="litDetails" runat="server" />


<script>

	$(function () {
		$("table.table tr[data-index]").click(function () {
			var $this = $(this);

			__doPostBack("rowClick", $this.attr("data-index"));

		});
	});

</script>
