<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Login" %>


<!DOCTYPE html>

<html lang="en">
<head runat="server">
	<title>IIS over Web - Login</title>
	<meta charset="utf-8" />
	<meta http-equiv="X-UA-Compatible" content="IE=edge" />
	<meta name="viewport" content="width=device-width, initial-scale=1" />
	<link href="bootstrap-3.2.0/css/bootstrap-theme.min.css" rel="stylesheet" />
	<link href="bootstrap-3.2.0/css/bootstrap.min.css" rel="stylesheet" />
	<link href="css/site.css" rel="stylesheet" />
	<link href="jquery/jqsplitter/splitter.css" rel="stylesheet" />
	<link href="css/filemanager.css" rel="stylesheet" />
	<link href="jquery/datatables/dataTables.bootstrap.css" rel="stylesheet" />
	<script src="jquery/jquery.min.js"></script>
	<script src="bootstrap-3.2.0/js/bootstrap.min.js"></script>
	<script src="jquery/bootbox.min.js"></script>
	<script type="text/javascript">
	    $(function () {
	        ToggleView();
	    });

	    $(document).keypress(function (e) {
	        if (e.keyCode == 13) {
	            ToggleView();
                $("#<%=mainForm.ClientID%> input.btn-primary").click();
	            return false;
	        }
	    });

	    function ToggleView() {
	        if (window.location.protocol == 'http:') {
	            $("#phNoSsl").show();
	        }
	        else {
	            $("#phNoSsl").hide();
	        }
	    };
	</script>
</head>
<body>
	<form id="mainForm" runat="server">
		<asp:ScriptManager runat="server" />

			<div class="row">
				<div class="col-lg-3"></div>
				<div class="col-lg-6">

					<div class="panel panel-default">
						<div class="panel-body">

	<asp:UpdatePanel ID="updPnl" runat="server">
		<ContentTemplate>
							<div class="row">
								<div class="col-lg-12">

									<div class="form-group">
										<label for='<%=tbUsername.ClientID%>'>Username</label>
										<asp:TextBox ID="tbUsername" CssClass="form-control" runat="server"></asp:TextBox>
									</div>

									<div class="form-group">
										<label for='<%=tbPassword.ClientID%>'>Password</label>
										<asp:TextBox ID="tbPassword" TextMode="Password" CssClass="form-control" runat="server"></asp:TextBox>
									</div>

									<div class="alert alert-info">
										Enter your Windows username and password.
									</div>

									<div class="pull-right">

										<asp:Button UseSubmitBehavior="false" CssClass="btn btn-primary btn-lg"
											Text="Login" OnClick="Login_Click" runat="server" />
									</div>

								</div>

							</div>

							<asp:PlaceHolder ID="phNoSsl" runat="server">
								<div class="alert alert-warning">
									<strong>Warning!</strong> You are using application with unsecured protocol (http).
								</div>
							</asp:PlaceHolder>
						</ContentTemplate>
	</asp:UpdatePanel>

					<asp:PlaceHolder ID="phBadIdentity" runat="server">
						<div class="alert alert-danger">
							<p>
								<strong>Application error!
									<asp:Literal ID="litException" runat="server"></asp:Literal></strong>
							</p>
						</div>
					</asp:PlaceHolder>

						</div>

					</div>
				</div>
			</div>

	</form>
</body>


</html>
