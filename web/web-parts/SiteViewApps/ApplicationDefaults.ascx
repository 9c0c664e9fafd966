<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ApplicationDefaults.ascx.cs" Inherits="web_parts_SiteViewApps_ApplicationDefaults" %>

<div id="modal-application-defaults" class="modal fade" tabindex="-1" role="dialog" aria-hidden="true">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel ID="updPnlAppDefaults" runat="server">
			<ContentTemplate>

				<asp:HiddenField ID="hfAppDefaultsConnectAsUsername" runat="server" Value="" ClientIDMode="Static" />
				<asp:HiddenField ID="hfAppDefaultsConnectAsPassword" runat="server" Value="" ClientIDMode="Static" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Application Defaults</h4>
				</div>

				<div class="modal-body">

					<div class="form-group">
						<label for='<%= tbApplicationDefaultsAppPool.ClientID %>'>Application Pool</label>

						<div class="input-group">
							<asp:TextBox ID="tbApplicationDefaultsAppPool" runat="server" CssClass="form-control" ClientIDMode="Static" />
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-choose-apppool" data-caller-type="ApplicationDefaults">...</a></div>
						</div>
					</div>

					<div class="form-group">
						<label for='<%= tbAppDefaultsCredentials.ClientID %>'>Physical Path Credentials</label>

						<div class="input-group">
							<asp:TextBox ID="tbAppDefaultsCredentials" runat="server" CssClass="form-control" ClientIDMode="Static" />
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-connectas" data-caller-type="AppDefaults">...</a></div>
						</div>
					</div>

					<div class="form-group">
						<label for='<%= ddlLogonType.ClientID %>'>Physical Path Credentials Logon Type</label>
						<asp:DropDownList ID="ddlLogonType" runat="server" CssClass="form-control">
							<asp:ListItem Text="Interactive" />
							<asp:ListItem Text="Batch" />
							<asp:ListItem Text="Network" />
							<asp:ListItem Text="ClearText" />
						</asp:DropDownList>
					</div>

					<div class="form-group">
						<label for='<%= tbProtocols.ClientID %>'>Enabled Protocols</label>
						<asp:TextBox ID="tbProtocols" runat="server" CssClass="form-control" />
					</div>

				</div>

				<div class="modal-footer">
					<asp:Button ID="btnOK" runat="server" Text="OK" CssClass="btn btn-primary" OnClick="btnOK_Click" />
					<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
				</div>

			</ContentTemplate>
		</asp:UpdatePanel>
		</div>
	</div>
</div>
