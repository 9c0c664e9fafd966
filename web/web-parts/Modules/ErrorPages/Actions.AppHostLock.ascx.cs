/*
 * Runs the action links of the error-pages module. On every load it creates the app-host section
 * lock at most once per page view state, then calls Rebuild. The add and edit handlers record a
 * mode string in shared page view state and force a full postback. The feature-settings handler
 * fills that dialog's controls before it opens its modal.
 */
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.Profile;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Web.Administration;

public partial class web_parts_Modules_ErrorPages_Actions : WebPartUserControl
{
	protected void Page_Load(object sender, EventArgs e)
	{
		
		// can't be tested with a null appHostKeyCreated bool, since it can be true or false
		object objAppHostKeyCreated = CurrentPage.PageViewState["AppHostKeyCreated"];
		
		// The null test, not the stored bool, shows whether the lock step has run, because the
		// stored result may be false.
		if (objAppHostKeyCreated == null) {
			CurrentPage.PageViewState["AppHostKeyCreated"] = CreateAppHostSectionLock();
		}
		

		// A pending Rebuild flag is cleared so it acts only once; Rebuild is called on both
		// branches either way.
		if (this.Page.IsPostBack && CurrentPage.PageViewState["Rebuild"] != null && (bool)CurrentPage.PageViewState["Rebuild"] == true) {
			CurrentPage.PageViewState["Rebuild"] = null;
			Rebuild();
		}
		else Rebuild();
		
	}
	
	
	protected void Page_PreRender(object sender, EventArgs e)
	{
		
	}
	
	
	#region Control events and methods
	
	protected void linkBtnAdd_Click(object sender, EventArgs e)
	{
		// The mode stays in page view state across the full postback, for the add/edit form to
		// read.
		CurrentPage.PageViewState["AddCustomErrorMode"] = "add";
		FullPostBack();
		
	}
	
	protected void linkBtnEdit_Click(object sender, EventArgs e)
	{
		CurrentPage.PageViewState["AddCustomErrorMode"] = "edit";
		FullPostBack();
		
	}
	
	
	protected void linkBtnEditFeature_Click(object sender, EventArgs e)
	{
		FeatureSettings.SetControlValues();
		OpenModal("FeatureSettings", "modal-errorpages-featuresettings", "");
	}
	
	
	#endregion
}
