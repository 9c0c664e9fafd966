<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ViewCertificate.ascx.cs" Inherits="web_parts_SitesOverview_ViewCertificate" %>

<div id="modal-view-certificate" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel runat="server" ID="updPnlSelectCertificate">
			<ContentTemplate>
				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Certificate</h4>
				</div>

				<div class="modal-body">
					<ul class="nav nav-tabs" role="tablist">
						<li class="active"><a href="#viewcertificate-general" role="tab" data-toggle="tab">General</a></li>
						<li><a href="#viewcertificate-details" role="tab" data-toggle="tab">Details</a></li>
					</ul>

					<div class="tab-content">
						<div class="tab-pane active" id="viewcertificate-general">
							<p><strong><asp:Literal ID="tbCaRoot" runat="server" /></strong></p>
							<dl class="dl-horizontal">
								<dt>Issued to</dt>
								<dd><asp:Literal ID="tbIssuedTo" runat="server" Mode="Encode" /></dd>
								<dt>Issued by</dt>
								<dd><asp:Literal ID="tbIssuedby" runat="server" Mode="Encode" /></dd>
								<dt>Valid from</dt>
								<dd><asp:Literal ID="tbValidFrom" runat="server" /> to <asp:Literal ID="tbValidTo" runat="server" /></dd>
							</dl>
							<asp:Literal ID="litPrivateKey" runat="server" />
						</div>

						<div class="tab-pane" id="viewcertificate-details">
							<dl class="dl-horizontal">
								<dt>Version</dt>
								<dd><asp:Literal ID="litVersion" runat="server" /></dd>
								<dt>Serial number</dt>
								<dd><asp:Literal ID="litSerial" runat="server" /></dd>
								<dt>Signature algorithm</dt>
								<dd><asp:Literal ID="litSignature" runat="server" /></dd>
								<dt>Issuer</dt>
								<dd><asp:Literal ID="litIssuer" runat="server" /></dd>
								<dt>Valid from</dt>
								<dd><asp:Literal ID="litValidFrom" runat="server" /></dd>
								<dt>Valid to</dt>
								<dd><asp:Literal ID="litValidTo" runat="server" /></dd>
								<dt>Subject</dt>
								<dd><asp:Literal ID="litSubject" runat="server" /></dd>
								<dt>Public key</dt>
								<dd><asp:Literal ID="litPublicKey" runat="server" /></dd>
								<dt>Thumbprint</dt>
								<dd><asp:Literal ID="litThumbprint" runat="server" /></dd>
								<dt>Friendly name</dt>
								<dd><asp:Literal ID="litFriendlyName" runat="server" /></dd>
							</dl>
						</div>
					</div>
				</div>

				<div class="modal-footer">
					<button type="button" class="btn btn-default" data-dismiss="modal">OK</button>
				</div>
			</ContentTemplate>
		</asp:UpdatePanel>
		</div>
	</div>
</div>
