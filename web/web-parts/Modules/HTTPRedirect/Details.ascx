<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_HTTPRedirect_Details" %><%= GetModuleTitle("Http Redirect") %>

<div class="row">
	<div class="col-md-8">

		<div class="checkbox">
			<label>
				<asp:CheckBox ID="cbEnabled" AutoPostBack="true" runat="server" />
				Redirect requests to this destination
			</label>
		</div>

		<div class="form-group">
			<asp:TextBox ID="tbDestination" CssClass="form-control" title="Example: http://www.contoso.com/sales" runat="server"></asp:TextBox>
		</div>

		<fieldset>
			<legend>Redirect Behaviour</legend>

			<div class="checkbox">
				<label>
					<asp:CheckBox ID="cbExact" runat="server" />
					Redirect all requests to exact destination (instead of relative to destination)
				</label>
			</div>


			<div class="checkbox">
				<label>
					<asp:CheckBox ID="cbChildOnly" runat="server" />
					Only redirect requests to content in this directory (not subdirectories)
				</label>
			</div>

			<div class="form-group">
				<label for='<%=ddlStatusCode.ClientID%>'>Status code</label>

				<asp:DropDownList ID="ddlStatusCode" CssClass="form-control" runat="server">
					<asp:ListItem Value="Found" Text="Found (302)" />
					<asp:ListItem Value="MovedPermanently" Text="Moved Permanently (301)" />
					<asp:ListItem Value="TemporaryRedirect" Text="Temporary (307)" />
				</asp:DropDownList>
			</div>

		</fieldset>
	</div>
</div>
<div class="row">
	<div class="col-md-8">

		<div class="pull-right">
			<asp:Button CssClass="btn btn-primary" ID="btnOK" Text="Appy Changes" OnClick="btnOK_Click" runat="server" />
		</div>

	</div>
</div>
