using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_Modules_SessionState_Details
{
    protected UpdatePanel updPnl;
    protected DropDownList ddlMode;
    protected PlaceHolder phStateServer;
    protected TextBox tbConnStrStateServer;
    protected TextBox tbTimeoutStateServer;
    protected CheckBox cbEnableCompressionStateServer;
    protected PlaceHolder phSqlServer;
    protected TextBox tbConnStrSqlServer;
    protected TextBox tbTimeoutSqlServer;
    protected TextBox tbConnectionRetry;
    protected CheckBox cbEnableCustomDatabase;
    protected CheckBox cbEnableCompressionSqlServer;
    protected PlaceHolder phCookieSettings;
    protected DropDownList ddlUseCookie;
    protected PlaceHolder phCookieSettings2;
    protected TextBox tbCookieName;
    protected TextBox tbTimeoutCookie;
    protected PlaceHolder phRegenerate;
    protected CheckBox cbRegenerate;
    protected PlaceHolder phUseHostingIdentity;
    protected CheckBox cbUseHostingIdentity;
    protected Button btnApply;
    protected web_parts_Modules_SessionState_SelectConnStr SelectConnStr;

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        BuildLayout();
    }

    protected override void Render(HtmlTextWriter writer)
    {
        writer.Write(GetModuleTitle("Session State"));
        writer.Write("\r\n\r\n\r\n");
        base.Render(writer);
    }

    private void BuildLayout()
    {
        updPnl = new UpdatePanel { ID = "updPnl" };
        Controls.Add(updPnl);
        AddHtml(this, "\r\n\r\n");

        SelectConnStr = (web_parts_Modules_SessionState_SelectConnStr)LoadControl("~/web-parts/Modules/SessionState/SelectConnStr.ascx");
        SelectConnStr.ID = "SelectConnStr";
        Controls.Add(SelectConnStr);
        AddHtml(this, "\r\n");

        Control content = updPnl.ContentTemplateContainer;

        AddHtml(content, "\r\n<div class=\"row\">\r\n<div class=\"col-sm-8\">\r\n<fieldset>\r\n<legend>Session State Mode Settings</legend>\r\n<div class=\"form-group\">\r\n");
        ddlMode = new DropDownList { ID = "ddlMode", AutoPostBack = true, CssClass = "form-control" };
        ddlMode.Items.Add(new ListItem("Not enabled", "Off"));
        ddlMode.Items.Add(new ListItem("In process", "InProc"));
        ddlMode.Items.Add(new ListItem("Custom"));
        ddlMode.Items.Add(new ListItem("State Server", "StateServer"));
        ddlMode.Items.Add(new ListItem("SQL Server", "SQLServer"));
        content.Controls.Add(ddlMode);
        AddHtml(content, "\r\n</div>\r\n");

        content.Controls.Add(BuildStateServerSettings());
        AddHtml(content, "\r\n");
        content.Controls.Add(BuildSqlServerSettings());
        AddHtml(content, "\r\n</fieldset>\r\n");

        content.Controls.Add(BuildCookieSettings());
        AddHtml(content, "\r\n");
        content.Controls.Add(BuildHostingIdentitySettings());

        AddHtml(content, "\r\n</div>\r\n</div>\r\n<div class=\"row\">\r\n<div class=\"col-sm-8\">\r\n<div class=\"pull-right\">\r\n");
        btnApply = new Button { ID = "btnApply", CssClass = "btn btn-primary", Text = "Apply Changes" };
        btnApply.Click += btnApply_Click;
        content.Controls.Add(btnApply);
        AddHtml(content, "\r\n</div>\r\n</div>\r\n</div>\r\n");
    }

    private PlaceHolder BuildStateServerSettings()
    {
        phStateServer = new PlaceHolder { ID = "phStateServer" };
        tbConnStrStateServer = new TextBox { ID = "tbConnStrStateServer", CssClass = "form-control", ClientIDMode = ClientIDMode.Static };
        tbTimeoutStateServer = new TextBox { ID = "tbTimeoutStateServer", CssClass = "form-control" };
        cbEnableCompressionStateServer = new CheckBox { ID = "cbEnableCompressionStateServer" };

        AddHtml(phStateServer, "\r\n<div class=\"form-group\">\r\n");
        AddLabel(phStateServer, tbConnStrStateServer.ID, "Connection string");
        AddHtml(phStateServer, "\r\n<div class=\"input-group\">\r\n");
        phStateServer.Controls.Add(tbConnStrStateServer);
        AddSelectConnStrButton(phStateServer, tbConnStrStateServer.ID);
        AddHtml(phStateServer, "\r\n</div>\r\n</div>\r\n\r\n<div class=\"form-group\">\r\n");
        AddLabel(phStateServer, tbTimeoutStateServer.ID, "Time-out (in seconds)");
        AddHtml(phStateServer, "\r\n");
        phStateServer.Controls.Add(tbTimeoutStateServer);
        AddHtml(phStateServer, "\r\n</div>\r\n\r\n<div class=\"form-group\">");
        AddCheckBox(phStateServer, cbEnableCompressionStateServer, "Enable Compression");
        AddHtml(phStateServer, "</div>\r\n");

        return phStateServer;
    }

    private PlaceHolder BuildSqlServerSettings()
    {
        phSqlServer = new PlaceHolder { ID = "phSqlServer" };
        tbConnStrSqlServer = new TextBox { ID = "tbConnStrSqlServer", CssClass = "form-control", ClientIDMode = ClientIDMode.Static };
        tbTimeoutSqlServer = new TextBox { ID = "tbTimeoutSqlServer", CssClass = "form-control" };
        tbConnectionRetry = new TextBox { ID = "tbConnectionRetry", CssClass = "form-control" };
        cbEnableCustomDatabase = new CheckBox { ID = "cbEnableCustomDatabase" };
        cbEnableCompressionSqlServer = new CheckBox { ID = "cbEnableCompressionSqlServer" };

        AddHtml(phSqlServer, "\r\n<div class=\"form-group\">\r\n");
        AddLabel(phSqlServer, tbConnStrSqlServer.ID, "Connection string");
        AddHtml(phSqlServer, "\r\n<div class=\"input-group\">\r\n");
        phSqlServer.Controls.Add(tbConnStrSqlServer);
        AddSelectConnStrButton(phSqlServer, tbConnStrSqlServer.ID);
        AddHtml(phSqlServer, "\r\n</div>\r\n</div>\r\n\r\n<div class=\"form-group\">\r\n");
        AddLabel(phSqlServer, tbTimeoutSqlServer.ID, "Time-out (in seconds)");
        AddHtml(phSqlServer, "\r\n");
        phSqlServer.Controls.Add(tbTimeoutSqlServer);
        AddHtml(phSqlServer, "\r\n</div>\r\n\r\n<div class=\"form-group\">\r\n");
        AddLabel(phSqlServer, tbConnectionRetry.ID, "Connection Retry Interval (in seconds)");
        AddHtml(phSqlServer, "\r\n");
        phSqlServer.Controls.Add(tbConnectionRetry);
        AddHtml(phSqlServer, "\r\n</div>\r\n\r\n<div class=\"form-group\">");
        AddCheckBox(phSqlServer, cbEnableCustomDatabase, "Enable custom database");
        AddHtml(phSqlServer, "</div>\r\n<div class=\"form-group\">");
        AddCheckBox(phSqlServer, cbEnableCompressionSqlServer, "Enable Compression");
        AddHtml(phSqlServer, "</div>\r\n");

        return phSqlServer;
    }

    private PlaceHolder BuildCookieSettings()
    {
        phCookieSettings = new PlaceHolder { ID = "phCookieSettings" };
        ddlUseCookie = new DropDownList { ID = "ddlUseCookie", CssClass = "form-control", AutoPostBack = true };
        ddlUseCookie.Items.Add(new ListItem("Auto Detect", "AutoDetect"));
        ddlUseCookie.Items.Add(new ListItem("Use Cookies", "UseCookies"));
        ddlUseCookie.Items.Add(new ListItem("Use Device Profile", "UseDeviceProfile"));
        ddlUseCookie.Items.Add(new ListItem("Use URI", "UseUri"));

        AddHtml(phCookieSettings, "\r\n<fieldset>\r\n<legend>Cookie Settings</legend>\r\n\r\n<div class=\"form-group\">\r\n");
        AddLabel(phCookieSettings, ddlUseCookie.ID, "Mode");
        AddHtml(phCookieSettings, "\r\n");
        phCookieSettings.Controls.Add(ddlUseCookie);
        AddHtml(phCookieSettings, "\r\n</div>\r\n\r\n");

        phCookieSettings2 = new PlaceHolder { ID = "phCookieSettings2" };
        tbCookieName = new TextBox { ID = "tbCookieName", CssClass = "form-control" };
        tbTimeoutCookie = new TextBox { ID = "tbTimeoutCookie", CssClass = "form-control" };
        AddHtml(phCookieSettings2, "\r\n<div class=\"form-group\">\r\n");
        AddLabel(phCookieSettings2, tbCookieName.ID, "Name");
        AddHtml(phCookieSettings2, "\r\n");
        phCookieSettings2.Controls.Add(tbCookieName);
        AddHtml(phCookieSettings2, "\r\n</div>\r\n\r\n<div class=\"form-group\">\r\n");
        AddLabel(phCookieSettings2, tbTimeoutCookie.ID, "Time-out (in minutes)");
        AddHtml(phCookieSettings2, "\r\n");
        phCookieSettings2.Controls.Add(tbTimeoutCookie);
        AddHtml(phCookieSettings2, "\r\n</div>\r\n\r\n");
        phCookieSettings.Controls.Add(phCookieSettings2);

        phRegenerate = new PlaceHolder { ID = "phRegenerate" };
        cbRegenerate = new CheckBox { ID = "cbRegenerate" };
        AddCheckBox(phRegenerate, cbRegenerate, "Regenerate expired session ID");
        phCookieSettings.Controls.Add(phRegenerate);

        AddHtml(phCookieSettings, "\r\n\r\n</fieldset>\r\n");

        return phCookieSettings;
    }

    private PlaceHolder BuildHostingIdentitySettings()
    {
        phUseHostingIdentity = new PlaceHolder { ID = "phUseHostingIdentity" };
        cbUseHostingIdentity = new CheckBox { ID = "cbUseHostingIdentity" };

        AddHtml(phUseHostingIdentity, "\r\n<div class=\"form-group\">");
        AddCheckBox(phUseHostingIdentity, cbUseHostingIdentity, "Use hosting identity for impersonation");
        AddHtml(phUseHostingIdentity, "</div>\r\n");

        return phUseHostingIdentity;
    }

    private void AddSelectConnStrButton(Control container, string targetId)
    {
        AddHtml(container, "\r\n<span class=\"input-group-btn\">\r\n");
        LinkButton button = new LinkButton { ID = "lbSelectConnStr" + targetId, CssClass = "btn btn-default", Text = "...", CommandArgument = targetId };
        button.Click += lbSelectConnStr_Click;
        container.Controls.Add(button);
        AddHtml(container, "\r\n</span>");
    }

    private static void AddHtml(Control container, string html)
    {
        container.Controls.Add(new LiteralControl(html));
    }

    private static void AddLabel(Control container, string targetId, string text)
    {
        container.Controls.Add(new Label { AssociatedControlID = targetId, Text = text });
    }

    private static void AddCheckBox(Control container, CheckBox checkBox, string text)
    {
        AddHtml(container, "\r\n<div class=\"checkbox\">\r\n<label>\r\n");
        container.Controls.Add(checkBox);
        AddHtml(container, "\r\n" + text + "\r\n</label>\r\n</div>\r\n");
    }
}
