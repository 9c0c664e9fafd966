<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Actions.ascx.cs" Inherits="web_parts_ModulesOverview_Actions" %>
<%@ Register Src="~/web-parts/ModulesOverview/ServerBackupList.ascx" TagPrefix="uc1" TagName="ServerBackupList" %>
<div class="panel panel-default">
	<div class="panel-heading"><h3 class="panel-title">Actions</h3></div>
	<div class="list-group">
		<asp:LinkButton ID="linkBtnAddBackup" runat="server" CssClass="list-group-item"
			OnClientClick="bootbox.prompt('Backup name', function (name) { if (name !== null) __doPostBack('modules-action-addbackup', name); }); return false;">
			<span class="glyphicon glyphicon-floppy-disk"></span> Add backup</asp:LinkButton>
		<asp:LinkButton ID="linkBtnRestoreBackup" runat="server" CssClass="list-group-item" OnClick="linkBtnRestoreBackup_Click">
			<span class="glyphicon glyphicon-repeat"></span> Restore backup</asp:LinkButton>
		<asp:LinkButton ID="linkbtnDeleteBackup" runat="server" CssClass="list-group-item" OnClick="linkbtnDeleteBackup_Click">
			<span class="glyphicon glyphicon-trash"></span> Delete backup</asp:LinkButton>
		<a href="#" class="list-group-item" onclick="bootbox.confirm('Restart IIS?', function (ok) { if (ok) __doPostBack('modules-action', 'restart-server'); }); return false;">
			<span class="glyphicon glyphicon-refresh"></span> Restart IIS</a>
	</div>
</div>
<uc1:ServerBackupList runat="server" ID="ServerBackupList" />
<script type="text/javascript">
	// Background actions of this panel: the token is the one the code-behind made for this session.
	function restartServer(token) {
		$.get('BgActions.ashx?a=restartiis&s=' + token, function (answer) {
			bootbox.dialog({ message: 'Restart IIS: ' + answer, title: 'Application Message' });
		});
	}

	function restoreConfiguration(message, name, token) {
		$.get('BgActions.ashx?a=restoreconfiguration&p=' + name + '&s=' + token, function (answer) {
			if (answer != 'OK') {
				bootbox.dialog({ message: answer, title: 'Application Error' });
				return;
			}
			bootbox.dialog({ message: message, title: 'Application Message', buttons: { ok: { label: 'OK', callback: function () { window.location = window.location.href; } } } });
		});
	}
</script>
