<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AdvancedSettings.ascx.cs" Inherits="web_parts_AppPools_AdvancedSettings" %>

<script>
	function advancedAppPoolSelTabScript() {
		var $hf = $('#<%= hfAdvancedAppPoolSelTab.ClientID %>');
		$('#advpool-tabs a').eq(parseInt($hf.val() || '0', 10)).tab('show');
		$('#advpool-tabs a').on('shown.bs.tab', function () {
			$hf.val($(this).parent().index());
		});
	}
</script>

<div id="<%= ModalID %>" class="modal fade" tabindex="-1" role="dialog" aria-labelledby="advancedsettingspool-modalLabel" aria-hidden="true">
	<div class="modal-dialog">
		<div class="modal-content">
			<asp:UpdatePanel ID="updPnlAdvancedSettingsAppPool" runat="server">
				<ContentTemplate>
					<div class="modal-header">
						<button type="button" class="close" data-dismiss="modal"><span aria-hidden="true">&times;</span><span class="sr-only">Close</span></button>
						<h4 class="modal-title" id="advancedsettingspool-modalLabel"><%= GetTitle() %></h4>
					</div>

					<div class="modal-body">
						<asp:HiddenField ID="hfAdvancedAppPoolSelTab" runat="server" Value="0" />
						<asp:HiddenField ID="hfCustomIdentityOpened" runat="server" Value="0" />
						<asp:HiddenField ID="hfAdvancedSelectedAccordion" runat="server" />
						<asp:HiddenField ID="hfSelectedAppPool" runat="server" />
						<asp:HiddenField ID="hfCustomAccountIdentity" runat="server" />
						<asp:HiddenField ID="hfCustomAccountPassword" runat="server" />

						<ul id="advpool-tabs" class="nav nav-tabs" role="tablist">
							<li class="active"><a href="#advpool-general" role="tab" data-toggle="tab">General</a></li>
							<li><a href="#advpool-cpu" role="tab" data-toggle="tab">CPU</a></li>
							<li><a href="#advpool-processmodel" role="tab" data-toggle="tab">Process Model</a></li>
							<li><a href="#advpool-failure" role="tab" data-toggle="tab">Failures</a></li>
							<li><a href="#advpool-recycling" role="tab" data-toggle="tab">Recycling</a></li>
						</ul>

						<div class="tab-content">
							<div class="tab-pane active" id="advpool-general">
								<div class="form-group">
									<label for='<%= ddlClrVersion.ClientID %>'>.NET CLR Version</label>
									<asp:DropDownList ID="ddlClrVersion" runat="server" CssClass="form-control">
										<asp:ListItem Value="v4.0">v4.0</asp:ListItem>
										<asp:ListItem Value="v2.0">v2.0</asp:ListItem>
										<asp:ListItem Value="">No Managed Code</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlEnable32Bit.ClientID %>'>Enable 32-Bit Applications</label>
									<asp:DropDownList ID="ddlEnable32Bit" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlManagedPipeline.ClientID %>'>Managed Pipeline Mode</label>
									<asp:DropDownList ID="ddlManagedPipeline" runat="server" CssClass="form-control">
										<asp:ListItem Value="Integrated">Integrated</asp:ListItem>
										<asp:ListItem Value="Classic">Classic</asp:ListItem>
									</asp:DropDownList>
								</div>
								<asp:PlaceHolder ID="phName" runat="server">
									<div class="form-group">
										<label for='<%= tbName.ClientID %>'>Name</label>
										<asp:TextBox ID="tbName" runat="server" CssClass="form-control" ReadOnly="true" />
									</div>
								</asp:PlaceHolder>
								<div class="form-group">
									<label for='<%= tbQueueLength.ClientID %>'>Queue Length</label>
									<asp:TextBox ID="tbQueueLength" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbQueueLength_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= ddlStartMode.ClientID %>'>Start Mode</label>
									<asp:DropDownList ID="ddlStartMode" runat="server" CssClass="form-control">
										<asp:ListItem Value="OnDemand">OnDemand</asp:ListItem>
										<asp:ListItem Value="AlwaysRunning">AlwaysRunning</asp:ListItem>
									</asp:DropDownList>
								</div>
							</div>
							<div class="tab-pane" id="advpool-cpu">
								<div class="form-group">
									<label for='<%= tbLimitPercent.ClientID %>'>Limit (percent)</label>
									<asp:TextBox ID="tbLimitPercent" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbLimitPercent_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= ddlLimitAction.ClientID %>'>Limit Action</label>
									<asp:DropDownList ID="ddlLimitAction" runat="server" CssClass="form-control">
										<asp:ListItem Value="NoAction">NoAction</asp:ListItem>
										<asp:ListItem Value="KillW3wp">KillW3wp</asp:ListItem>
										<asp:ListItem Value="Throttle">Throttle</asp:ListItem>
										<asp:ListItem Value="ThrottleUnderLoad">ThrottleUnderLoad</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= tbLimitInterval.ClientID %>'>Limit Interval (minutes)</label>
									<asp:TextBox ID="tbLimitInterval" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbLimitInterval_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= ddlProcessorAffinity.ClientID %>'>Processor Affinity Enabled</label>
									<asp:DropDownList ID="ddlProcessorAffinity" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= tbProcessorAffinityMask.ClientID %>'>Processor Affinity Mask</label>
									<asp:TextBox ID="tbProcessorAffinityMask" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbProcessorAffinityMask_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= tbProcessorAffinityMask64.ClientID %>'>Processor Affinity Mask (64-bit option)</label>
									<asp:TextBox ID="tbProcessorAffinityMask64" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbProcessorAffinityMask64_TextChanged" />
								</div>
							</div>
							<div class="tab-pane" id="advpool-processmodel">
								<div class="form-group">
									<label for='<%= ddlIdleTimeoutReached.ClientID %>'>Generate Process Model Event Log Entry: Idle Time-out Reached</label>
									<asp:DropDownList ID="ddlIdleTimeoutReached" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlIdentity.ClientID %>'>Identity</label>
									<div class="input-group">
										<asp:DropDownList ID="ddlIdentity" runat="server" CssClass="form-control">
											<asp:ListItem Value="LocalService">LocalService</asp:ListItem>
											<asp:ListItem Value="LocalSystem">LocalSystem</asp:ListItem>
											<asp:ListItem Value="NetworkService">NetworkService</asp:ListItem>
											<asp:ListItem Value="ApplicationPoolIdentity">ApplicationPoolIdentity</asp:ListItem>
											<asp:ListItem Value="SpecificUser">Custom Account</asp:ListItem>
										</asp:DropDownList>
										<span class="input-group-btn">
											<button type="button" class="btn btn-default" data-toggle="modal" data-target="#apppool-identity-choose">Set...</button>
										</span>
									</div>
								</div>
								<div class="form-group">
									<label for='<%= tbIdleTimeoutMinutes.ClientID %>'>Idle Time-out (minutes)</label>
									<asp:TextBox ID="tbIdleTimeoutMinutes" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbIdleTimeoutMinutes_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= ddlIdleTimeoutAction.ClientID %>'>Idle Time-out Action</label>
									<asp:DropDownList ID="ddlIdleTimeoutAction" runat="server" CssClass="form-control">
										<asp:ListItem Value="Terminate">Terminate</asp:ListItem>
										<asp:ListItem Value="Suspend">Suspend</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlLoadUserProfile.ClientID %>'>Load User Profile</label>
									<asp:DropDownList ID="ddlLoadUserProfile" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= tbMaxWorkProcesses.ClientID %>'>Maximum Worker Processes</label>
									<asp:TextBox ID="tbMaxWorkProcesses" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbMaxWorkProcesses_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= ddlPingEnabled.ClientID %>'>Ping Enabled</label>
									<asp:DropDownList ID="ddlPingEnabled" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= tbPingMaxResponseTime.ClientID %>'>Ping Maximum Response Time (seconds)</label>
									<asp:TextBox ID="tbPingMaxResponseTime" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbPingMaxResponseTime_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= tbPingPeriod.ClientID %>'>Ping Period (seconds)</label>
									<asp:TextBox ID="tbPingPeriod" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbPingPeriod_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= tbShutdownTimeLimit.ClientID %>'>Shutdown Time Limit (seconds)</label>
									<asp:TextBox ID="tbShutdownTimeLimit" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbShutdownTimeLimit_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= tbStartupTimeLimit.ClientID %>'>Startup Time Limit (seconds)</label>
									<asp:TextBox ID="tbStartupTimeLimit" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbStartupTimeLimit_TextChanged" />
								</div>
							</div>
							<div class="tab-pane" id="advpool-failure">
								<div class="form-group">
									<label for='<%= ddlProcessOrphaningEnabled.ClientID %>'>Process Orphaning Enabled</label>
									<asp:DropDownList ID="ddlProcessOrphaningEnabled" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= tbOrphanExecutable.ClientID %>'>Orphan Executable</label>
									<asp:TextBox ID="tbOrphanExecutable" runat="server" CssClass="form-control" />
								</div>
								<div class="form-group">
									<label for='<%= tbOrphanParams.ClientID %>'>Orphan Executable Parameters</label>
									<asp:TextBox ID="tbOrphanParams" runat="server" CssClass="form-control" />
								</div>
								<div class="form-group">
									<label for='<%= ddlServiceUnavailableResponseType.ClientID %>'>Service Unavailable Response Type</label>
									<asp:DropDownList ID="ddlServiceUnavailableResponseType" runat="server" CssClass="form-control">
										<asp:ListItem Value="TcpLevel">TcpLevel</asp:ListItem>
										<asp:ListItem Value="HttpLevel">HttpLevel</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlRapidFailProtectionEnabled.ClientID %>'>Rapid-Fail Protection Enabled</label>
									<asp:DropDownList ID="ddlRapidFailProtectionEnabled" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= tbFailureInterval.ClientID %>'>Failure Interval (minutes)</label>
									<asp:TextBox ID="tbFailureInterval" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbFailureInterval_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= tbMaximumFailures.ClientID %>'>Maximum Failures</label>
									<asp:TextBox ID="tbMaximumFailures" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbMaximumFailures_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= tbShutdownExecutable.ClientID %>'>Shutdown Executable</label>
									<asp:TextBox ID="tbShutdownExecutable" runat="server" CssClass="form-control" />
								</div>
								<div class="form-group">
									<label for='<%= tbShutdownExecutableParams.ClientID %>'>Shutdown Executable Parameters</label>
									<asp:TextBox ID="tbShutdownExecutableParams" runat="server" CssClass="form-control" />
								</div>
							</div>
							<div class="tab-pane" id="advpool-recycling">
								<div class="form-group">
									<label for='<%= ddlDisableOverlappedRecycle.ClientID %>'>Disable Overlapped Recycle</label>
									<asp:DropDownList ID="ddlDisableOverlappedRecycle" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlDisableRecyclingConfig.ClientID %>'>Disable Recycling for Configuration Changes</label>
									<asp:DropDownList ID="ddlDisableRecyclingConfig" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= tbPrivateMemoryLimit.ClientID %>'>Private Memory Limit (KB)</label>
									<asp:TextBox ID="tbPrivateMemoryLimit" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbPrivateMemoryLimit_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= tbRegularTimeInterval.ClientID %>'>Regular Time Interval (minutes)</label>
									<asp:TextBox ID="tbRegularTimeInterval" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbRegularTimeInterval_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= tbRequestLimit.ClientID %>'>Request Limit</label>
									<asp:TextBox ID="tbRequestLimit" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbRequestLimit_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= tbSpecificTimes.ClientID %>'>Specific Times</label>
									<asp:TextBox ID="tbSpecificTimes" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbSpecificTimes_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= tbVirtualMemoryLimit.ClientID %>'>Virtual Memory Limit (KB)</label>
									<asp:TextBox ID="tbVirtualMemoryLimit" runat="server" CssClass="form-control" AutoPostBack="true" OnTextChanged="tbVirtualMemoryLimit_TextChanged" />
								</div>
								<div class="form-group">
									<label for='<%= ddlRecycleLogConfigChange.ClientID %>'>Log Event: Application Pool Configuration Changed</label>
									<asp:DropDownList ID="ddlRecycleLogConfigChange" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlRecycleLogIsapiUnhealthy.ClientID %>'>Log Event: Isapi Reported Unhealthy</label>
									<asp:DropDownList ID="ddlRecycleLogIsapiUnhealthy" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlRecycleLogManualRecycle.ClientID %>'>Log Event: Manual Recycle</label>
									<asp:DropDownList ID="ddlRecycleLogManualRecycle" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlRecycleLogPrivateMemory.ClientID %>'>Log Event: Private Memory Limit Exceeded</label>
									<asp:DropDownList ID="ddlRecycleLogPrivateMemory" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlRecycleLogRegularTimeInterval.ClientID %>'>Log Event: Regular Time Interval</label>
									<asp:DropDownList ID="ddlRecycleLogRegularTimeInterval" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlRecycleLogRequestLimitExceeded.ClientID %>'>Log Event: Request Limit Exceeded</label>
									<asp:DropDownList ID="ddlRecycleLogRequestLimitExceeded" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlRecycleLogSpecificTime.ClientID %>'>Log Event: Specific Time</label>
									<asp:DropDownList ID="ddlRecycleLogSpecificTime" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
								<div class="form-group">
									<label for='<%= ddlRecycleLogVirtualMemory.ClientID %>'>Log Event: Virtual Memory Limit Exceeded</label>
									<asp:DropDownList ID="ddlRecycleLogVirtualMemory" runat="server" CssClass="form-control">
										<asp:ListItem Value="True">True</asp:ListItem>
										<asp:ListItem Value="False">False</asp:ListItem>
									</asp:DropDownList>
								</div>
							</div>
						</div>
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

<div id="apppool-identity-choose" class="modal fade" tabindex="-1" role="dialog" aria-labelledby="apppool-identity-modalLabel" aria-hidden="true">
	<div class="modal-dialog">
		<div class="modal-content">
			<asp:UpdatePanel ID="updPnlChooseIdentity" runat="server">
				<ContentTemplate>
					<div class="modal-header">
						<button type="button" class="close" data-dismiss="modal"><span aria-hidden="true">&times;</span><span class="sr-only">Close</span></button>
						<h4 class="modal-title" id="apppool-identity-modalLabel">Set Credentials</h4>
					</div>

					<div class="modal-body">
						<div class="form-group">
							<label for='<%= tbIdentityUsername.ClientID %>'>User name:</label>
							<asp:TextBox ID="tbIdentityUsername" runat="server" CssClass="form-control" />
						</div>
						<div class="form-group">
							<label for='<%= tbIdentityPassword.ClientID %>'>Password:</label>
							<asp:TextBox ID="tbIdentityPassword" runat="server" CssClass="form-control" TextMode="Password" />
						</div>
						<div class="form-group">
							<label for='<%= tbIdentityPassword2.ClientID %>'>Confirm password:</label>
							<asp:TextBox ID="tbIdentityPassword2" runat="server" CssClass="form-control" TextMode="Password" />
						</div>
					</div>

					<div class="modal-footer">
						<asp:Button ID="btnOkModalIdentity" runat="server" Text="OK" CssClass="btn btn-primary" OnClick="btnOkModalIdentity_Click" />
						<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
					</div>
				</ContentTemplate>
			</asp:UpdatePanel>
		</div>
	</div>
</div>
