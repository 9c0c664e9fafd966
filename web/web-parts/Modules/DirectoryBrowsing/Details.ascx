<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_DirectoryBrowsing_Details" %>
<%= GetModuleTitle("Directory Browsing") %>

<asp:UpdatePanel runat="server">
	<ContentTemplate>

		<div class="row">
			<div class="col-md-8">

				<div class="checkbox">
					<label>
						<asp:CheckBox ID="cbEnabled" runat="server" AutoPostBack="true" />
						Enable directory browsing
					</label>
				</div>

				<fieldset>
					<legend>Show the following information in directory listings</legend>

					<div class="checkbox">
						<label>
							<asp:CheckBox ID="cbTime" runat="server" />
							Time
						</label>
					</div>
					<div class="checkbox">
						<label>
							<asp:CheckBox ID="cbSize" runat="server" />
							Size
						</label>
					</div>
					<div class="checkbox">
						<label>
							<asp:CheckBox ID="cbExtension" runat="server" />
							Extension
						</label>
					</div>
					<div class="checkbox">
						<label>
							<asp:CheckBox ID="cbDate" runat="server" AutoPostBack="true" />
							Date
						</label>
					</div>
					<div class="checkbox">
						<label>
							<asp:CheckBox ID="cbLongDate" runat="server" />
							Long date
						</label>
					</div>
				</fieldset>

			</div>
		</div>
		<div class="row">
			<div class="col-md-8">
				<div class="pull-right">
					<asp:Button ID="btnOK" runat="server" CssClass="btn btn-primary" Text="Apply Changes" OnClick="btnOK_Click" />
				</div>
			</div>
		</div>

	</ContentTemplate>
</asp:UpdatePanel>
