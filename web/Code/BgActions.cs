/*
 * HTTP handler that runs a background admin action named by query value "a": restarting IIS or
 * restoring a named server configuration backup. It acts only when query value "s" decrypts to a
 * token whose time is under 30 minutes old, whose session id matches the caller's session and
 * whose key matches the "product-unique-key" setting. IRequiresSessionState makes context.Session
 * available for that check.
 */
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Management.Automation;
using System.Text;
using System.Web;
using Microsoft.Web.Administration;

public class BgActions : IHttpHandler, System.Web.SessionState.IRequiresSessionState
{
    void RestartServer()
    {
        using (RunspaceInvoke invoker = new RunspaceInvoke())
        {
            // Runs iisreset through a PowerShell runspace; each returned object's base value is
            // appended as one line of text.
            Collection<PSObject> retValues = invoker.Invoke("invoke-command -scriptblock {iisreset /RESTART}");
            StringBuilder output = new StringBuilder();
            foreach (PSObject value in retValues)
            {
                output.AppendLine(value.BaseObject.ToString());
            }
            string message = output.ToString();

        }
    }

    void RestoreConfiguration(string backupName)
    {
        new ManagedIIS().RestoreServerConfiguration(backupName);
    }

    private bool validationOK(HttpContext context, string s)
    {
        try
        {
            SimpleAES aesProvider = new SimpleAES(); // for encryption
            // Decrypted token is "time|sessionId|key"; a token made 10 minutes ago in the same
            // session with the configured key passes.
            string[] parts = aesProvider.Decrypt(s).Split('|');
            DateTime requestTime = DateTime.Parse(parts[0]);
            string sessionID = parts[1];
            string uniqueKey = parts[2];
            if (DateTime.Now.AddMinutes(-30) < requestTime && sessionID == context.Session.SessionID && uniqueKey == ConfigurationManager.AppSettings["product-unique-key"])
                return true;
            else
                return false;
        }
        catch
        {
            // Missing parts, a bad date, a decrypt failure or absent session all end here as a
            // rejection.
            return false;
        }
    }

    public void ProcessRequest(HttpContext context)
    {
        if (context.Request.QueryString["s"] == null || !validationOK(context, context.Request.QueryString["s"]))
        {
            context.Response.ContentType = "text/plain";
            context.Response.Write("unauthorized");
            return;
        }
        // An action value matching neither case does nothing, and the reply is still OK.
        switch (context.Request.QueryString["a"])
        {
            case "restartiis":
                RestartServer();
                break;
            case "restoreconfiguration":
                RestoreConfiguration(context.Request.QueryString["p"]);
                break;
        }


        context.Response.ContentType = "text/plain";
        context.Response.Write("OK");

    }

    public bool IsReusable
    {
        get
        {
            return false;
        }
    }
}
