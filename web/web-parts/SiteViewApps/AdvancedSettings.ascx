<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AdvancedSettings.ascx.cs" Inherits="web_parts_SiteViewApps_AdvancedSettings" %>

<div id="modal-application-advancedsettings" class="modal fade" tabindex="-1" role="dialog" aria-hidden="true">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel ID="updPnlAppAdvancedSettings" runat="server">
			<ContentTemplate>

				<asp:HiddenField ID="hfRelativePath" runat="server" />
				<asp:HiddenField ID="hfAppAdvancedConnectAsUsername" runat="server" Value="" ClientIDMode="Static" />
				<asp:HiddenField ID="hfAppAdvancedConnectAsPassword" runat="server" Value="" ClientIDMode="Static" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Advanced Settings</h4>
				</div>

				<div class="modal-body">

					<div class="form-group">
						<label for='<%= tbAppAdvancedAppPool.ClientID %>'>Application Pool</label>

						<div class="input-group">
							<asp:TextBox ID="tbAppAdvancedAppPool" runat="server" CssClass="form-control" ClientIDMode="Static" />
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-choose-apppool" data-caller-type="AppAdvanced">...</a></div>
						</div>
					</div>

					<div class="form-group">
						<label for='<%= tbAppAdvancedPhysicalPath.ClientID %>'>Physical Path</label>

						<div class="input-group">
							<asp:TextBox ID="tbAppAdvancedPhysicalPath" runat="server" CssClass="form-control" ClientIDMode="Static" />
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-directory-browser" data-caller-type="AppAdvanced">...</a></div>
						</div>
					</div>

					<div class="form-group">
						<label for='<%= tbAppAdvancedCredentials.ClientID %>'>Physical Path Credentials</label>

						<div class="input-group">
							<asp:TextBox ID="tbAppAdvancedCredentials" runat="server" CssClass="form-control" ClientIDMode="Static" />
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-connectas" data-caller-type="AppAdvanced">...</a></div>
						</div>
					</div>

					<div class="form-group">
						<label for='<%= ddlLogonType.ClientID %>'>Physical Path Credentials Logon Type</label>
						<asp:DropDownList ID="ddlLogonType" runat="server" CssClass="form-control">
							<asp:ListItem>Interactive</asp:ListItem>
							<asp:ListItem>Batch</asp:ListItem>
							<asp:ListItem>Network</asp:ListItem>
							<asp:ListItem>ClearText</asp:ListItem>
						</asp:DropDownList>
					</div>

					<div class="form-group">
						<label for='<%= ddlPreloadEnabled.ClientID %>'>Preload Enabled</label>
						<asp:DropDownList ID="ddlPreloadEnabled" runat="server" CssClass="form-control">
							<asp:ListItem>True</asp:ListItem>
							<asp:ListItem>False</asp:ListItem>
						</asp:DropDownList>
					</div>

					<div class="form-group">
						<label for='<%= tbProtocols.ClientID %>'>Enabled Protocols</label>
						<asp:TextBox ID="tbProtocols" runat="server" CssClass="form-control" />
					</div>

					<div class="form-group">
						<label for='<%= tbVirtualPath.ClientID %>'>Virtual Path</label>
						<asp:TextBox ID="tbVirtualPath" runat="server" CssClass="form-control" />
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
