<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddCustomError.ascx.cs" Inherits="web_parts_Modules_ErrorPages_AddCustomError" %>
<%@ Register Src="~/web-parts/Modules/ErrorPages/SetLocalizedPath.ascx" TagPrefix="uc" TagName="SetLocalizedPath" %>

<div id="modal-errorpages-adderror" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content"><asp:UpdatePanel ID="updPnl" runat="server">
			<ContentTemplate>

				<asp:HiddenField ID="hfLocalizedPrefix" runat="server" ClientIDMode="Static" />
				<asp:HiddenField ID="hfLocalizedFilePath" runat="server" ClientIDMode="Static" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal"><span>&times;</span><span class="sr-only">Close</span></button>
					<h4 class="modal-title">
						<asp:Literal ID="litTitle" runat="server" /></h4>
				</div>

				<div class="modal-body">
					<div role="form">

						<div class="row">
							<div class="col-md-4">
								<div class="form-group">
									<label for='<%= tbStatusCode.ClientID %>'>Status code</label>
									<asp:TextBox ID="tbStatusCode" runat="server" CssClass="form-control" title="Example: 404 or 404.2" />
								</div>

							</div>
						</div>

						<fieldset>
							<legend>Response Action</legend>

							<div class="radio">
								<label>
									<asp:RadioButton ID="rbStaticFile" runat="server" Checked="true" GroupName="responseAction" AutoPostBack="true" />
									Insert content from static file into the error response
								</label>
							</div>

							<asp:PlaceHolder ID="phRb1" runat="server">
								<div class="form-group">
									<label for='<%= tbCustomErrorFilePath.ClientID %>'>File path</label>
									<div class="input-group">
										<asp:TextBox ID="tbCustomErrorFilePath" runat="server" ClientIDMode="Static" CssClass="form-control" />
										<div class="input-group-addon">
											<asp:LinkButton ID="linkBtnFile" runat="server" Text="Browse..." OnClick="linkBtnFile_Click" /><asp:LinkButton ID="linkBtnSetLocal" runat="server" Text="Set..." OnClick="linkBtnSetLocal_Click" />
										</div>
									</div>
								</div>

								<div class="checkbox">
									<label>
										<asp:CheckBox ID="cbClientLanguage" runat="server" AutoPostBack="true" OnCheckedChanged="cbClientLanguage_CheckedChanged" />
										Try to return the error file in the client language
									</label>
								</div>
								<p></p>
							</asp:PlaceHolder>


							<div class="radio">
								<label>
									<asp:RadioButton ID="rbExecuteUrl" runat="server" GroupName="responseAction" AutoPostBack="true" />
									Execute a URL on this site
								</label>
							</div>
							<asp:PlaceHolder ID="phRb2" runat="server">
								<div class="form-group">
									<label for='<%= tbUrl.ClientID %>'>URL (relative to site root)</label>
									<asp:TextBox ID="tbUrl" runat="server" CssClass="form-control" title="Example: /ErrorPages/404.aspx" />
								</div>
								<p></p>

							</asp:PlaceHolder>


							<div class="radio">
								<label>
									<asp:RadioButton ID="rbRespond302" runat="server" GroupName="responseAction" AutoPostBack="true" />
									Respond with a 302 redirect
								</label>
							</div>
							<asp:PlaceHolder ID="phRb3" runat="server">
								<div class="form-group">
									<label for='<%= tbAbsoluteUrl.ClientID %>'>Absolute URL</label>
									<asp:TextBox ID="tbAbsoluteUrl" runat="server" CssClass="form-control" title="Example: http://www.contoso.com/404.aspx" />
								</div>
								<p></p>

							</asp:PlaceHolder>

						</fieldset>

					</div>
					<!-- /.div role=form -->
				</div>
				<!-- /.modal-body -->

				<div class="modal-footer">
					<asp:Button CssClass="btn btn-primary" ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" />
					<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
				</div>
			</ContentTemplate>
		</asp:UpdatePanel></div>
		<!-- /.modal-content -->
	</div>
</div>
<uc:SetLocalizedPath ID="SetLocalizedPath" runat="server" />

<script>

	// Called by SetLocalizedPath: keeps both parts in the hidden fields that the save reads and
	// shows them joined, as SetControlValues does.
	function setLocalizedPathControlValue(directoryPath, relativeFilePath) {
		$("#hfLocalizedPrefix").val(directoryPath);
		$("#hfLocalizedFilePath").val(relativeFilePath);
		$("#tbCustomErrorFilePath").val(directoryPath + "\\[LANGUAGE-TAG]\\" + relativeFilePath);
	}

</script>
