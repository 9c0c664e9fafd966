<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SelectCertificate.ascx.cs" Inherits="web_parts_SitesOverview_SelectCertificate" %>

<script>
	function selectcertificate_rowclick() {
		$("#<%= updPnlSelectCertificate.ClientID %> tr[data-thumbprint]").click(function () {
			__doPostBack("<%= updPnlSelectCertificate.ClientID %>", $(this).attr("data-thumbprint"));
		});
	}
</script>

<div id="modal-select-certificate" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog modal-lg">
		<div class="modal-content">
		<asp:UpdatePanel runat="server" ID="updPnlSelectCertificate">
			<ContentTemplate>
				<asp:HiddenField ID="hfSelectCertificateCaller" runat="server" ClientIDMode="Static" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Select Certificate</h4>
				</div>

				<div class="modal-body">
					<div class="input-group">
						<asp:TextBox ID="tbSearch" runat="server" CssClass="form-control" placeholder="Search" />
						<span class="input-group-btn">
							<asp:Button ID="btnSearch" runat="server" CssClass="btn btn-default" Text="Search" OnClick="btnSearch_Click" />
						</span>
					</div>

					<asp:Literal ID="litCertificates" runat="server" />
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
