/*
 * Fills a drop-down with the server's configuration backups and, on OK, restores or deletes the
 * selected one according to a mode kept in view state. A caller sets the mode through ActionType,
 * whose setter also rewrites the heading, then calls GetBackups to refill the list. Because the
 * mode lives in view state, btnOK_Click can still read it on the later postback. Restore does not
 * change the server here: it passes the backup name and an encrypted token to the client-side
 * restoreConfiguration script. Delete runs inside the shared error wrapper and reports the result.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;

public partial class web_parts_ModulesOverview_ServerBackupList : WebPartUserControl
{
	protected Literal litTitle;
	protected DropDownList ddlBackups;
	protected Button btnOK;
	protected UpdatePanel updPnlServerBackupList;
	
	protected new System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}
	
	protected new ASP.global_asax ApplicationInstance 
	{
		get { return (ASP.global_asax)Context.ApplicationInstance; }
	}
	
    public void GetBackups()
    {
    	// The list is cleared first so that repeated calls do not add entries a second time.
    	ddlBackups.Items.Clear();
    	
		string[] backups = IIS.GetServerBackups();
		
		foreach(string backup in backups)
		{
			ddlBackups.Items.Add(backup);
		}
    }
    
    public int ActionType
    {
    	// ActionType must be set before it is read, because an unset view state entry is null and
    	// the cast to int then fails.
    	get { return (int)this.ViewState["ActionType"]; }
    	// Each assignment refreshes the title at once, so the heading always matches the last mode
    	// set.
    	set { this.ViewState["ActionType"] = value; SetTitle(); } 
    }
    
    public void SetTitle()
    {
    	var actionType = (BackupActionType)ActionType;
    	string text;
    	switch(actionType)
    	{
    		case BackupActionType.Restore: 	
    			text = "Restore Server Configuration";
    			break;
    		case BackupActionType.Delete:
    			text = "Delete Backup Configuration";
    			break;
    		// Any value other than the two known modes leaves the title empty.
    		default:
    			text = "";
    			break;
    	} 
    	litTitle.Text = text;
    	
    }
    
    void restoreConfiguration()
    {
		// Trimming removes surrounding whitespace from the list value before it is used as the
		// backup name.
		var selectedBackup = ddlBackups.SelectedItem.Value.Trim();
		
		// Server.UrlEncode turns spaces into '+', so "my backup" becomes "my+backup".
		string backupNameEnc = Server.UrlEncode(selectedBackup);
		
		DateTime datetime = DateTime.Now;
		
		var key = datetime.ToString();
		var session_id = Session.SessionID;
		var product_unique_key = System.Configuration.ConfigurationManager.AppSettings["product-unique-key"];
		
		// This token is built the same way as the restart token: time, session id and app setting
		// joined by '|', encrypted, then URL-encoded.
		string encStr = new SimpleAES().Encrypt(String.Format("{0}|{1}|{2}", key, session_id, product_unique_key));
		
		encStr = Server.UrlEncode(encStr);
		
	    ScriptManager.RegisterStartupScript(this.Page,
	        this.GetType(),
	        "RestoreConfiguration",
	        "restoreConfiguration(\"Restored configuration from backup [" + HttpUtility.JavaScriptStringEncode(selectedBackup) + "]\", \"" + HttpUtility.JavaScriptStringEncode(backupNameEnc) + "\", \"" + HttpUtility.JavaScriptStringEncode(encStr) + "\");",
	        true);
	
    }
    
    void deleteConfiguration()
    {
		var selectedBackup = ddlBackups.SelectedItem.Value.Trim();
		
		ActionWithErrorHandling(() => {

			IIS.DeleteServerBackupConfiguration(selectedBackup);
			ShowAppMessageAutoHide("Backup object [" + selectedBackup + "] deleted.");
			
		}, "");
    }
    
    protected void btnOK_Click(object sender, EventArgs e)
    {
    	// An empty list or no selection ends the click here, so the SelectedItem reads that follow
    	// always have an item.
    	if (ddlBackups.Items.Count == 0 || ddlBackups.SelectedIndex == -1)
    		return;
    	
    	var actionType = (BackupActionType)ActionType;
    	
    	switch(actionType)
    	{
    		case BackupActionType.Restore: 	
    			
    			restoreConfiguration();
    			
    			break;
    		case BackupActionType.Delete:
    	
    			deleteConfiguration();
    			
    			break;
    		default:
    			break;
    	} 
    }
}
