/*
 * Handles the action postbacks for the modules overview. Page_Load reads the raw form's event
 * target and argument: the add-backup target creates a named server backup, and otherwise the
 * argument either starts a server restart or ends the response with a 403. A restart encrypts a
 * token built from the current time, the session id and an app setting, URL-encodes it, and passes
 * it to the client-side restartServer script. The restore and delete links switch the backup list
 * control into the matching mode, reload its backups and open the modal that holds it.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;

public class web_parts_ModulesOverview_Actions : WebPartUserControl
{
	protected LinkButton linkBtnAddBackup;
	protected LinkButton linkBtnRestoreBackup;
	protected LinkButton linkbtnDeleteBackup;
	protected web_parts_ModulesOverview_ServerBackupList ServerBackupList;
	
	protected new System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}
	
	protected new ASP.global_asax ApplicationInstance 
	{
		get { return (ASP.global_asax)Context.ApplicationInstance; }
	}
	
    void BeginRestartServer()
    {
    	
    	var datetime = DateTime.Now;
    	
    	var key = datetime.ToString();
    	var session_id = Session.SessionID;
    	var product_unique_key = System.Configuration.ConfigurationManager.AppSettings["product-unique-key"];
    	
    	// The fields are joined with '|' in the order time, session id, app setting, and any code
    	// reading the token must split it in that same order.
    	string encStr = new SimpleAES().Encrypt(String.Format("{0}|{1}|{2}", key, session_id, product_unique_key));
    	
    	encStr = Server.UrlEncode(encStr);
    	
	    // Because the script key "CheckMessage" is fixed, a second call in the same render does
	    // not register the script again.
	    ScriptManager.RegisterStartupScript(this.Page,
	        this.GetType(),
	        "CheckMessage",
	        "restartServer(\"" + encStr + "\");",
	        true);
    }
    
    void SendForbiddenResponse()
    {
		Response.StatusCode = 403;
		// Response.End stops the request here, so nothing after the switch in Page_Load runs.
		Response.End();
    }
    
    
    /// <summary>
    /// Accepts only a single file-name segment: "nightly" passes, but "a/b", whitespace-only text,
    /// "." and ".." all fail.
    /// </summary>
    static bool IsValidBackupName(string name)
    {
    	return !String.IsNullOrWhiteSpace(name)
    		&& name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0
    		&& name != "."
    		&& name != "..";
    }
    
    void AddServerBackup(string backupName)
    {
    	ActionWithErrorHandling(() => {
    		// The name is checked inside the lambda, so a bad name goes through the same error
    		// wrapper as a failed backup call.
    		if (!IsValidBackupName(backupName))
    			throw new ArgumentException("Invalid backup name.", "backupName");
    		IIS.BackupServerConfiguration(backupName);
			// The message holds backslash-escaped quotes, so "nightly" gives Backup object
			// \"nightly\" added.
			ShowAppMessageAutoHide("Backup object \\\"" + backupName + "\\\" added.");
    	}, "");
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {
	    // Only postbacks whose event target starts with "modules-action" are handled here; all
	    // others pass through.
	    if (Request.Form.Count > 0 && Request.Form["__EVENTTARGET"].StartsWith("modules-action"))
	    {
		    var eventArgument = Request.Form["__EVENTARGUMENT"];
		    var eventTarget = Request.Form["__EVENTTARGET"];
			    
	    	// This target is checked before the switch because its argument is the backup name,
	    	// not an action keyword.
	    	if (eventTarget == "modules-action-addbackup")
	    	{
	    		AddServerBackup(eventArgument);
	    		return;
	    	}
		    switch(eventArgument)
		    {
		    	case "restart-server":
		    		
		    		BeginRestartServer();
		    		break;
		    		
		    	case "send-403":
		    		SendForbiddenResponse();
		    		break;
		    	default:
		    		break;
		    }
	    }
    }
    
    protected void linkBtnRestoreBackup_Click(object sender, EventArgs e)
	{
		// ActionType is set before the list loads because its setter also updates the modal's
		// title.
		ServerBackupList.ActionType = (int)BackupActionType.Restore;
		ServerBackupList.GetBackups();
    	OpenModal("ModalBackupList", "modal-server-backuplist", "");
    }
    protected void linkbtnDeleteBackup_Click(object sender, EventArgs e)
    {
		ServerBackupList.ActionType = (int)BackupActionType.Delete;
		ServerBackupList.GetBackups();
    	OpenModal("ModalBackupList", "modal-server-backuplist", "");
    }
}
