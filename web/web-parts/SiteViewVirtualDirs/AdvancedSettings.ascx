<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AdvancedSettings.ascx.cs" Inherits="web_parts_SiteViewVirtualDirs_AdvancedSettings" %>

<div id="modal-virtualdirectory-advanced" class="modal fade" tabindex="-1" role="dialog" aria-hidden="true">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel ID="updPnlVirDirAdvanced" runat="server">
			<ContentTemplate>

				<asp:HiddenField ID="hfSiteID" runat="server" />
				<asp:HiddenField ID="hfAppPath" runat="server" />
				<asp:HiddenField ID="hfVirtualPath" runat="server" />

				<asp:HiddenField ID="hfVirDirAdvancedConnectAsUsername" runat="server" Value="" ClientIDMode="Static" />
				<asp:HiddenField ID="hfVirDirAdvancedConnectAsPassword" runat="server" Value="" ClientIDMode="Static" />

				<div class="modal-body">

					<div class="form-group">
						<label for='<%= tbVirDirAdvancedPhysicalPath.ClientID %>'>Physical Path</label>

						<div class="input-group">
							<asp:TextBox ID="tbVirDirAdvancedPhysicalPath" runat="server" CssClass="form-control" ClientIDMode="Static" />
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-directory-browser" data-caller-type="VirDirAdvanced">...</a></div>
						</div>
					</div>

					<div class="form-group">
						<label for='<%= tbVirDirAdvancedCredentials.ClientID %>'>Physical Path Credentials</label>

						<div class="input-group">
							<asp:TextBox ID="tbVirDirAdvancedCredentials" runat="server" CssClass="form-control" ClientIDMode="Static" />
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-connectas" data-caller-type="VirDirAdvanced">...</a></div>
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
						<label for='<%= tbVirtualPath.ClientID %>'>Virtual Path</label>

						<asp:TextBox ID="tbVirtualPath" runat="server" CssClass="form-control" ReadOnly="true" />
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
