<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Settings.ascx.cs" Inherits="web_parts_Modules_NETErrorPages_Settings" %>

<div id="modal-neterrorpages-settings" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
			<asp:UpdatePanel ID="updPnl" runat="server">
				<ContentTemplate>

					<div class="modal-header">
						<button type="button" class="close" data-dismiss="modal"><span>&times;</span><span class="sr-only">Close</span></button>
						<h4 class="modal-title">Edit .NET Error Pages Settings</h4>
					</div>

					<div class="modal-body">
						<div role="form">

							<fieldset>
								<legend>Mode</legend>

								<div class="radio">
									<label>
										<asp:RadioButton ID="rbModeOn" runat="server" GroupName="mode" />
										On
									</label>
								</div>
								<div class="radio">
									<label>
										<asp:RadioButton ID="rbModeOff" runat="server" GroupName="mode" />
										Off
									</label>
								</div>
								<div class="radio">
									<label>
										<asp:RadioButton ID="rbModeRemoteOnly" runat="server" GroupName="mode" Checked="true" />
										Remote Only
									</label>
								</div>
							</fieldset>

							<p></p>

							<fieldset>
								<legend>Redirect Mode</legend>

								<div class="form-group">
									<asp:DropDownList ID="ddlRedirectMode" runat="server" CssClass="form-control">
										<asp:ListItem Text="ResponseRedirect" />
										<asp:ListItem Text="ResponseRewrite" />
									</asp:DropDownList>
								</div>

							</fieldset>

							<p></p>

							<fieldset>
								<legend>Default Page</legend>

								<div class="form-group">
									<label for='<%= tbUrl.ClientID %>'>Absolute URl</label>
									<asp:TextBox ID="tbUrl" runat="server" CssClass="form-control" />
								</div>

							</fieldset>

							<p></p>

							<fieldset>
								<legend>Miscellaneous</legend>

								<div class="checkbox">
									<label>
										<asp:CheckBox ID="cbAllowNested" runat="server" />
										Allow Nested Errors
									</label>
								</div>
							</fieldset>

						</div>
						<!-- /.div role=form -->
					</div>
					<!-- /.modal-body -->

					<div class="modal-footer">
						<asp:Button ID="btnOK" runat="server" CssClass="btn btn-primary" Text="OK" OnClick="btnOK_Click" />
						<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
					</div>
				</ContentTemplate>
			</asp:UpdatePanel>
		</div>
		<!-- /.modal-content -->
	</div>
</div>
