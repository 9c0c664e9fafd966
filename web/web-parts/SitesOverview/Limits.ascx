<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Limits.ascx.cs" Inherits="web_parts_SitesOverview_Limits" %>

<div id="modal-site-limits" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel runat="server" ID="updPnlBasicSettings">
			<ContentTemplate>
				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Limits</h4>
				</div>
				<!-- /.modal-header -->

				<div class="modal-body">

					<div role="form">

						<div class="form-group">
							<label>
								<asp:CheckBox runat="server" ID="cbBandwidthUsage" AutoPostBack="true" />
								Limit bandwidth usage (in bytes)
							</label>
						</div>

						<div class="form-group">
							<asp:TextBox runat="server" ID="tbBandwidthUsage" CssClass="form-control" />
						</div>

						<fieldset>
							<legend>Connection Limits</legend>

							<div class="form-group">
								<label for='<%= tbConnectionTimeout.ClientID %>'>Connection time-out (in seconds)</label>
								<asp:TextBox runat="server" ID="tbConnectionTimeout" CssClass="form-control" />
							</div>

							<div class="checkbox">
								<label>
									<asp:CheckBox runat="server" ID="cbLimitConnections" AutoPostBack="true" />
									Limit number of connections
								</label>
							</div>
							<div class="form-group">
								<asp:TextBox runat="server" ID="tbLimitConnections" CssClass="form-control" />
							</div>


						</fieldset>


					</div>
					<!-- /.div role=form -->
				</div>
				<!-- /.modal-body -->

				<div class="modal-footer">
					<asp:Button runat="server" ID="btnOK" CssClass="btn btn-primary" Text="OK" OnClick="btnOK_Click" />
					<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
				</div>
			</ContentTemplate>
		</asp:UpdatePanel>
		</div>
		<!-- /.modal-content -->
	</div>
</div>
