<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddProvider.ascx.cs" Inherits="web_parts_Modules_Providers_AddProvider" %>

<div id="modal-providers-add" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel ID="updPnl" runat="server">
			<ContentTemplate>

				<div class="modal-header">
					<button type="button" class="close" data-dismiss="modal"><span>&times;</span><span class="sr-only">Close</span></button>
					<h4 class="modal-title">
						<asp:Literal ID="litTitle" runat="server" /></h4>
				</div>

				<div class="modal-body">
					<div role="form">

						<div class="form-group">
							<label for='<%= ddlType.ClientID %>'>Type</label>
							<asp:DropDownList ID="ddlType" runat="server" CssClass="form-control" />
						</div>

						<div class="form-group">
							<label for='<%= tbName.ClientID %>'>Name</label>
							<asp:TextBox ID="tbName" runat="server" CssClass="form-control" />
						</div>

						<fieldset>
							<legend>Profile properties</legend>

							<asp:PlaceHolder ID="phProviderType0" runat="server">
								<div class="form-group">
									<label for='<%= ddlConnectionString.ClientID %>'>Connection String Name</label>
									<asp:DropDownList ID="ddlConnectionString" runat="server" CssClass="form-control" />
								</div>

								<div class="form-group">
									<label for='<%= tbApplicationName.ClientID %>'>Application Name</label>
									<asp:TextBox ID="tbApplicationName" runat="server" CssClass="form-control" />
								</div>

								<div class="form-group">
									<label for='<%= tbDescription.ClientID %>'>Description</label>
									<asp:TextBox ID="tbDescription" runat="server" CssClass="form-control" />
								</div>
							</asp:PlaceHolder>

							<asp:PlaceHolder ID="phProviderType1" runat="server">
								<div class="form-group">
									<label for='<%= ddlEnablePasswordReset.ClientID %>'>Enable Password Reset</label>
									<asp:DropDownList ID="ddlEnablePasswordReset" runat="server" CssClass="form-control">
										<asp:ListItem Text="True" Value="True" />
										<asp:ListItem Text="False" Value="False" />
									</asp:DropDownList>
								</div>

								<div class="form-group">
									<label for='<%= ddlEnablePasswordRetrieval.ClientID %>'>Enable Password Retrieval</label>
									<asp:DropDownList ID="ddlEnablePasswordRetrieval" runat="server" CssClass="form-control">
										<asp:ListItem Text="True" Value="True" />
										<asp:ListItem Text="False" Value="False" />
									</asp:DropDownList>
								</div>

								<div class="form-group">
									<label for='<%= ddlRequiresQuestionAndAnswer.ClientID %>'>Requires Question And Answer</label>
									<asp:DropDownList ID="ddlRequiresQuestionAndAnswer" runat="server" CssClass="form-control">
										<asp:ListItem Text="True" Value="True" />
										<asp:ListItem Text="False" Value="False" />
									</asp:DropDownList>
								</div>

								<div class="form-group">
									<label for='<%= ddlRequiresUniqueEmail.ClientID %>'>Requires Unique E-mail</label>
									<asp:DropDownList ID="ddlRequiresUniqueEmail" runat="server" CssClass="form-control">
										<asp:ListItem Text="True" Value="True" />
										<asp:ListItem Text="False" Value="False" />
									</asp:DropDownList>
								</div>

								<div class="form-group">
									<label for='<%= ddlStorePasswordInSecureFormat.ClientID %>'>Store Password In Secure Format</label>
									<asp:DropDownList ID="ddlStorePasswordInSecureFormat" runat="server" CssClass="form-control">
										<asp:ListItem Text="True" Value="True" />
										<asp:ListItem Text="False" Value="False" />
									</asp:DropDownList>
								</div>

								<div class="form-group">
									<label for='<%= ddlConnectionString2.ClientID %>'>Connection String Name</label>
									<asp:DropDownList ID="ddlConnectionString2" runat="server" CssClass="form-control" />
								</div>

								<div class="form-group">
									<label for='<%= tbApplicationName2.ClientID %>'>Application Name</label>
									<asp:TextBox ID="tbApplicationName2" runat="server" CssClass="form-control" />
								</div>

								<div class="form-group">
									<label for='<%= tbDescription2.ClientID %>'>Description</label>
									<asp:TextBox ID="tbDescription2" runat="server" CssClass="form-control" />
								</div>

							</asp:PlaceHolder>

							<asp:PlaceHolder ID="phProviderType2" runat="server">
								<div class="form-group">
									<label for='<%= ddlConnectionString3.ClientID %>'>Connection String Name</label>
									<asp:DropDownList ID="ddlConnectionString3" runat="server" CssClass="form-control" />
								</div>

								<div class="form-group">
									<label for='<%= tbApplicationName3.ClientID %>'>Application Name</label>
									<asp:TextBox ID="tbApplicationName3" runat="server" CssClass="form-control" />
								</div>

								<div class="form-group">
									<label for='<%= tbDescription3.ClientID %>'>Description</label>
									<asp:TextBox ID="tbDescription3" runat="server" CssClass="form-control" />
								</div>
							</asp:PlaceHolder>

						</fieldset>

					</div>
					<!-- /.div role=form -->
				</div>
				<!-- /.modal-body -->

				<div class="modal-footer">
					<asp:Button runat="server" CssClass="btn btn-primary" ID="btnOK" Text="OK" OnClick="btnOK_Click" />
					<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
				</div>
			</ContentTemplate>
		</asp:UpdatePanel>
		</div>
		<!-- /.modal-content -->
	</div>
</div>
