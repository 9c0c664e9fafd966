<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="EditBasic.ascx.cs" Inherits="web_parts_AppPools_EditBasic" %>

<div id="<%= ModalID %>" class="modal fade" tabindex="-1" role="dialog" aria-labelledby="editpool-modalLabel" aria-hidden="true">
	<div class="modal-dialog">
		<div class="modal-content">
			<asp:UpdatePanel ID="updPnlAddAppPool" runat="server">
				<ContentTemplate>
					<div class="modal-header">
						<button type="button" class="close" data-dismiss="modal"><span aria-hidden="true">&times;</span><span class="sr-only">Close</span></button>
						<h4 class="modal-title" id="editpool-modalLabel">Edit Application Pool</h4>
					</div>

					<div class="modal-body">
						<div class="form-group">
							<label for='<%= tbPoolName.ClientID %>'>Name:</label>
							<asp:TextBox ID="tbPoolName" runat="server" CssClass="form-control" ReadOnly="true"></asp:TextBox>
						</div>

						<div class="form-group">
							<label for='<%= ddlNetClrVersion.ClientID %>'>.NET CLR version:</label>
							<asp:DropDownList ID="ddlNetClrVersion" runat="server" CssClass="form-control">
								<asp:ListItem Value="v4.0">.NET CLR Version v4.0</asp:ListItem>
								<asp:ListItem Value="v2.0">.NET CLR Version v2.0</asp:ListItem>
								<asp:ListItem Value="">No Managed Code</asp:ListItem>
							</asp:DropDownList>
						</div>

						<div class="form-group">
							<label for='<%= ddlPipelineMode.ClientID %>'>Managed pipeline mode:</label>
							<asp:DropDownList ID="ddlPipelineMode" runat="server" CssClass="form-control">
								<asp:ListItem Value="Integrated">Integrated</asp:ListItem>
								<asp:ListItem Value="Classic">Classic</asp:ListItem>
							</asp:DropDownList>
						</div>

						<div class="checkbox">
							<label for='<%= cbStartImmediately.ClientID %>'>
								<asp:CheckBox ID="cbStartImmediately" runat="server" />
								Start application pool immediately
							</label>
						</div>

						<asp:PlaceHolder ID="phErrors" runat="server" Visible="false">
							<div class="alert alert-danger">
								<asp:Literal ID="litErrors" runat="server" />
							</div>
						</asp:PlaceHolder>
					</div>

					<div class="modal-footer">
						<asp:Button ID="btnOK" runat="server" Text="OK" CssClass="btn btn-primary" OnClick="btnOK_Click" />
						<button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
					</div>
				</ContentTemplate>
			</asp:UpdatePanel>
		</div>
	</div>
</div>
