<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_Compression_Details" %>
<%@ Register Src="~/web-parts/DirectoryBrowser.ascx" TagPrefix="uc1" TagName="DirectoryBrowser" %>

<%= GetModuleTitle ("Compression")%>

<asp:UpdatePanel runat="server">
	<ContentTemplate>

		<div class="row">
			<div class="col-md-8">
				<div class="form-group">
					<div class="checkbox">
						<label>
							<asp:CheckBox runat="server" ID="cbEnableDynamic" AutoPostBack="true" />
							Enable dynamic content compression
						</label>
					</div>
				</div>

				<div class="form-group">
					<div class="checkbox">
						<label>
							<asp:CheckBox runat="server" ID="cbEnableStatic" />
							Enable static content compression
						</label>
					</div>
				</div>

				<fieldset runat="server" id="fldStaticCompression">
					<legend>Static Compression</legend>

					<div class="checkbox">
						<label>
							<asp:CheckBox runat="server" ID="cbOnlyCompress" AutoPostBack="true" OnCheckedChanged="cbOnlyCompress_CheckedChanged"/>
							Only compress files larger than (in bytes)
						</label>
					</div>
					<div class="form-group">
						<asp:TextBox runat="server" ID="tbCompressLargerThan" CssClass="form-control" />
					</div>

					<div class="form-group">
						<label for='<%= tbCacheDirectory.ClientID%>'>Cache directory</label>

						<div class="input-group">
							<asp:TextBox runat="server" ID="tbCacheDirectory" ClientIDMode="Static" CssClass="form-control"/>

							<div class="input-group-addon">
								<asp:LinkButton runat="server" ID="linkBtnCacheDirectory" Text="..." OnClick="linkBtnCacheDirectory_Click"/>
							</div>
						</div>
					</div>


					<div class="checkbox">
						<label>
							<asp:CheckBox runat="server" ID="cbPerAppPool" AutoPostBack="true" OnCheckedChanged="cbPerAppPool_CheckedChanged"/>
							Per application pool disk space limit (in MB)
						</label>
					</div>
					<div class="form-group">
						<asp:TextBox runat="server" ID="tbAppPoolLimit" CssClass="form-control" />
					</div>
				</fieldset>


			</div>
		</div>

		<div class="row">
			<div class="col-md-8">

				<asp:PlaceHolder runat="server" ID="phWarning">
					<div class="alert alert-warning" role="alert">Use of dynamic compression may increase processor utilization and reduce the overall performance of the server.</div>
				</asp:PlaceHolder>

			</div>
		</div>

		<div class="row">
			<div class="col-md-8">

				<div class="pull-right">
					<asp:Button runat="server" ID="btnOK" Text="Appy Changes" OnClick="btnOK_Click" CssClass="btn btn-primary" />
				</div>

			</div>
		</div>



	</ContentTemplate>

	<Triggers>
		<asp:PostBackTrigger ControlID="linkBtnCacheDirectory" />
	</Triggers>
</asp:UpdatePanel>

<uc1:DirectoryBrowser runat="server" ID="DirectoryBrowser" />
