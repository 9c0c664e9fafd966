<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddApplication.ascx.cs" Inherits="web_parts_SiteViewApps_AddApplication" %>

<div id="modal-application-add" class="modal fade" tabindex="-1" role="dialog" aria-hidden="true">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel ID="updPnlAddApplication" runat="server">
			<ContentTemplate>

				<asp:HiddenField ID="hfAddApplicationConnectAsUsername" runat="server" Value="" ClientIDMode="Static" />
				<asp:HiddenField ID="hfAddApplicationConnectAsPassword" runat="server" Value="" ClientIDMode="Static" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Add Application</h4>
				</div>

				<div class="modal-body">

					<p>Site name: <strong><asp:Literal ID="litSiteName" runat="server" /></strong><br />Path: <strong><asp:Literal ID="litPath" runat="server" /></strong></p>

					<div class="form-group">
						<label for='<%= tbAlias.ClientID %>'>Alias</label>
						<asp:TextBox ID="tbAlias" runat="server" CssClass="form-control" title="Example: sales" />
					</div>

					<div class="form-group">
						<label for='<%= tbAddApplicationApplicationPool.ClientID %>'>Application Pool</label>

						<div class="input-group">
							<asp:TextBox ID="tbAddApplicationApplicationPool" runat="server" CssClass="form-control" ClientIDMode="Static" />
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-choose-apppool" data-caller-type="AddApplication">...</a></div>
						</div>
					</div>

					<div class="form-group">
						<label for='<%= tbAddApplicationPhysicalPath.ClientID %>'>Physical Path</label>

						<div class="input-group">
							<asp:TextBox ID="tbAddApplicationPhysicalPath" runat="server" CssClass="form-control" ClientIDMode="Static" />
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-directory-browser" data-caller-type="AddApplication">...</a></div>
						</div>
					</div>

					<div class="form-group">
						<label>Authentication</label>
						<p><span id="spanAuthenticationType" runat="server"></span></p>
						<a href="#" class="btn btn-default" data-toggle="modal" data-target="#modal-connectas" data-caller-type="AddApplication">Connect as...</a>
						<asp:LinkButton ID="linkBtnTestSettings" runat="server" CssClass="btn btn-default" OnClick="linkBtnTestSettings_Click">Test Settings...</asp:LinkButton>
					</div>

					<div class="checkbox">
						<label><asp:CheckBox ID="cbEnabledPreload" runat="server" /> Enable Preload</label>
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
