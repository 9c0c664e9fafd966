<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AddOrEditBinding.ascx.cs" Inherits="web_parts_SitesOverview_AddOrEditBinding" %>

<script>
	function editBinding_selectCertificateByThumbprint(thumbprint) {
		$('#<%= ddlCertificate.ClientID %>').val(thumbprint);


    	__doPostBack('<%= updPnlAddEdditBinding.ClientID %>', '');
    }

	function bindings_ddlProtocolChanged() {
		var protocol = $('#<%= ddlProtocol.ClientID %>').val();
		var known = protocol == 'http' || protocol == 'https' || protocol == 'ftp';
		$('#addedit-ipaddress-column, #addedit-port-column').toggle(known);
		$('#<%= tbHostName.ClientID %>').closest('.form-group').toggle(known);
		$('#addedit-httpsOnly').toggle(protocol == 'https');
		$('#addedit-unknown-protocol').toggle(!known);
		$('#<%= ddlProtocol.ClientID %>').off('change.bindings').on('change.bindings', bindings_ddlProtocolChanged);
	}
</script>

<div id="modal-addeddit-binding" class="modal fade" tabindex="-1" role="dialog">
	<div class="modal-dialog">
            <div class="modal-content">
            <asp:UpdatePanel runat="server" ID="updPnlAddEdditBinding">
                <ContentTemplate>

                    <asp:HiddenField ID="hfAddEditBindingCaller" runat="server" ClientIDMode="Static" />

                    <div class="modal-header">
                        <button type="button" class="close" data-dismiss="modal"><span>&times;</span><span class="sr-only">Close</span></button>
                        <h4 class="modal-title">
                            <asp:Literal ID="litTitle" runat="server" />
                        </h4>
                    </div>
                    <div class="modal-body">


                        <div role="form">


                            <div id="addedit-known-protocol">

                                <div class="row">
                                    <div class="col-md-3">
                                        <div class="form-group">
                                            <label for='<%= ddlProtocol.ClientID %>'>Type</label>

                                            <asp:DropDownList runat="server" CssClass="form-control" ID="ddlProtocol" onchange="bindings_ddlProtocolChanged();">
                                                <asp:ListItem Text="http" Value="http"></asp:ListItem>
                                                <asp:ListItem Text="https" Value="https"></asp:ListItem>
                                            </asp:DropDownList>
                                        </div>
                                    </div>

                                    <div class="col-md-6" id="addedit-ipaddress-column">
                                        <label for='<%= tbIpAddress.ClientID %>'>IP Address</label>
                                        <asp:TextBox ID="tbIpAddress" CssClass="form-control" runat="server" placeholder="All Unassigned"></asp:TextBox>
                                    </div>

                                    <div class="col-md-3" id="addedit-port-column">
                                        <label for='<%= tbPort.ClientID %>'>Port</label>
                                        <asp:TextBox ID="tbPort" CssClass="form-control" runat="server"></asp:TextBox>
                                    </div>
                                </div>
                                </div>
                                <div id="addedit-known-protocol">

                                    <div class="form-group">
                                        <label for='<%= tbHostName.ClientID %>'>Host name</label>
                                        <asp:TextBox ID="tbHostName" CssClass="form-control" data-toggle="tooltip" data-placement="top" title="Example: www.contoso.com or marketing.contoso.com" runat="server"></asp:TextBox>
                                    </div>

                                    <div id="addedit-httpsOnly">
                                        <div class="form-group">
                                            <div class="checkbox">
                                                <label for='<%= cbRequireServerNameIndication.ClientID %>'>
                                                    <asp:CheckBox id="cbRequireServerNameIndication" runat="server" />
                                                    Require Server Name Indication
                                                </label>
                                            </div>
                                        </div>

                                        <div class="form-group">

                                            <label for='<%= ddlCertificate.ClientID %>'>SSL certificate</label>

                                            <div class="row">
                                                <div class="col-md-8">
                                                    <asp:DropDownList runat="server" CssClass="form-control" ID="ddlCertificate">
                                                    </asp:DropDownList>
                                                </div>

                                                <div class="col-md-2">
                                                    <asp:LinkButton runat="server" ID="linkBtnSelectCertificate" class="btn btn-default" OnClick="linkBtnSelectCertificate_Click">Select...</asp:LinkButton>
                                                </div>

                                                <div class="col-md-2">
                                                    <asp:LinkButton runat="server" ID="linkBtnViewCertificate" class="btn btn-default" OnClick="linkBtnViewCertificate_Click">View...</asp:LinkButton>
                                                </div>
                                            </div>
                                        </div>

                                    </div>

                                </div>
                                <!-- /known-protocol -->

                                <div id="addedit-unknown-protocol">
                                    <label for='<%= tbBindingInfo.ClientID %>'>Binding information</label>
                                    <asp:TextBox runat="server" ID="tbBindingInfo" Text="" CssClass="form-control"></asp:TextBox>
                                </div>
                                <!-- /unknown-protocol -->


                            </div>
                            <!-- /.div role=form -->
                        </div>
                        <!-- /.modal-body -->

                        <div class="modal-footer">
                            <asp:Button ID="btnOK" CssClass="btn btn-primary" runat="server" Text="OK" OnClick="btnOK_Click" />
                            <button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
                        </div>
                    </ContentTemplate>
                </asp:UpdatePanel>
                </div>
		<!-- /.modal-content -->
	</div>
</div>
