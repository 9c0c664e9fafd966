/*
 * Saves the add/edit-binding dialog for the site whose id is held in page view state. An edit
 * first removes the binding named by CurrentBindingName. A new binding is then added from the
 * form, and for https the chosen certificate is attached. Caller and CurrentBindingName are
 * cleared afterwards, and a full postback redraws the page. The certificate link buttons pass the
 * dropdown's thumbprint on and switch to the picker or details modal through startup scripts.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using Microsoft.Web.Administration;

public partial class web_parts_SitesOverview_AddOrEditBinding : System.Web.UI.UserControl
{
  protected void btnOK_Click(object sender, EventArgs e)
  {
    String siteName = WebPartPage.PageViewState["selected_site"].ToString();

    // Editing works as remove-then-add: the old binding, identified by its
    // 'protocol|bindingInformation' name, is removed before the replacement is created.
    if (this.Caller == "edit" && this.CurrentBindingName != "") {
      this.WebPartPage.ActionWithErrorHandling(delegate() {
        IIS.RemoveSiteBinding(Convert.ToInt64(siteName), this.CurrentBindingName);
      }, "");
    }


    String protocol = ddlProtocol.SelectedValue;

    String bindingInfo;

    // http and https bindings are assembled into the IIS 'ip:port:host' form; for example, an
    // empty IP, port 8080 and host shop give '*:8080:shop'.
    if (protocol == "http" || protocol == "https") {
      String ipaddress = tbIpAddress.Text.Trim();

      // A blank IP address becomes '*', the IIS wildcard for all addresses.
      if (tbIpAddress.Text.Trim() == "")
      {
        ipaddress = "*";
      }


      String port = tbPort.Text.Trim();

      String hostname = tbHostName.Text.Trim();

      bindingInfo = ipaddress + ":" + port + ":" + hostname;

      this.WebPartPage.ActionWithErrorHandling(delegate() {
        IIS.AddSiteBinding(Convert.ToInt64(siteName), protocol, bindingInfo, null);
      }, "");


      // The certificate is applied after the binding is added, and the binding is located by the
      // same protocol and binding string.
      if (protocol == "https") {
        String certificateThumbprint = ddlCertificate.SelectedValue;

        this.WebPartPage.ActionWithErrorHandling(delegate() {
          IIS.SetSiteBindingCertificate(Convert.ToInt64(siteName), protocol, bindingInfo, certificateThumbprint);
        }, "");

      }
    }
    else
    {
      // Other protocols take their binding string verbatim from the free-text field.
      this.WebPartPage.ActionWithErrorHandling(delegate() {
        IIS.AddSiteBinding(Convert.ToInt64(siteName), protocol, tbBindingInfo.Text.Trim(), null);
      }, "");

    }


    // Clearing the mode and name means the dialog is neither add nor edit until one of the
    // SiteBindings buttons sets them again.
    CurrentBindingName = "";
    Caller = "";

    WebPartPage.FullPostBack();
  }

  /// <summary>
  /// The mode is kept in a hidden field so that 'add' or 'edit' survives the postback between
  /// opening the dialog and pressing OK.
  /// </summary>
  public String Caller {
    get {
      return hfAddEditBindingCaller.Value;
    } set {
      hfAddEditBindingCaller.Value = value;
      hfAddEditBindingCaller.DataBind();
    }
  }


  /// <summary>
  /// Expects 'selected_binding' to have been set in page view state before it is read.
  /// </summary>
  public String CurrentBindingName {
    get {
      return WebPartPage.PageViewState["selected_binding"].ToString();
    } set {
      WebPartPage.PageViewState["selected_binding"] = value;
    }
  }


  /// <summary>
  /// Hands the currently chosen thumbprint to the picker, then on the client hides this modal and
  /// shows the picker modal.
  /// </summary>
  protected void linkBtnSelectCertificate_Click(object sender, EventArgs e)
  {
    CertificateList.CertificateType = "SSL";   
    CertificatePicker.SelectedCertificateThumbprint = ddlCertificate.SelectedValue;

    ScriptManager.RegisterStartupScript(Page, GetType(), "show-cert-picker-dialog", "$('#modal-addeddit-binding').hide();$('#modal-certificate-picker').show();", true);
  }


  /// <summary>
  /// Points the details modal's data-url at View.aspx with the URL-encoded thumbprint and binding
  /// name. The picker also receives 'binding|thumbprint' encoded as one value.
  /// </summary>
  protected void linkBtnViewCertificate_Click(object sender, EventArgs e)
  {
    String thumbprint = ddlCertificate.SelectedValue;
    CertificateList.CertificateType = "SSL";
    CertificatePicker.SelectedCertificateThumbprint = Server.UrlEncode(WebPartPage.PageViewState["selected_binding"].ToString() + "|" + ddlCertificate.SelectedValue);

    ScriptManager.RegisterStartupScript(WebPartPage.Page, GetType(), "show-cert-details-dialog", "$(function() {\r\n                 var $dlgDetails = $('#modal-certificate-details');\r\n                 $dlgDetails.attr('data-url',\"View.aspx?thumbprint='" + Server.UrlEncode(thumbprint) +
                 @"'&return=C-%2edefault&binding&certType=SSL&binding=" + Server.UrlEncode(WebPartPage.PageViewState["selected_binding"].ToString()) + "\");\r\n                 $dlgDetails.modal('show');\r\n                });", true);
  }
}
