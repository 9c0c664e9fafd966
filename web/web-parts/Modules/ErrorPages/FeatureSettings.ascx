<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FeatureSettings.ascx.cs" Inherits="web_parts_Modules_ErrorPages_FeatureSettings" %>

<div id="modal-errorpages-featuresettings" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content"><asp:UpdatePanel ID="updPnl" UpdateMode="Conditional" runat="server">
			<ContentTemplate>
				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal">&times;</button>
					<h4 class="modal-title">Error Pages Settings</h4>
				</div>

				<!-- /.modal-header -->
				<div class="modal-body">

					<div class="container-fluid">
						<fieldset>
							<div class="form-group">

								<div class="radio">
									<label>
										<asp:RadioButton ID="rbCustomErrorPages" runat="server" Checked="true" GroupName="errorResponses" />
										Custom error pages
									</label>
								</div>

								<div class="radio">
									<label>
										<asp:RadioButton ID="rbDetailedErrors" runat="server" GroupName="errorResponses" />
										Detailed errors
									</label>
								</div>

								<div class="radio">
									<label>
										<asp:RadioButton ID="rbDetailedErrorsLocal" runat="server" GroupName="errorResponses" />
										Detailed errors for local requests and custom error pages for remote requests
									</label>
								</div>

								<label for='<%= tbErrorPagesFeatureSettingsPath.ClientID %>'>Path</label>
								<div class="input-group">
									<asp:TextBox ID="tbErrorPagesFeatureSettingsPath" ClientIDMode="Static" CssClass="form-control" runat="server" />
									<div class="input-group-addon">
										<asp:LinkButton ID="linkBtnPath" runat="server" Text="..." OnClick="linkBtnPath_Click" />
									</div>
								</div>
							</div>

							<div class="form-group">
								<label for='<%= ddlPathType.ClientID %>'>Path Type</label>
								<asp:DropDownList ID="ddlPathType" runat="server" CssClass="form-control" AutoPostBack="true">
									<asp:ListItem Text="File" />
									<asp:ListItem Text="Execute URL" />
									<asp:ListItem Text="Redirect" />
								</asp:DropDownList>
							</div>
						</fieldset>


					</div>
				</div>
				<!-- /.modal-body -->

				<div class="modal-footer">
					<asp:Button ID="btnOK" runat="server" Text="OK" CssClass="btn btn-primary" OnClick="btnOK_Click" />
					<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
				</div>
			</ContentTemplate>
		</asp:UpdatePanel></div>
		<!-- /.modal-content -->
	</div>
</div>
