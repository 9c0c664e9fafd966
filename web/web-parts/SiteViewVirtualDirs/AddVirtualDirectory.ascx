<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddVirtualDirectory.ascx.cs" Inherits="web_parts_SiteViewVirtualDirs_AddVirtualDirectory" %>

<div id="modal-virtualdirectory-add" class="modal fade" tabindex="-1" role="dialog" aria-hidden="true">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel ID="updPnlAddVirDir" runat="server">
			<ContentTemplate>

				<asp:HiddenField ID="hfPath" runat="server" />
				<asp:HiddenField ID="hfAddVirDirConnectAsUsername" runat="server" Value="" ClientIDMode="Static" />
				<asp:HiddenField ID="hfAddVirDirConnectAsPassword" runat="server" Value="" ClientIDMode="Static" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Add Virtual Directory</h4>
				</div>

				<div class="modal-body">

					<p>Site name: <strong><asp:Literal ID="litSiteName" runat="server" /></strong><br />Path: <strong><asp:Literal ID="litPath" runat="server" /></strong></p>

					<div class="form-group">
						<label for='<%= tbAlias.ClientID %>'>Alias</label>
						<asp:TextBox ID="tbAlias" runat="server" CssClass="form-control" title="Example: images" />
					</div>

					<div class="form-group">
						<label for='<%= tbAddVirDirPhysicalPath.ClientID %>'>Physical Path</label>

						<div class="input-group">
							<asp:TextBox ID="tbAddVirDirPhysicalPath" runat="server" CssClass="form-control" ClientIDMode="Static" />
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-directory-browser" data-caller-type="AddVirDir">...</a></div>
						</div>
					</div>

					<div class="form-group">
						<label>Authentication</label>
						<p><span id="spanAuthenticationType" runat="server"></span></p>
						<a href="#" class="btn btn-default" data-toggle="modal" data-target="#modal-connectas" data-caller-type="AddVirDir">Connect as...</a>
						<asp:LinkButton ID="linkBtnTestSettings" runat="server" CssClass="btn btn-default" OnClick="linkBtnTestSettings_Click">Test Settings...</asp:LinkButton>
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
