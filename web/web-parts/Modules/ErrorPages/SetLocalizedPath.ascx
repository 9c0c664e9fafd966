<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SetLocalizedPath.ascx.cs" Inherits="web_parts_Modules_ErrorPages_SetLocalizedPath" %>

<div id="modal-errorpages-setlocalizedpath" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content"><asp:UpdatePanel ID="updPnl" UpdateMode="Conditional" runat="server">
			<ContentTemplate>
				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal">&times;</button>
					<h4 class="modal-title">Set Localized Path</h4>
				</div>

				<!-- /.modal-header -->
				<div class="modal-body">

					<div class="container-fluid">
						<fieldset>
							<div class="form-group">
								<label for='<%= tbDirectoryPath.ClientID %>'>Directory path</label>
								<asp:TextBox ID="tbDirectoryPath" runat="server" CssClass="form-control" title="Example: d:\errors, relative\errors" />
							</div>

							<div class="form-group">
								<label for='<%= tbRelativePath.ClientID %>'>Relative file path</label>
								<asp:TextBox ID="tbRelativePath" runat="server" CssClass="form-control" title="\NotFound\404.htm" />
							</div>

							<div class="alert alert-info" role="alert">Example: d:\errors\EN-US\NotFound\404.htm</div>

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
