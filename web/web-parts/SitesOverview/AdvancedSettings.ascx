<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AdvancedSettings.ascx.cs" Inherits="web_parts_SitesOverview_AdvancedSettings" %>

<div id="modal-site-advanced" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel runat="server" ID="updPnlAdvancedSettings">
			<ContentTemplate>
				<asp:HiddenField ID="hfSiteAdvancedConnectAsUsername" runat="server" ClientIDMode="Static" Value="" />
				<asp:HiddenField ID="hfSiteAdvancedConnectAsPassword" runat="server" ClientIDMode="Static" Value="" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Advanced Settings</h4>
				</div>

				<div class="modal-body">
					<div role="form">
						<fieldset>
							<legend>General</legend>
							<div class="form-group">
								<label for='<%= tbSiteAdvancedAppPool.ClientID %>'>Application Pool</label>
								<div class="input-group">
									<asp:TextBox ID="tbSiteAdvancedAppPool" runat="server" CssClass="form-control" ClientIDMode="Static" />
									<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-choose-apppool" data-caller-type="SiteAdvanced">...</a></div>
								</div>
							</div>
							<div class="form-group">
								<label for='<%= tbBindings.ClientID %>'>Bindings</label>
								<asp:TextBox ID="tbBindings" runat="server" CssClass="form-control" ReadOnly="true" />
							</div>
							<div class="form-group">
								<label for='<%= tbSiteID.ClientID %>'>ID</label>
								<asp:TextBox ID="tbSiteID" runat="server" CssClass="form-control" />
							</div>
							<div class="form-group">
								<label for='<%= tbSiteName.ClientID %>'>Name</label>
								<asp:TextBox ID="tbSiteName" runat="server" CssClass="form-control" ReadOnly="true" />
							</div>
							<div class="form-group">
								<label for='<%= tbSiteAdvancedPhysicaPath.ClientID %>'>Physical Path</label>
								<div class="input-group">
									<asp:TextBox ID="tbSiteAdvancedPhysicaPath" runat="server" CssClass="form-control" ClientIDMode="Static" />
									<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-directory-browser" data-caller-type="SiteAdvanced">...</a></div>
								</div>
							</div>
							<div class="form-group">
								<label for='<%= tbSiteAdvancedCredentials.ClientID %>'>Physical Path Credentials</label>
								<div class="input-group">
									<asp:TextBox ID="tbSiteAdvancedCredentials" runat="server" CssClass="form-control" ClientIDMode="Static" />
									<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-connectas" data-caller-type="SiteAdvanced">...</a></div>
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
						</fieldset>

						<fieldset>
							<legend>Failed Request Tracing</legend>
							<div class="form-group">
								<label for='<%= tbSiteAdvancedDirectory.ClientID %>'>Directory</label>
								<div class="input-group">
									<asp:TextBox ID="tbSiteAdvancedDirectory" runat="server" CssClass="form-control" ClientIDMode="Static" />
									<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-directory-browser" data-caller-type="SiteAdvancedDirectory">...</a></div>
								</div>
							</div>
							<div class="form-group">
								<label for='<%= ddlEnabled.ClientID %>'>Enabled</label>
								<asp:DropDownList ID="ddlEnabled" runat="server" CssClass="form-control">
									<asp:ListItem>True</asp:ListItem>
									<asp:ListItem>False</asp:ListItem>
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
