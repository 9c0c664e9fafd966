<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddControl.ascx.cs" Inherits="web_parts_Modules_PagesAndControls_AddControl" %>


<div id="modal-pagescontrols-addcontrol" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel ID="updPnl" runat="server">
			<ContentTemplate>

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal"><span>&times;</span><span class="sr-only">Close</span></button>
					<h4 class="modal-title">
						<asp:Literal ID="litTitle" runat="server" /></h4>
				</div>

				<div class="modal-body">
					<div role="form">

						<div class="form-group">
							<label for='<%= tbTagPrefix.ClientID %>'>Tag prefix</label>
							<asp:TextBox ID="tbTagPrefix" runat="server" CssClass="form-control" />
						</div>

						<asp:PlaceHolder ID="phCustomControl" runat="server">
							<div class="form-group">
								<label for='<%= tbNamespace.ClientID %>'>Namespace</label>
								<asp:TextBox ID="tbNamespace" runat="server" CssClass="form-control" />
							</div>
							<div class="form-group">
								<label for='<%= tbAssembly.ClientID %>'>Assembly</label>
								<asp:TextBox ID="tbAssembly" runat="server" CssClass="form-control" />
							</div>
						</asp:PlaceHolder>

						<asp:PlaceHolder ID="phUserControl" runat="server">
							<div class="form-group">
								<label for='<%= tbTagName.ClientID %>'>Tag Name</label>
								<asp:TextBox ID="tbTagName" runat="server" CssClass="form-control" />
							</div>

							<div class="form-group">
								<label for='<%= tbSrc.ClientID %>'>User Control (.ascx) Path</label>
								<asp:TextBox ID="tbSrc" runat="server" CssClass="form-control" title="Example: MyControl.ascx or ~/shared/SiteHeader.ascx" />
							</div>
						</asp:PlaceHolder>

					</div>
					<!-- /.div role=form -->
				</div>
				<!-- /.modal-body -->

				<div class="modal-footer">
					<asp:Button ID="btnOK" runat="server" OnClick="btnOK_Click" Text="OK" CssClass="btn btn-primary" />
					<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
				</div>
			</ContentTemplate>
		</asp:UpdatePanel>
		</div>
		<!-- /.modal-content -->
	</div>
</div>
