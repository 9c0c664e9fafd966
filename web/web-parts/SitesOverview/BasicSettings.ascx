<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="BasicSettings.ascx.cs" Inherits="web_parts_SitesOverview_BasicSettings" %>

<div id="modal-site-basic" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel runat="server" ID="updPnlBasicSettings">
			<ContentTemplate>
				<asp:HiddenField ID="hfBasicSettingsAppPool" runat="server" ClientIDMode="Static" />
				<asp:HiddenField ID="hfBasicSettingsConnectAsUsername" runat="server" ClientIDMode="Static" Value="" />
				<asp:HiddenField ID="hfBasicSettingsConnectAsPassword" runat="server" ClientIDMode="Static" Value="" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Edit Site</h4>
				</div>

				<div class="modal-body">
					<div role="form">
						<div class="form-group">
							<label for='<%= tbSiteName.ClientID %>'>Site name</label>
							<asp:TextBox ID="tbSiteName" runat="server" CssClass="form-control" ReadOnly="true" />
						</div>

						<div class="form-group">
							<label for='<%= tbBasicSettingsApplicationPool.ClientID %>'>Application pool</label>
							<div class="input-group">
								<asp:TextBox ID="tbBasicSettingsApplicationPool" runat="server" CssClass="form-control" ClientIDMode="Static" />
								<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-choose-apppool" data-caller-type="BasicSettings">Select...</a></div>
							</div>
						</div>

						<div class="form-group">
							<label for='<%= tbBasicSettingsPhysicalPath.ClientID %>'>Physical path</label>
							<div class="input-group">
								<asp:TextBox ID="tbBasicSettingsPhysicalPath" runat="server" CssClass="form-control" ClientIDMode="Static" />
								<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-directory-browser" data-caller-type="BasicSettings">...</a></div>
							</div>
						</div>

						<div class="form-group">
							<span id="spanAuthenticationType" runat="server"></span>
							<a href="#" class="btn btn-default btn-sm" data-toggle="modal" data-target="#modal-connectas" data-caller-type="BasicSettings">Connect as...</a>
							<asp:LinkButton ID="linkBtnTestSettings" runat="server" CssClass="btn btn-default btn-sm" OnClick="linkBtnTestSettings_Click">Test Settings...</asp:LinkButton>
						</div>
					</div>
				</div>

				<div class="modal-footer">
					<asp:Button ID="btnOK" runat="server" CssClass="btn btn-primary" Text="OK" OnClick="btnOK_Click" />
					<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
				</div>
			</ContentTemplate>
		</asp:UpdatePanel>
		</div>
	</div>
</div>
