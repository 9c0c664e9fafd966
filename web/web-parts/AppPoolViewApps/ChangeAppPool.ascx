<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ChangeAppPool.ascx.cs" Inherits="web_parts_Apps_ChangeAppPool" %>
<%@ Import Namespace="Microsoft.Web.Administration" %>
<%@ Import Namespace="System.Linq" %>

<script>
    function changePoolSelectChanged() {
        $(function () {
            var $ctrl = $('#<%= ddlPools.ClientID %>');
            var itemValue = $ctrl.find("option:selected").val().trim();
            var parts = itemValue.split('|');
        });
    }
</script>

<div id="modal-changepool" class="modal fade" tabindex="-1" role="dialog" aria-labelledby="changepool-modalLabel" aria-hidden="true">
    <div class="modal-dialog">
        <div class="modal-content">
        <asp:UpdatePanel ID="updPnlChangeAppPool" runat="server">
            <ContentTemplate>
                <div class="modal-header">
                    <button type="button" class="close" data-dismiss="modal">
                        <span aria-hidden="true">&times;</span>
                        <span class="sr-only">Close</span>
                    </button>
                    <h4 class="modal-title">Change Application Pool</h4>
                </div>

                <div class="modal-body">
                    <div class="row">
                        <div class="col-lg-12">
                            <div class="form-group">
                                <label for='<%= ddlPools.ClientID %>'>Name</label>

                                <asp:DropDownList ID="ddlPools" CssClass="form-control" runat="server" onchange="changePoolSelectChanged();" />
                            </div>
                        </div>
                    </div>
                </div>

                <div class="modal-footer">
                    <asp:Button CssClass="btn btn-primary" ID="btnOK" runat="server" Text="OK" 
                                    OnClick="btnOK_Click" />
                    <button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        </div>
        <!-- /.modal-content -->
    </div>
</div>
