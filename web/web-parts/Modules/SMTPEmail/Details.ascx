<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_SMTPEmail_Details" %>
<%@ Register Src="~/web-parts/DirectoryBrowser.ascx" TagPrefix="uc1" TagName="DirectoryBrowser" %>
<%= GetModuleTitle("SMTP E-mail") %>

<asp:UpdatePanel ID="updPnl" runat="server">
	<ContentTemplate>
		<asp:HiddenField ID="hfPass" runat="server" />

		<div class="row">
			<div class="col-md-8">


				<div class="form-group">
					<label for='<%= tbEmail.ClientID %>'>E-mail address</label>
					<asp:TextBox ID="tbEmail" runat="server" CssClass="form-control"></asp:TextBox>
				</div>

				<div class="form-group">
					<label for='<%= ddlDeliveryType.ClientID %>'>E-mail delivery type</label>
					<asp:DropDownList ID="ddlDeliveryType" runat="server" CssClass="form-control" AutoPostBack="true">
						<asp:ListItem>Deliver to SMTP server</asp:ListItem>
						<asp:ListItem>Store in pickup directory</asp:ListItem>
					</asp:DropDownList>
				</div>

				<asp:PlaceHolder ID="phSmtp" runat="server">

					<div class="form-group">
						<label for='<%= tbSmtp.ClientID %>'>SMTP server</label>
						<asp:TextBox ID="tbSmtp" runat="server" CssClass="form-control"></asp:TextBox>
					</div>

					<div class="checkbox">
						<label>
							<asp:CheckBox runat="server" AutoPostBack="true" ID="cbUseLocalhost" OnCheckedChanged="cbUseLocalhost_CheckedChanged" />
							Use localhost
						</label>
					</div>

					<div class="form-group">
						<label for='<%= tbPort.ClientID %>'>Port</label>
						<asp:TextBox ID="tbPort" runat="server" CssClass="form-control"></asp:TextBox>
					</div>

					<fieldset>
						<legend>Authentication Settings</legend>
						<div class="form-group">

							<asp:DropDownList ID="ddlAuthentication" runat="server" AutoPostBack="true" CssClass="form-control">
								<asp:ListItem Text="Not required" Value="0"></asp:ListItem>
								<asp:ListItem Text="Windows" Value="1"></asp:ListItem>
								<asp:ListItem Text="Specify Credentials" Value="2"></asp:ListItem>
							</asp:DropDownList>

						</div>

						<asp:PlaceHolder ID="phCredentials" runat="server">
							<div class="form-group">
								<label for='<%= tbUsername.ClientID %>'>User name</label>
								<asp:TextBox ID="tbUsername" runat="server" CssClass="form-control"></asp:TextBox>
							</div>
							<div class="form-group">
								<label for='<%= tbPassword.ClientID %>'>Password</label>
								<asp:TextBox ID="tbPassword" runat="server" CssClass="form-control" TextMode="Password"></asp:TextBox>
							</div>
						</asp:PlaceHolder>

					</fieldset>
				</asp:PlaceHolder>

				<asp:PlaceHolder ID="phPickupDirectory" runat="server">
					<div class="form-group">
						<label for='<%= tbSmtpPickupDirectory.ClientID %>'>Directory location</label>

						<div class="input-group">
							<asp:TextBox ID="tbSmtpPickupDirectory" runat="server" ClientIDMode="Static" CssClass="form-control"></asp:TextBox>
							<div class="input-group-addon"><a href="#" data-toggle="modal" data-target="#modal-directory-browser" data-caller-type="SmtpClient">...</a></div>
						</div>
					</div>
				</asp:PlaceHolder>

			</div>
		</div>

		<div class="row">
			<div class="col-md-8">
				<div class="pull-right">

					<asp:Button ID="btnOK" runat="server" Text="Apply Changes" CssClass="btn btn-primary" OnClick="btnOK_Click" />

				</div>
			</div>
		</div>

	</ContentTemplate>
</asp:UpdatePanel>
<uc1:DirectoryBrowser runat="server" ID="DirectoryBrowser1" />
