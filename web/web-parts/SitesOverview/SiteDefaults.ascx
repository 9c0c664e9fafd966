<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SiteDefaults.ascx.cs" Inherits="web_parts_SitesOverview_SiteDefaults" %>

<div id="modal-site-defaults" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel runat="server" ID="updPnlSiteDefaults">
			<ContentTemplate>
				<asp:HiddenField ID="hfSiteDefaultsConnectAsUsername" runat="server" ClientIDMode="Static" Value="" />
				<asp:HiddenField ID="hfSiteDefaultsConnectAsPassword" runat="server" ClientIDMode="Static" Value="" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Website Defaults</h4>
				</div>

				<div class="modal-body">
					<div role="form">
						<fieldset>
							<legend>General</legend>
							<div class="form-group">
								<label for='<%= tbSiteDefaultsAppPool.ClientID %>'>Application Pool</label>
								<div class="input-group">
									<asp:TextBox ID="tbSiteDefaultsAppPool" runat="server" CssClass="form-control" ClientIDMode="Static" />
									<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-choose-apppool" data-caller-type="SiteDefaults">...</a></div>
								</div>
							</div>
							<div class="form-group">
								<label for='<%= tbSiteDefaultsCredentials.ClientID %>'>Physical Path Credentials</label>
								<div class="input-group">
									<asp:TextBox ID="tbSiteDefaultsCredentials" runat="server" CssClass="form-control" ClientIDMode="Static" />
									<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-connectas" data-caller-type="SiteDefaults">...</a></div>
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
								<label for='<%= tbProtocols.ClientID %>'>Enabled Protocols</label>
								<asp:TextBox ID="tbProtocols" runat="server" CssClass="form-control" />
							</div>
						</fieldset>

						<fieldset>
							<legend>Failed Request Tracing</legend>
							<div class="form-group">
								<label for='<%= tbSiteDefaultsDirectory.ClientID %>'>Directory</label>
								<div class="input-group">
									<asp:TextBox ID="tbSiteDefaultsDirectory" runat="server" CssClass="form-control" ClientIDMode="Static" />
									<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-directory-browser" data-caller-type="SiteDefaultsDirectory">...</a></div>
								</div>
							</div>
							<div class="form-group">
								<label for='<%= ddlEnabled.ClientID %>'>Enabled</label>
								<asp:DropDownList ID="ddlEnabled" runat="server" CssClass="form-control">
									<asp:ListItem Text="True" Value="true" />
									<asp:ListItem Text="False" Value="false" />
								</asp:DropDownList>
							</div>
							<div class="form-group">
								<label for='<%= tbTraceFilesNum.ClientID %>'>Maximum Number of Trace Files</label>
								<asp:TextBox ID="tbTraceFilesNum" runat="server" CssClass="form-control" />
							</div>
						</fieldset>

						<fieldset>
							<legend>Limits</legend>
							<div class="form-group">
								<label for='<%= tbConnectionTimeout.ClientID %>'>Connection Time-out (seconds)</label>
								<asp:TextBox ID="tbConnectionTimeout" runat="server" CssClass="form-control" />
							</div>
							<div class="form-group">
								<label for='<%= tbMaxBandwidth.ClientID %>'>Maximum Bandwidth (Bytes/second)</label>
								<asp:TextBox ID="tbMaxBandwidth" runat="server" CssClass="form-control" />
							</div>
							<div class="form-group">
								<label for='<%= tbMaxConnections.ClientID %>'>Maximum Concurrent Connections</label>
								<asp:TextBox ID="tbMaxConnections" runat="server" CssClass="form-control" />
							</div>
							<div class="form-group">
								<label for='<%= tbMaxUrlSegments.ClientID %>'>Maximum URL Segments</label>
								<asp:TextBox ID="tbMaxUrlSegments" runat="server" CssClass="form-control" />
							</div>
						</fieldset>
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
