<%@ Control Language="C#"  AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_MachineKey_Details" %>

<%=GetModuleTitle("Machine Key")%>

<asp:UpdatePanel ID="updPnl" runat="server">
	<ContentTemplate>

		<div class="row">
			<div class="col-md-8">

				<div class="form-group">
					<label for='<%=ddlValidation.ClientID%>'>Validation method</label>
					<asp:DropDownList ID="ddlValidation" runat="server" CssClass="form-control">
						<asp:ListItem Value="3" Text="AES" />
						<asp:ListItem Value="0" Text="MD5" />
						<asp:ListItem Value="1" Text="SHA1" />
						<asp:ListItem Value="2" Text="TripleDES" />
						<asp:ListItem Value="4" Text="HMACSHA256" />
						<asp:ListItem Value="5" Text="HMACSHA384" />
						<asp:ListItem Value="6" Text="HMACSHA512" />
					</asp:DropDownList>
				</div>

				<div class="form-group">
					<label for='<%=ddlEncryption.ClientID%>'>Encryption method</label>
					<asp:DropDownList ID="ddlEncryption" runat="server" CssClass="form-control">
						<asp:ListItem Value="Auto" Text="Auto" />
						<asp:ListItem Value="AES" Text="AES" />
						<asp:ListItem Value="3DES" Text="TripleDES" />
						<asp:ListItem Value="DES" Text="DES" />
					</asp:DropDownList>
				</div>

				<fieldset>
					<legend>Validation key</legend>

					<div class="checkbox">
						<label>
							<asp:CheckBox ID="cbValidationAutoGenerate" runat="server" AutoPostBack="true" />
							Automatically generate at runtime
						</label>
					</div>
					<div class="checkbox">
						<label>
							<asp:CheckBox ID="cbValidationUniqueApp" runat="server" AutoPostBack="true" />
							Generate a unique key for each application
						</label>
					</div>

					<div class="form-group">
						<asp:TextBox ID="tbValidationKey" runat="server" CssClass="form-control" />
					</div>

				</fieldset>

				<fieldset>
					<legend>Decryption key</legend>

					<div class="checkbox">
						<label>
							<asp:CheckBox ID="cbDecryptionAutoGenerate" runat="server" AutoPostBack="true" />
							Automatically generate at runtime
						</label>
					</div>
					<div class="checkbox">
						<label>
							<asp:CheckBox ID="cbDecryptionUniqueApp" runat="server" AutoPostBack="true" />
							Generate a unique key for each application
						</label>
					</div>

					<div class="form-group">
						<asp:TextBox ID="tbDecryptionKey" runat="server" CssClass="form-control" />
					</div>

				</fieldset>

				<div class="form-group">
					<label for='<%=ddlCompatibilityMode.ClientID%>'>Compatibility mode</label>
					<asp:DropDownList ID="ddlCompatibilityMode" runat="server" CssClass="form-control">
						<asp:ListItem Text="Framework20SP1" />
						<asp:ListItem Text="Framework20SP2" />
						<asp:ListItem Text="Framework45" />
					</asp:DropDownList>
				</div>

			</div>
		</div>


		<div class="row">
			<div class="col-md-8">
				<div class="pull-right">
					<asp:Button ID="btnGenerate" runat="server" Text="Generate Keys" OnClick="btnGenerate_Click" CssClass="btn btn-success" />
					<asp:Button ID="btnOK" runat="server" Text="Appy Changes" OnClick="btnOK_Click" CssClass="btn btn-primary" />
				</div>
			</div>
		</div>
	</ContentTemplate>

</asp:UpdatePanel>
