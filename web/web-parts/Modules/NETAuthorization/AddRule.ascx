<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddRule.ascx.cs" Inherits="web_parts_Modules_NETAuthorization_AddRule" %>

<div id="modal-netauthorization-addrule" class="modal fade">
	<div class="modal-dialog">
		<div class="modal-content">
		<asp:UpdatePanel ID="updPnl" runat="server" UpdateMode="Conditional">
			<ContentTemplate>

				<div class="modal-body">
					<h3><asp:Literal ID="litTitle" runat="server" /></h3>
					<p></p>

					<div class="form-group">
						<label for="">
							<asp:Literal ID="litTitle2" runat="server" /></label>
					</div>

					<div class="form-group">
						<div class="radio">
							<label>
								<asp:RadioButton ID="rbAllUsers" runat="server" ClientIDMode="Static" Checked="true" GroupName="UserControl" />All users
							</label>
						</div>
						<div class="radio">
							<label>
								<asp:RadioButton ID="rbAllAnonymous" runat="server" ClientIDMode="Static" GroupName="UserControl" />All anonymous users
							</label>
						</div>
						<div class="radio">
							<label>
								<asp:RadioButton ID="rbSpecifiedRoles" runat="server" ClientIDMode="Static" GroupName="UserControl" />Members of the following roles or user groups
							</label>
						</div>:
						<asp:TextBox ID="tbRolesGroups" runat="server" ClientIDMode="Static" CssClass="form-control" />

						<div class="radio">
							<label>
								<asp:RadioButton ID="rbSpecifiedUsers" runat="server" ClientIDMode="Static" GroupName="UserControl" />Specified users
							</label>
						</div>
						<asp:TextBox ID="tbSpecifiedUsers" runat="server" ClientIDMode="Static" CssClass="form-control" />

					</div>

					<div class="form-group">
						<div class="checkbox">
							<label>
								<asp:CheckBox ID="cbVerbs" runat="server" ClientIDMode="Static" />Apply to the following request verbs:
							</label>
						</div>
						<asp:TextBox ID="tbVerbs" runat="server" ClientIDMode="Static" CssClass="form-control" />

					</div>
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

<script type="text/javascript">

	$(document).on('click', "#rbAllAnonymous, #rbAllUsers",
		function() {

			
			$("#tbRolesGroups").attr("readonly", "readonly");
			$("#tbSpecifiedUsers").attr("readonly", "readonly");

		}
	)

	$(document).on('click', "#cbVerbs",
		function () {


			if ($("#cbVerbs").prop("checked") == false) {
				$("#tbVerbs").attr("readonly", "readonly");
			} else {
				// remove the attribute...
				$("#tbVerbs").removeAttr("readonly");
			}

		}
	)

	$(document).on('click', "#rbSpecifiedRoles",
		function () {
			$("#tbRolesGroups").removeAttr("readonly");
		}
	)

	$(document).on('click', "#rbSpecifiedUsers",
		function () {
			$("#tbSpecifiedUsers").removeAttr("readonly");
		}
	)

</script>
