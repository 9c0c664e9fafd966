<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddWebsite.ascx.cs" Inherits="web_parts_SitesOverview_AddWebsite" %>

<script>
	function ddlProtocolChanged() {
		var protocol = $('#<%= ddlProtocol.ClientID %>').val();
		var known = protocol == 'http' || protocol == 'https';
		$('#addwebsite-known-protocol').toggle(known);
		$('#addwebsite-httpsOnly').toggle(protocol == 'https');
		$('#addwebsite-unknown-protocol').toggle(!known);
		$('#<%= ddlProtocol.ClientID %>').off('change.addwebsite').on('change.addwebsite', ddlProtocolChanged);
	}

	function addWebsite_selectCertificateByThumbprint(thumbprint) {
		$('#<%= ddlCertificate.ClientID %>').val(thumbprint);
	}
</script>

<div id="modal-add-website" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel runat="server" ID="updPnlAddWebsite">
			<ContentTemplate>
				<asp:HiddenField ID="hfAddWebsiteAppPool" runat="server" ClientIDMode="Static" />
				<asp:HiddenField ID="hfConnectAsUsername" runat="server" ClientIDMode="Static" Value="" />
				<asp:HiddenField ID="hfConnectAsPassword" runat="server" ClientIDMode="Static" Value="" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Add Website</h4>
				</div>

				<div class="modal-body">
					<div role="form">
						<div class="form-group">
							<label for='<%= tbSiteName.ClientID %>'>Site name</label>
							<asp:TextBox ID="tbSiteName" runat="server" CssClass="form-control" />
						</div>

						<div class="form-group">
							<label for='<%= tbAddWebsiteApplicationPool.ClientID %>'>Application pool</label>
							<div class="input-group">
								<asp:TextBox ID="tbAddWebsiteApplicationPool" runat="server" CssClass="form-control" ClientIDMode="Static" />
								<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-choose-apppool" data-caller-type="AddWebsite">Select...</a></div>
							</div>
						</div>

						<fieldset>
							<legend>Content Directory</legend>
							<div class="form-group">
								<label for='<%= tbAddWebsitePhysicalPath.ClientID %>'>Physical path</label>
								<div class="input-group">
									<asp:TextBox ID="tbAddWebsitePhysicalPath" runat="server" CssClass="form-control" ClientIDMode="Static" />
									<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-directory-browser" data-caller-type="AddWebsite">...</a></div>
								</div>
							</div>

							<div class="form-group">
								<span id="spanAuthenticationType" runat="server"></span>
								<a href="#" class="btn btn-default btn-sm" data-toggle="modal" data-target="#modal-connectas" data-caller-type="">Connect as...</a>
								<asp:LinkButton ID="linkBtnTestSettings" runat="server" CssClass="btn btn-default btn-sm" OnClick="linkBtnTestSettings_Click">Test Settings...</asp:LinkButton>
							</div>
						</fieldset>

						<fieldset>
							<legend>Binding</legend>
							<div class="row">
								<div class="col-md-3">
									<div class="form-group">
										<label for='<%= ddlProtocol.ClientID %>'>Type</label>
										<asp:DropDownList ID="ddlProtocol" runat="server" CssClass="form-control">
											<asp:ListItem Text="http" Value="http" />
											<asp:ListItem Text="https" Value="https" />
										</asp:DropDownList>
									</div>
								</div>

								<div id="addwebsite-known-protocol">
									<div class="col-md-6">
										<label for='<%= tbIpAddress.ClientID %>'>IP address</label>
										<asp:TextBox ID="tbIpAddress" runat="server" CssClass="form-control" placeholder="All Unassigned" />
									</div>

									<div class="col-md-3">
										<label for='<%= tbPort.ClientID %>'>Port</label>
										<asp:TextBox ID="tbPort" runat="server" CssClass="form-control" Text="80" />
									</div>

									<div class="col-md-12">
										<div class="form-group">
											<label for='<%= tbHostName.ClientID %>'>Host name</label>
											<asp:TextBox ID="tbHostName" runat="server" CssClass="form-control" title="Example: www.contoso.com or marketing.contoso.com" />
										</div>
									</div>

									<div id="addwebsite-httpsOnly" class="col-md-12">
										<div class="checkbox">
											<label>
												<asp:CheckBox ID="cbRequireServerNameIndication" runat="server" />
												Require Server Name Indication
											</label>
										</div>

										<div class="form-group">
											<label for='<%= ddlCertificate.ClientID %>'>SSL certificate</label>
											<div class="row">
												<div class="col-md-8">
													<asp:DropDownList ID="ddlCertificate" runat="server" CssClass="form-control" OnSelectedIndexChanged="ddlCertificate_SelectedIndexChanged" />
												</div>
												<div class="col-md-2">
													<asp:LinkButton ID="linkBtnSelectCertificate" runat="server" CssClass="btn btn-default" OnClick="linkBtnSelectCertificate_Click">Select...</asp:LinkButton>
												</div>
												<div class="col-md-2">
													<asp:LinkButton ID="linkBtnViewCertificate" runat="server" CssClass="btn btn-default" OnClick="linkBtnViewCertificate_Click">View...</asp:LinkButton>
												</div>
											</div>
										</div>
									</div>
								</div>

								<div id="addwebsite-unknown-protocol" class="col-md-9">
									<label for='<%= tbBindingInfo.ClientID %>'>Binding information</label>
									<asp:TextBox ID="tbBindingInfo" runat="server" CssClass="form-control" />
								</div>
							</div>
						</fieldset>

						<div class="checkbox">
							<label>
								<asp:CheckBox ID="cbStartImmediately" runat="server" Checked="true" />
								Start Website immediately
							</label>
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
