<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_PagesAndControls_Details" %>

<%= GetModuleTitle("Pages and Controls") %>

<asp:UpdatePanel ID="updPnl" runat="server">
	<ContentTemplate>

		<div class="row">
			<div class="col-md-8">

				<fieldset>
					<legend>Behavior</legend>
					<div class="form-group">
						<label for='<%= ddlBuffer.ClientID %>'>Buffer</label>
						<asp:DropDownList ID="ddlBuffer" runat="server" CssClass="form-control">
							<asp:ListItem Text="True" Value="True" />
							<asp:ListItem Text="False" Value="False" />
						</asp:DropDownList>
					</div>
					<div class="form-group">
						<label for='<%= ddlClientIDMode.ClientID %>'>Client ID Mode</label>
						<asp:DropDownList ID="ddlClientIDMode" runat="server" CssClass="form-control">
							<asp:ListItem Text="AutoID" Value="AutoID" />
							<asp:ListItem Text="Inherit" Value="Inherit" />
							<asp:ListItem Text="Predictable" Value="Predictable" />
							<asp:ListItem Text="Static" Value="Static" />
						</asp:DropDownList>
					</div>
					<div class="form-group">
						<label for='<%= tbControlRenCompVer.ClientID %>'>Control Rendering Compatibility Version</label>
						<asp:TextBox ID="tbControlRenCompVer" runat="server" CssClass="form-control" />
					</div>
					<div class="form-group">
						<label for='<%= ddlRenderAtTop.ClientID %>'>Render ASP.NET Hidden Fields At Top</label>
						<asp:DropDownList ID="ddlRenderAtTop" runat="server" CssClass="form-control">
							<asp:ListItem Text="True" Value="True" />
							<asp:ListItem Text="False" Value="False" />
						</asp:DropDownList>
					</div>
				</fieldset>

				<fieldset>
					<legend>User Interface</legend>
					<div class="form-group">
						<label for='<%= tbMasterPageFile.ClientID %>'>Master Page File</label>
						<asp:TextBox ID="tbMasterPageFile" runat="server" CssClass="form-control" />
					</div>
					<div class="form-group">
						<label for='<%= tbStyleSheetTheme.ClientID %>'>Style Sheet Theme</label>
						<asp:TextBox ID="tbStyleSheetTheme" runat="server" CssClass="form-control" />
					</div>
					<div class="form-group">
						<label for='<%= tbTheme.ClientID %>'>Theme</label>
						<asp:TextBox ID="tbTheme" runat="server" CssClass="form-control" />
					</div>
				</fieldset>

				<fieldset>
					<legend>View State</legend>
					<div class="form-group">
						<label for='<%= ddlEnableAuthenticated.ClientID %>'>Enable Authenticated View State</label>
						<asp:DropDownList ID="ddlEnableAuthenticated" runat="server" CssClass="form-control">
							<asp:ListItem Text="True" Value="True" />
							<asp:ListItem Text="False" Value="False" />
						</asp:DropDownList>
					</div>
					<div class="form-group">
						<label for='<%= ddlEnableViewState.ClientID %>'>Enable View State</label>
						<asp:DropDownList ID="ddlEnableViewState" runat="server" CssClass="form-control">
							<asp:ListItem Text="True" Value="True" />
							<asp:ListItem Text="False" Value="False" />
						</asp:DropDownList>
					</div>
					<div class="form-group">
						<label for='<%= tbMaxPageStateFieldLength.ClientID %>'>Maximum Page State Field Length</label>
						<asp:TextBox ID="tbMaxPageStateFieldLength" runat="server" CssClass="form-control" />
					</div>
				</fieldset>

				<fieldset>
					<legend>Compilation</legend>
					<div class="form-group">
						<label for='<%= tbBaseTypeForPages.ClientID %>'>Base Type For Pages</label>
						<asp:TextBox ID="tbBaseTypeForPages" runat="server" CssClass="form-control" />
					</div>
					<div class="form-group">
						<label for='<%= tbBaseTypeForUserControls.ClientID %>'>Base Type For User Controls</label>
						<asp:TextBox ID="tbBaseTypeForUserControls" runat="server" CssClass="form-control" />
					</div>
					<div class="form-group">
						<label for='<%= ddlCompilationMode.ClientID %>'>Compilation Mode</label>
						<asp:DropDownList ID="ddlCompilationMode" runat="server" CssClass="form-control">
							<asp:ListItem Text="Always" Value="Always" />
							<asp:ListItem Text="Auto" Value="Auto" />
							<asp:ListItem Text="Never" Value="Never" />
						</asp:DropDownList>
					</div>
					<div class="form-group">
						<label for='<%= tbNamespaces.ClientID %>'>Namespaces (one a line)</label>
						<asp:TextBox ID="tbNamespaces" runat="server" CssClass="form-control" TextMode="MultiLine" Rows="5" />
					</div>
				</fieldset>

				<fieldset>
					<legend>Services</legend>
					<div class="form-group">
						<label for='<%= ddlEnableSessionState.ClientID %>'>Enable Session State</label>
						<asp:DropDownList ID="ddlEnableSessionState" runat="server" CssClass="form-control">
							<asp:ListItem Text="True" Value="True" />
							<asp:ListItem Text="ReadOnly" Value="ReadOnly" />
							<asp:ListItem Text="False" Value="False" />
						</asp:DropDownList>
					</div>
					<div class="form-group">
						<label for='<%= ddlValidateRequest.ClientID %>'>Validate Request</label>
						<asp:DropDownList ID="ddlValidateRequest" runat="server" CssClass="form-control">
							<asp:ListItem Text="True" Value="True" />
							<asp:ListItem Text="False" Value="False" />
						</asp:DropDownList>
					</div>
				</fieldset>

			</div>
		</div>

		<div class="row">
			<div class="col-md-8">
				<div class="pull-right">
					<asp:Button ID="btnApply" runat="server" Text="Apply Changes" CssClass="btn btn-primary" OnClick="btnApply_Click" />
				</div>
			</div>
		</div>

	</ContentTemplate>
</asp:UpdatePanel>
