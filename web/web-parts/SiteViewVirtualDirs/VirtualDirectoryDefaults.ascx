<%@ Control Language="c#" AutoEventWireup="true" Inherits="web_parts_SiteViewVirtualDirs_VirtualDirectoryDefaults" %>

<div id="modal-virtualdirectory-defaults" class="modal fade" tabindex="-1" role="dialog" aria-hidden="true">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel ID="updPnlVirDirDefaults" runat="server">
			<ContentTemplate>

				<asp:HiddenField ID="hfVirDirDefaultsConnectAsUsername" runat="server" Value="" ClientIDMode="Static" />
				<asp:HiddenField ID="hfVirDirDefaultsConnectAsPassword" runat="server" Value="" ClientIDMode="Static" />

				<div class="modal-body">
					<h3>Update Virtual Directory Defaults</h3>

					<p></p>

					<div class="form-group">
						<label for='<%=tbVirDirDefaultsCredentials.ClientID%>'>Physical Path Credentials</label>

						<div class="input-group">
							<asp:TextBox ID="tbVirDirDefaultsCredentials" runat="server" ClientIDMode="Static" CssClass="form-control"></asp:TextBox>
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-connectas" data-caller-type="VirDirDefaults">...</a></div>
						</div>
					</div>

					<div class="form-group">
						<label for='<%=ddlLogonType.ClientID%>'>Physical Path Credentials Logon Type</label>
						<asp:DropDownList ID="ddlLogonType" runat="server" CssClass="form-control">
							<asp:ListItem Text="Interactive" />
							<asp:ListItem Text="Batch" />
							<asp:ListItem Text="Network" />
							<asp:ListItem Text="ClearText"/>
						</asp:DropDownList>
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
