<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ChooseAppPool.ascx.cs" Inherits="web_parts_SitesOverview_ChooseAppPool" %>

<script>
	// The caller's pool fields are named after its caller type (the data-caller-type of the link that
	// opened the dialog): tb<Caller>ApplicationPool or tb<Caller>AppPool, and hf<Caller>AppPool.
	$(function () {
		$('#modal-choose-apppool').on('show.bs.modal', function (e) {
			if (e.relatedTarget) {
				$('#hfChooseAppPoolCallerType').val($(e.relatedTarget).attr('data-caller-type'));
			}
		});
	});

	function changePoolSelectChanged() {
		var $ddl = $('#<%= ddlPools.ClientID %>');
		var showProperties = function () {
			var pool = ($ddl.val() || '||').split('|');
			$('#choose-apppool-properties').text('.NET CLR Version: ' + pool[0] + ', Pipeline mode: ' + pool[1]);
		};
		$ddl.off('change.choosepool').on('change.choosepool', showProperties);
		showProperties();
	}

	function addbtnChooseAppPoolOKHandler() {
		$('#<%= btnOK.ClientID %>').off('click.choosepool').on('click.choosepool', function () {
			var caller = $('#hfChooseAppPoolCallerType').val();
			var poolName = $('#<%= ddlPools.ClientID %>').val().split('|')[2];
			$('#tb' + caller + 'ApplicationPool, #tb' + caller + 'AppPool, #hf' + caller + 'AppPool').val(poolName);
			$('#modal-choose-apppool').modal('hide');
			return false;
		});
	}
</script>

<div id="modal-choose-apppool" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog modal-sm">
		<div class="modal-content">
		<asp:UpdatePanel runat="server" ID="updPnlChangeAppPool">
			<ContentTemplate>
				<asp:HiddenField ID="hfChooseAppPoolCallerType" runat="server" ClientIDMode="Static" />

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal" aria-hidden="true">&times;</button>
					<h4 class="modal-title">Select Application Pool</h4>
				</div>

				<div class="modal-body">
					<div class="form-group">
						<label for='<%= ddlPools.ClientID %>'>Application pool</label>
						<asp:DropDownList ID="ddlPools" runat="server" CssClass="form-control" />
					</div>
					<p class="small text-muted">Properties: <span id="choose-apppool-properties"></span></p>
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
