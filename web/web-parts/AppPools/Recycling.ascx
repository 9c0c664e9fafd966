<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Recycling.ascx.cs" Inherits="web_parts_AppPools_Recycling" %>

<script>
	function isNumberPressed(e) {
		var key = e.which || e.keyCode;
		return key < 32 || (key >= 48 && key <= 57);
	}

	function recycleAppPoolSelTabScript() {
		$('#recyclepool-tabs a').eq(parseInt($('#hfRecycleAppPoolSelTab').val() || '0', 10)).tab('show');
		$('#recyclepool-tabs a').on('shown.bs.tab', function () {
			$('#hfRecycleAppPoolSelTab').val($(this).parent().index());
		});
	}
</script>

<div id="<%= ModalID %>" class="modal fade" tabindex="-1" role="dialog" aria-labelledby="recyclepool-modalLabel" aria-hidden="true">
	<div class="modal-dialog">
		<div class="modal-content">
			<asp:UpdatePanel ID="updPnlRecycleAppPool" runat="server">
				<ContentTemplate>
					<div class="modal-header">
						<button type="button" class="close" data-dismiss="modal"><span aria-hidden="true">&times;</span><span class="sr-only">Close</span></button>
						<h4 class="modal-title" id="recyclepool-modalLabel">Edit Application Pool Recycling Settings</h4>
					</div>

					<div class="modal-body">
						<asp:HiddenField ID="hfRecycleAppPoolSelTab" runat="server" Value="0" ClientIDMode="Static" />
						<asp:HiddenField ID="hfSelectedAppPool" runat="server" />

						<ul id="recyclepool-tabs" class="nav nav-tabs" role="tablist">
							<li class="active"><a href="#recyclepool-fixed" role="tab" data-toggle="tab">Fixed Intervals</a></li>
							<li><a href="#recyclepool-memory" role="tab" data-toggle="tab">Memory Based Maximums</a></li>
							<li><a href="#recyclepool-log" role="tab" data-toggle="tab">Log Events</a></li>
						</ul>

						<div class="tab-content">
							<div class="tab-pane active" id="recyclepool-fixed">
								<div class="form-group">
									<div class="checkbox">
										<label for='<%= cbTimeInterval.ClientID %>'>
											<asp:CheckBox ID="cbTimeInterval" runat="server" AutoPostBack="true" Checked="true" />
											Regular time intervals (in minutes):
										</label>
									</div>
									<asp:TextBox ID="tbTimeInterval" runat="server" CssClass="form-control" AutoPostBack="true" Text="1740" onkeypress="return isNumberPressed(event);" MaxLength="6" OnTextChanged="tbTimeInterval_TextChanged" />
								</div>

								<div class="form-group">
									<div class="checkbox">
										<label for='<%= cbNumRequests.ClientID %>'>
											<asp:CheckBox ID="cbNumRequests" runat="server" AutoPostBack="true" />
											Fixed number of requests:
										</label>
									</div>
									<asp:TextBox ID="tbNumRequests" runat="server" CssClass="form-control" AutoPostBack="true" onkeypress="return isNumberPressed(event);" MaxLength="10" OnTextChanged="tbNumRequests_TextChanged" />
								</div>

								<div class="form-group">
									<div class="checkbox">
										<label for='<%= cbSpecificTimes.ClientID %>'>
											<asp:CheckBox ID="cbSpecificTimes" runat="server" AutoPostBack="true" />
											Specific times:
										</label>
									</div>
									<asp:TextBox ID="tbSpecificTimes" runat="server" CssClass="form-control" data-toggle="tooltip" data-placement="top" title="Example: 20:00; 0:00; 10:30 PM" AutoPostBack="true" OnTextChanged="tbSpecificTimes_TextChanged" />
								</div>
							</div>

							<div class="tab-pane" id="recyclepool-memory">
								<div class="form-group">
									<div class="checkbox">
										<label for='<%= cbVirtualMemoryUsage.ClientID %>'>
											<asp:CheckBox ID="cbVirtualMemoryUsage" runat="server" AutoPostBack="true" />
											Virtual memory usage (in KB):
										</label>
									</div>
									<asp:TextBox ID="tbVirtualMemoryUsage" runat="server" CssClass="form-control" AutoPostBack="true" onkeypress="return isNumberPressed(event);" MaxLength="10" OnTextChanged="tbVirtualMemoryUsage_TextChanged" />
								</div>

								<div class="form-group">
									<div class="checkbox">
										<label for='<%= cbPrivateMemoryUsage.ClientID %>'>
											<asp:CheckBox ID="cbPrivateMemoryUsage" runat="server" AutoPostBack="true" />
											Private memory usage (in KB):
										</label>
									</div>
									<asp:TextBox ID="tbPrivateMemoryUsage" runat="server" CssClass="form-control" AutoPostBack="true" onkeypress="return isNumberPressed(event);" MaxLength="10" OnTextChanged="tbPrivateMemoryUsage_TextChanged" />
								</div>
							</div>

							<div class="tab-pane" id="recyclepool-log">
								<p>Generate a recycle event log entry when the application pool is recycled for:</p>
								<div class="checkbox">
									<asp:Label ID="lblcbLogRegularTimeIntervals" runat="server" AssociatedControlID="cbLogRegularTimeIntervals">
										<asp:CheckBox ID="cbLogRegularTimeIntervals" runat="server" />
										Regular time intervals
									</asp:Label>
								</div>
								<div class="checkbox">
									<asp:Label ID="lblcbLogScheduledTimes" runat="server" AssociatedControlID="cbLogScheduledTimes">
										<asp:CheckBox ID="cbLogScheduledTimes" runat="server" />
										Scheduled time(s)
									</asp:Label>
								</div>
								<div class="checkbox">
									<asp:Label ID="lblcbLogVirtualMemoryUsage" runat="server" AssociatedControlID="cbLogVirtualMemoryUsage">
										<asp:CheckBox ID="cbLogVirtualMemoryUsage" runat="server" />
										Virtual memory usage
									</asp:Label>
								</div>
								<div class="checkbox">
									<asp:Label ID="lblcbLogPrivateMemoryUsage" runat="server" AssociatedControlID="cbLogPrivateMemoryUsage">
										<asp:CheckBox ID="cbLogPrivateMemoryUsage" runat="server" />
										Private memory usage
									</asp:Label>
								</div>
								<div class="checkbox">
									<asp:Label ID="lblcbLogNumOfRequests" runat="server" AssociatedControlID="cbLogNumOfRequests">
										<asp:CheckBox ID="cbLogNumOfRequests" runat="server" />
										Number of requests
									</asp:Label>
								</div>
								<div class="checkbox">
									<asp:Label runat="server" AssociatedControlID="cbLogOnDemand">
										<asp:CheckBox ID="cbLogOnDemand" runat="server" />
										On-demand
									</asp:Label>
								</div>
								<div class="checkbox">
									<asp:Label runat="server" AssociatedControlID="cbLogConfigurationChanged">
										<asp:CheckBox ID="cbLogConfigurationChanged" runat="server" />
										Configuration changes
									</asp:Label>
								</div>
								<div class="checkbox">
									<asp:Label runat="server" AssociatedControlID="cbLogUnhealthyIsapi">
										<asp:CheckBox ID="cbLogUnhealthyIsapi" runat="server" />
										Unhealthy ISAPI
									</asp:Label>
								</div>
							</div>
						</div>

						<asp:PlaceHolder ID="phErrors" runat="server" Visible="false">
							<div class="alert alert-danger" style="margin-top: 20px">
								<asp:Literal ID="litErrors" runat="server" />
							</div>
						</asp:PlaceHolder>
					</div>

					<div class="modal-footer">
						<asp:Button ID="btnOk" runat="server" Text="OK" CssClass="btn btn-primary" OnClick="btnOk_Click" />
						<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
					</div>
				</ContentTemplate>
			</asp:UpdatePanel>
		</div>
	</div>
</div>
