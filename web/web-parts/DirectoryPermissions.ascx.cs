/*
 * Shows and edits the Windows file-system access rules of one directory for local machine groups
 * and users. Setting SiteID or FolderPath puts a path into litDirectoryPermissionsPath, reads that
 * directory's rules into the session list AllPermissions, and shows the selected account's allow
 * and deny rights as twelve checkboxes. Account buttons from GetAccounts post back with
 * "DirPermAccountName:name"; Page_Load stores that name in ViewState["SelectedAccount"] and also
 * handles "remove-permissions". The apply button turns the checkboxes into rules written to the
 * directory, then rereads it. Page_PreRender runs after these handlers, so it rebuilds the account
 * lists and checkbox locks from the final state.
 */
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class web_parts_DirectoryPermissions : WebPartUserControl
{
	/// <summary>
	/// One local machine account shown as a button; User is true for users and false for groups,
	/// which decides which list it goes in.
	/// </summary>
	public class PrincipalObject
	{
		public string Name { get; set; }
		public bool User { get; set; }

		public PrincipalObject(string name, bool user)
		{
			this.Name = name;
			this.User = user;
		}
	}

	/// <summary>
	/// One account's rights on the directory, folded into six display flags. Reference is set when
	/// the entry was read from an access rule; AccountName is set only for an account that has no
	/// rule yet.
	/// </summary>
	public class PermissionIdentity
	{
		public IdentityReference Reference { get; set; }
		public string AccountName { get; set; }
		public Permissions PermissionsAllow { get; set; }
		public Permissions PermissionsDeny { get; set; }
		public bool PermissionsAllowInherited { get; set; }
		public bool PermissionsDenyInherited { get; set; }

		/// <summary>
		/// Keeps only the rights that the checkboxes cover, testing each with HasFlag, which needs
		/// every bit of the named right. Broad rights therefore also match the narrow ones they
		/// contain: a Modify rule also has ReadAndExecute, ReadData, Read and Write, so it yields
		/// Modify|ReadExecute|ListFolderContents|Read|Write = 2+4+8+16+32 = 62, and a FullControl
		/// rule yields all six flags.
		/// </summary>
		public PermissionIdentity(FileSystemAccessRule rule)
		{
			this.Reference = rule.IdentityReference;

			StringBuilder sbTemp = new StringBuilder();

			if (rule.FileSystemRights.HasFlag(FileSystemRights.FullControl))
			{
				sbTemp.Append("FullControl, ");
			}

			if (rule.FileSystemRights.HasFlag(FileSystemRights.Modify))
			{
				sbTemp.Append("Modify, ");
			}

			if (rule.FileSystemRights.HasFlag(FileSystemRights.ReadAndExecute))
			{
				sbTemp.Append("ReadExecute, ");
			}

			if (rule.FileSystemRights.HasFlag(FileSystemRights.ReadData))
			{
				sbTemp.Append("ListFolderContents, ");
			}

			if (rule.FileSystemRights.HasFlag(FileSystemRights.Read))
			{
				sbTemp.Append("Read, ");
			}

			if (rule.FileSystemRights.HasFlag(FileSystemRights.Write))
			{
				sbTemp.Append("Write, ");
			}

			// A rule holding none of the six rights, such as one granting only Delete, leaves the
			// result 0 rather than calling Enum.Parse on an empty string.
			Permissions permissions = 0;
			string result = sbTemp.ToString().TrimEnd(", ".ToCharArray());
			if (result.Length > 0)
			{
				// Enum.Parse accepts the comma-separated flag names, e.g. "Read, Write" becomes
				// 16|32 = 48, once TrimEnd has removed the trailing comma and space.
				permissions = (Permissions)Enum.Parse(typeof(Permissions), sbTemp.ToString().TrimEnd(", ".ToCharArray()));
			}

			// Each rule is either allow or deny, so only one of the two masks is filled here;
			// MergeRulePermissions adds the rest.
			if (rule.AccessControlType == AccessControlType.Allow)
			{
				this.PermissionsAllow = permissions;
				if (rule.IsInherited)
				{
					this.PermissionsAllowInherited = true;
				}
			}
			else
			{
				this.PermissionsDeny = permissions;
				if (rule.IsInherited)
				{
					this.PermissionsDenyInherited = true;
				}
			}
		}

		/// <summary>
		/// Empty entry for an account that has no rule on the directory yet; with Reference null,
		/// SetFolderPermissions names the account by AccountName.
		/// </summary>
		public PermissionIdentity(string account)
		{
			this.Reference = null;
			this.PermissionsDeny = 0;
			this.PermissionsAllow = 0;
			this.AccountName = account;
		}

		/// <summary>
		/// Adds another rule of the same account into this entry by ORing the same flag mapping
		/// into the allow or deny mask. The inherited flags stay as the first rule set them.
		/// </summary>
		public void MergeRulePermissions(FileSystemAccessRule rule)
		{
			StringBuilder sbTemp = new StringBuilder();

			if (rule.FileSystemRights.HasFlag(FileSystemRights.FullControl))
			{
				sbTemp.Append("FullControl, ");
			}

			if (rule.FileSystemRights.HasFlag(FileSystemRights.Modify))
			{
				sbTemp.Append("Modify, ");
			}

			if (rule.FileSystemRights.HasFlag(FileSystemRights.ReadAndExecute))
			{
				sbTemp.Append("ReadExecute, ");
			}

			if (rule.FileSystemRights.HasFlag(FileSystemRights.ReadData))
			{
				sbTemp.Append("ListFolderContents, ");
			}

			if (rule.FileSystemRights.HasFlag(FileSystemRights.Read))
			{
				sbTemp.Append("Read, ");
			}

			if (rule.FileSystemRights.HasFlag(FileSystemRights.Write))
			{
				sbTemp.Append("Write, ");
			}

			string result = sbTemp.ToString().TrimEnd(", ".ToCharArray());
			if (result.Length > 0)
			{
				Permissions permission = (Permissions)Enum.Parse(typeof(Permissions), result);
				// A rule that maps to no flags changes neither mask.
				if (rule.AccessControlType == AccessControlType.Allow)
				{
					this.PermissionsAllow |= permission;
				}
				else
				{
					this.PermissionsDeny |= permission;
				}
			}
		}

		/// <summary>
		/// Each value is one bit, and the order matches the checkboxes: cbAllow1/cbDeny1 is
		/// FullControl through cbAllow6/cbDeny6 is Write.
		/// </summary>
		[Flags()]
		public enum Permissions
		{
			FullControl = 1,
			Modify = 2,
			ReadExecute = 4,
			ListFolderContents = 8,
			Read = 16,
			Write = 32
		}
	}

	/// <summary>
	/// Unboxing a missing ViewState entry throws, so the getter works only after the setter has run
	/// on this page's view state.
	/// </summary>
	public long SiteID
	{
		get
		{
			return (long)ViewState["SiteID"];
		}
		set
		{
			ViewState["SiteID"] = value;
			// Setting the site shows the physical path of the site's first virtual directory in
			// its first application and loads that directory's rules.
			Site site = IIS.GetSiteInfo(value);
			SetControlValues(site);
		}
	}

	public string FolderPath
	{
		get
		{
			return (string)ViewState["FolderPath"];
		}
		set
		{
			ViewState["FolderPath"] = value;
			SetControlValues(value);
		}
	}

	/// <summary>
	/// Shortens text to maxLength by keeping maxLength - 3 characters plus the "%hellip%" marker,
	/// e.g. a 40-character name with maxLength 30 keeps 27 characters. The marker is made of
	/// characters that HtmlEncode leaves alone, so GetAccounts can find it and swap in a real
	/// ellipsis after encoding.
	/// </summary>
	private string AddEllipsis(string text, int maxLength)
	{
		string trimmedText = text.Trim();
		if (trimmedText.Length <= maxLength)
		{
			return trimmedText;
		}
		else
		{
			return trimmedText.Substring(0, maxLength - 3).Trim() + "%hellip%";
		}
	}

	/// <summary>
	/// Lists local machine groups and users as buttons in two literals, each sorted by name with
	/// string.Compare.
	/// </summary>
	public void GetAccounts()
	{
		// Puts four buttons in each row div, opening a new row before items 0, 4, 8 and so on and
		// closing the last row after the loop; 9 accounts give rows of 4, 4 and 1, and no accounts
		// give an empty string.
		Func<IEnumerable<PrincipalObject>, string> convertListToRows = (pobjs) =>
		{
			StringBuilder sb = new StringBuilder();

			int i = 0;
			foreach (PrincipalObject po in pobjs)
			{
				if (i % 4 == 0)
				{
					if (i > 0)
					{
						sb.AppendLine("</div>");
					}
					sb.AppendLine("<div class='row margin-top5'>");
				}
				bool selected = this.ViewState["SelectedAccount"] != null && this.ViewState["SelectedAccount"].ToString() == po.Name;
				string accountName = AddEllipsis(po.Name, 30);
				// Only shortened names get a tooltip with the full name. Single quotes are removed
				// because the attribute is single-quoted.
				string title = accountName.Contains("%hellip%") ? "title='" + po.Name.Replace("'", "") + "'" : "";
				accountName = Server.HtmlEncode(accountName).Replace("%hellip%", "&hellip;");
				string classSelected = selected ? " btn-primary" : "";
				// The click posts back to the update panel with "DirPermAccountName:" and the
				// name, which Page_Load splits on ':'. The name is JavaScript-encoded for the
				// string literal, then HTML-encoded because it sits inside an attribute.
				string standard = "<div class='col-md-3'><a href='#' onclick='__doPostBack(\"" + this.updpnl_folder_permissions.ClientID + "\", \"DirPermAccountName:{3}\"); return false;' {1} class='data-dirperm-button btn-xs btn-block{2}'>{0}</a></div>\n";
				sb.AppendFormat(standard, accountName, title, classSelected, Server.HtmlEncode(HttpUtility.JavaScriptStringEncode(po.Name)));
				i++;
			}
			if (i > 0)
			{
				sb.AppendLine("</div>");
			}

			return sb.ToString();
		};

		List<PrincipalObject> sortedList = new List<PrincipalObject>();

		// Machine context, so only accounts local to this server are listed.
		PrincipalContext principalContext = new PrincipalContext(ContextType.Machine);
		using (var searcher = new PrincipalSearcher(new GroupPrincipal(principalContext)))
		{
			List<Principal> list = searcher.FindAll().ToList();
			foreach (GroupPrincipal group in list)
			{
				sortedList.Add(new PrincipalObject(group.Name, false));
			}
		}
		using (var searcher = new PrincipalSearcher(new UserPrincipal(principalContext)))
		{
			List<Principal> list = searcher.FindAll().ToList();
			foreach (UserPrincipal user in list)
			{
				sortedList.Add(new PrincipalObject(user.Name, true));
			}
		}
		sortedList.Sort((PrincipalObject a, PrincipalObject b) =>
		{
			return string.Compare(a.Name, b.Name);
		});

		// With no rules loaded, or with "show all" ticked, every group is listed.
		if (this.AllPermissions == null)
		{
			litGroups.Text = convertListToRows(sortedList.Where(p => p.User == false));
			litUsers.Text = convertListToRows(sortedList.Where(p => p.User == true));
		}
		else
		{
			if (cbShowAllAccounts.Checked)
			{
				litGroups.Text = convertListToRows(sortedList.Where(p => p.User == false));
				litUsers.Text = convertListToRows(sortedList.Where(p => p.User == true));
			}
			else
			{
				// Otherwise groups are filtered to those having a rule, matching either the whole
				// account value or the part after the first backslash (e.g. "BUILTIN\Users"
				// matches "Users"). Users are always listed in full.
				litGroups.Text = convertListToRows(sortedList.Where(p => p.User == false && this.AllPermissions.Where(ap => ap.Reference.Value == p.Name || ap.Reference.Value.Split('\\').Count() > 1 && ap.Reference.Value.Split('\\')[1] == p.Name).Count() > 0));
				litUsers.Text = convertListToRows(sortedList.Where(p => p.User == true));
			}
		}
	}

	/// <summary>
	/// Keeps the checkboxes consistent. A broader right ticks and locks the rights it contains:
	/// FullControl locks 2–6, Modify locks 3–6 and ReadExecute locks 4–5, the same for deny. The
	/// allow cascade runs first because the deny checks below read its results.
	/// </summary>
	public void ToggleCheckboxes()
	{
		// Everything is enabled first so that a lock from the previous request does not stay once
		// its box is cleared.
		this.cbAllow1.Enabled = true;
		this.cbAllow2.Enabled = true;
		this.cbAllow3.Enabled = true;
		this.cbAllow4.Enabled = true;
		this.cbAllow5.Enabled = true;
		this.cbAllow6.Enabled = true;
		this.cbDeny1.Enabled = true;
		this.cbDeny2.Enabled = true;
		this.cbDeny3.Enabled = true;
		this.cbDeny4.Enabled = true;
		this.cbDeny5.Enabled = true;
		this.cbDeny6.Enabled = true;

		if (this.cbAllow1.Checked)
		{
			this.cbAllow2.Checked = true;
			this.cbAllow3.Checked = true;
			this.cbAllow4.Checked = true;
			this.cbAllow5.Checked = true;
			this.cbAllow6.Checked = true;
			this.cbAllow2.Enabled = false;
			this.cbAllow3.Enabled = false;
			this.cbAllow4.Enabled = false;
			this.cbAllow5.Enabled = false;
			this.cbAllow6.Enabled = false;
		}

		if (this.cbAllow2.Checked)
		{
			this.cbAllow3.Checked = true;
			this.cbAllow4.Checked = true;
			this.cbAllow5.Checked = true;
			this.cbAllow6.Checked = true;
			this.cbAllow3.Enabled = false;
			this.cbAllow4.Enabled = false;
			this.cbAllow5.Enabled = false;
			this.cbAllow6.Enabled = false;
		}

		if (this.cbAllow3.Checked)
		{
			this.cbAllow4.Checked = true;
			this.cbAllow5.Checked = true;
			this.cbAllow4.Enabled = false;
			this.cbAllow5.Enabled = false;
		}

		if (this.cbDeny1.Checked)
		{
			this.cbDeny2.Checked = true;
			this.cbDeny3.Checked = true;
			this.cbDeny4.Checked = true;
			this.cbDeny5.Checked = true;
			this.cbDeny6.Checked = true;
			this.cbDeny2.Enabled = false;
			this.cbDeny3.Enabled = false;
			this.cbDeny4.Enabled = false;
			this.cbDeny5.Enabled = false;
			this.cbDeny6.Enabled = false;
		}

		if (this.cbDeny2.Checked)
		{
			this.cbDeny3.Checked = true;
			this.cbDeny4.Checked = true;
			this.cbDeny5.Checked = true;
			this.cbDeny6.Checked = true;
			this.cbDeny3.Enabled = false;
			this.cbDeny4.Enabled = false;
			this.cbDeny5.Enabled = false;
			this.cbDeny6.Enabled = false;
		}

		if (this.cbDeny3.Checked)
		{
			this.cbDeny4.Checked = true;
			this.cbDeny5.Checked = true;
			this.cbDeny4.Enabled = false;
			this.cbDeny5.Enabled = false;
		}

		// A deny box is disabled and cleared when a checked allow box would conflict with it. Deny
		// FullControl conflicts with any allow, and deny Write only with allow Write; e.g. allow
		// Modify (with 3–6 cascaded) disables deny 1 through 6.
		this.cbDeny1.Enabled = !this.cbAllow1.Checked && !this.cbAllow2.Checked && !this.cbAllow3.Checked && !this.cbAllow4.Checked && !this.cbAllow5.Checked && !this.cbAllow6.Checked;
		this.cbDeny2.Enabled = !this.cbAllow2.Checked && !this.cbAllow3.Checked && !this.cbAllow4.Checked && !this.cbAllow5.Checked && !this.cbAllow6.Checked;
		this.cbDeny3.Enabled = !this.cbAllow3.Checked && !this.cbAllow4.Checked && !this.cbAllow5.Checked;
		this.cbDeny4.Enabled = !this.cbAllow3.Checked && !this.cbAllow4.Checked && !this.cbAllow5.Checked;
		this.cbDeny5.Enabled = !this.cbAllow4.Checked && !this.cbAllow5.Checked;
		this.cbDeny6.Enabled = !this.cbAllow6.Checked;
		if (!this.cbDeny1.Enabled)
			this.cbDeny1.Checked = false;
		if (!this.cbDeny2.Enabled)
			this.cbDeny2.Checked = false;
		if (!this.cbDeny3.Enabled)
			this.cbDeny3.Checked = false;
		if (!this.cbDeny4.Enabled)
			this.cbDeny4.Checked = false;
		if (!this.cbDeny5.Enabled)
			this.cbDeny5.Checked = false;
		if (!this.cbDeny6.Enabled)
			this.cbDeny6.Checked = false;
	}

	/// <summary>
	/// Clears all twelve boxes, then ticks them from the entry whose name, after the last
	/// backslash, equals accountName. An empty or unmatched name leaves all boxes clear. If two
	/// domains hold the same short name, the last one wins. AllPermissions must already be loaded.
	/// </summary>
	public void ViewAccountPermissions(string accountName)
	{
		this.cbAllow1.Checked = false;
		this.cbAllow2.Checked = false;
		this.cbAllow3.Checked = false;
		this.cbAllow4.Checked = false;
		this.cbAllow5.Checked = false;
		this.cbAllow6.Checked = false;
		this.cbDeny1.Checked = false;
		this.cbDeny2.Checked = false;
		this.cbDeny3.Checked = false;
		this.cbDeny4.Checked = false;
		this.cbDeny5.Checked = false;
		this.cbDeny6.Checked = false;

		foreach (PermissionIdentity permissionIdentity in this.AllPermissions)
		{
			string currAccount = permissionIdentity.Reference.Value;
			if (currAccount.Contains("\\"))
			{
				currAccount = currAccount.Substring(currAccount.LastIndexOf("\\") + 1);
			}

			if (currAccount == accountName)
			{
				this.cbAllow1.Checked = permissionIdentity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.FullControl);
				this.cbAllow2.Checked = permissionIdentity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.Modify);
				this.cbAllow3.Checked = permissionIdentity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.ReadExecute);
				this.cbAllow4.Checked = permissionIdentity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.ListFolderContents);
				this.cbAllow5.Checked = permissionIdentity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.Read);
				this.cbAllow6.Checked = permissionIdentity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.Write);
				this.cbDeny1.Checked = permissionIdentity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.FullControl);
				this.cbDeny2.Checked = permissionIdentity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.Modify);
				this.cbDeny3.Checked = permissionIdentity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.ReadExecute);
				this.cbDeny4.Checked = permissionIdentity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.ListFolderContents);
				this.cbDeny5.Checked = permissionIdentity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.Read);
				this.cbDeny6.Checked = permissionIdentity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.Write);
			}
		}
	}

	/// <summary>
	/// True when the postback came from one of the twelve checkboxes, compared by UniqueID; a blank
	/// target is never a checkbox.
	/// </summary>
	private bool CheckboxClicked(string eventTarget)
	{
		if (eventTarget == null || eventTarget.Trim().Length == 0)
		{
			return false;
		}

		return eventTarget == cbAllow1.UniqueID || eventTarget == cbAllow2.UniqueID || eventTarget == cbAllow3.UniqueID ||
				eventTarget == cbAllow4.UniqueID || eventTarget == cbAllow5.UniqueID || eventTarget == cbAllow6.UniqueID ||
				eventTarget == cbDeny1.UniqueID || eventTarget == cbDeny2.UniqueID || eventTarget == cbDeny3.UniqueID ||
				eventTarget == cbDeny4.UniqueID || eventTarget == cbDeny5.UniqueID || eventTarget == cbDeny6.UniqueID;
	}

	/// <summary>
	/// Takes the same steps as the folder overload. The path literal must be set before
	/// CheckGroupAndUserPermissions, which reads the path from it.
	/// </summary>
	private void SetControlValues(Site site)
	{
		litDirectoryPermissionsPath.Text = site.Applications[0].VirtualDirectories[0].PhysicalPath;

		ViewState["checkboxclicked"] = false;

		this.CheckGroupAndUserPermissions();
		if (this.ViewState["SelectedAccount"] != null)
		{
			this.ViewAccountPermissions(this.ViewState["SelectedAccount"].ToString().Trim());
		}
		else
		{
			this.ViewAccountPermissions("");
		}
	}

	/// <summary>
	/// Loads a plain folder path. An empty list is stored first, so if the guarded read throws
	/// before its final assignment the session holds no rules, not the previous folder's.
	/// </summary>
	private void SetControlValues(string folderPath)
	{
		litDirectoryPermissionsPath.Text = folderPath;

		ViewState["checkboxclicked"] = false;

		this.AllPermissions = new List<PermissionIdentity>();
		this.ActionWithErrorHandling(() => this.CheckGroupAndUserPermissions(), "");
		if (this.ViewState["SelectedAccount"] != null)
		{
			this.ViewAccountPermissions(this.ViewState["SelectedAccount"].ToString().Trim());
		}
		else
		{
			this.ViewAccountPermissions("");
		}
	}

	/// <summary>
	/// Kept in Session, not ViewState, so every page in the user's session shares one list and the
	/// last directory loaded replaces it.
	/// </summary>
	private List<PermissionIdentity> AllPermissions
	{
		get { return (List<PermissionIdentity>)Session["AllPermissions"]; }
		set { Session["AllPermissions"] = value; }
	}

	/// <summary>
	/// Uses the same short-name match as ViewAccountPermissions but returns the first match, or
	/// null when the account has no rule.
	/// </summary>
	private PermissionIdentity GetPermissionIdentity(string account)
	{
		foreach (PermissionIdentity permissionIdentity in this.AllPermissions)
		{
			string currAccount = permissionIdentity.Reference.Value;
			if (currAccount.Contains("\\"))
			{
				currAccount = currAccount.Substring(currAccount.LastIndexOf("\\") + 1);
			}
			if (currAccount == account)
			{
				return permissionIdentity;
			}
		}
		return null;
	}

	/// <summary>
	/// Replaces the identity's rules on the directory. When Reference is set, it removes that
	/// account's existing rules, then adds at most one allow and one deny rule built from the
	/// flags. When both masks are 0, removing the rules is the only change.
	/// </summary>
	public void SetFolderPermissions(string path, PermissionIdentity identity)
	{
		// Environment variables in the path are expanded before it reaches the file-system API.
		path = Environment.ExpandEnvironmentVariables(path);
		DirectorySecurity fSecurity = Directory.GetAccessControl(path);

		if (identity.Reference != null)
		{
			fSecurity.PurgeAccessRules(identity.Reference);
		}

		FileSystemRights allowFileSystemRights = 0;
		FileSystemRights denyFileSystemRights = 0;

		if (identity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.FullControl))
		{
			allowFileSystemRights = allowFileSystemRights | FileSystemRights.FullControl;
		}
		// ListFolderContents maps back to ReadData, the same bit the rule constructor tests for
		// it, so reading and writing use the same value.
		if (identity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.ListFolderContents))
		{
			allowFileSystemRights = allowFileSystemRights | FileSystemRights.ReadData;
		}
		if (identity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.Modify))
		{
			allowFileSystemRights = allowFileSystemRights | FileSystemRights.Modify;
		}
		if (identity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.Read))
		{
			allowFileSystemRights = allowFileSystemRights | FileSystemRights.Read;
		}
		if (identity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.ReadExecute))
		{
			allowFileSystemRights = allowFileSystemRights | FileSystemRights.ReadAndExecute;
		}
		if (identity.PermissionsAllow.HasFlag(PermissionIdentity.Permissions.Write))
		{
			allowFileSystemRights = allowFileSystemRights | FileSystemRights.Write;
		}

		if (identity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.FullControl))
		{
			denyFileSystemRights = denyFileSystemRights | FileSystemRights.FullControl;
		}
		if (identity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.ListFolderContents))
		{
			denyFileSystemRights = denyFileSystemRights | FileSystemRights.ReadData;
		}
		if (identity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.Modify))
		{
			denyFileSystemRights = denyFileSystemRights | FileSystemRights.Modify;
		}
		if (identity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.Read))
		{
			denyFileSystemRights = denyFileSystemRights | FileSystemRights.Read;
		}
		if (identity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.ReadExecute))
		{
			denyFileSystemRights = denyFileSystemRights | FileSystemRights.ReadAndExecute;
		}
		if (identity.PermissionsDeny.HasFlag(PermissionIdentity.Permissions.Write))
		{
			denyFileSystemRights = denyFileSystemRights | FileSystemRights.Write;
		}

		// ObjectInherit|ContainerInherit with PropagationFlags.None make the rule apply to this
		// folder, its subfolders and its files.
		if (allowFileSystemRights != 0)
		{
			if (identity.Reference != null)
			{
				fSecurity.AddAccessRule(new FileSystemAccessRule(identity.Reference, allowFileSystemRights, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow));
			}
			else
			{
				// An account with no rule yet is passed by name, which FileSystemAccessRule
				// resolves to an NTAccount.
				fSecurity.AddAccessRule(new FileSystemAccessRule(identity.AccountName, allowFileSystemRights, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow));
			}
		}

		if (denyFileSystemRights != 0)
		{
			if (identity.Reference != null)
			{
				fSecurity.AddAccessRule(new FileSystemAccessRule(identity.Reference, denyFileSystemRights, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Deny));
			}
			else
			{
				fSecurity.AddAccessRule(new FileSystemAccessRule(identity.AccountName, denyFileSystemRights, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Deny));
			}
		}

		// Nothing reaches disk until the changed DirectorySecurity is written back here.
		Directory.SetAccessControl(path, fSecurity);
	}

	/// <summary>
	/// Removes every rule the directory's own access list holds for this account. Reference is
	/// never null here, because callers pass entries read from rules.
	/// </summary>
	private void RemovePermissions(string path, PermissionIdentity identity)
	{
		path = Environment.ExpandEnvironmentVariables(path);
		DirectorySecurity fSecurity = Directory.GetAccessControl(path);

		fSecurity.PurgeAccessRules(identity.Reference);

		Directory.SetAccessControl(path, fSecurity);
	}

	/// <summary>
	/// Rebuilds AllPermissions from the directory in litDirectoryPermissionsPath. It includes
	/// inherited rules and uses NTAccount names, so Reference.Value reads as "DOMAIN\name".
	/// </summary>
	private void CheckGroupAndUserPermissions()
	{
		string path = this.litDirectoryPermissionsPath.Text;
		path = Environment.ExpandEnvironmentVariables(path);

		DirectorySecurity access = Directory.GetAccessControl(path);
		AuthorizationRuleCollection rules = access.GetAccessRules(true, true, typeof(NTAccount));

		List<PermissionIdentity> allIdentities = new List<PermissionIdentity>();
		foreach (FileSystemAccessRule rule in rules)
		{
			// Inherit-only rules apply only to children, not to this folder, so they are left out
			// of what the folder shows.
			if (rule.PropagationFlags != PropagationFlags.InheritOnly)
			{
				// IdentityReference's == compares account values, so several rules for one account
				// become one entry. For example, an inherited allow Read plus an explicit allow
				// Write give 8+16+32 = 56.
				if (allIdentities.FindIndex(r => r.Reference == rule.IdentityReference) > -1)
				{
					allIdentities.Single(r => r.Reference == rule.IdentityReference).MergeRulePermissions(rule);
				}
				else
				{
					allIdentities.Add(new PermissionIdentity(rule));
				}
			}
		}

		this.AllPermissions = allIdentities;
	}

	/// <summary>
	/// Handles the update panel's custom postbacks before any control events: selecting an account,
	/// removing its rules, and noting a checkbox change.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		if (Request.Form.AllKeys.Count() > 0)
		{
			string eventTarget = Request.Form["__EVENTTARGET"];
			string eventArg = Request.Form["__EVENTARGUMENT"];

			// Any panel postback hides the unapplied-changes warning again; only a checkbox
			// postback sets it.
			if (eventTarget != null && eventTarget == this.updpnl_folder_permissions.ClientID)
			{
				// A name that itself contains ':' splits into more than two parts and is ignored.
				string[] split = eventArg.Split(':');
				if (split.Length == 2 && split[0] == "DirPermAccountName")
				{
					this.ViewState["SelectedAccount"] = split[1];

					this.ViewAccountPermissions(split[1]);
				}

				// Removing is refused when the account has no entry, so nothing is written for it.
				if (eventArg == "remove-permissions" && this.ViewState["SelectedAccount"] != null)
				{
					this.ActionWithErrorHandling(() =>
					{
						string account = this.ViewState["SelectedAccount"].ToString().Trim();
						PermissionIdentity pi = this.GetPermissionIdentity(account);
						if (pi != null)
						{
							this.RemovePermissions(this.litDirectoryPermissionsPath.Text.Trim(), pi);
							this.CheckGroupAndUserPermissions();
							this.Alert("Successfully removed permissions for account [" + account + "]", "Application Message");
						}
						else
						{
							this.Alert("Cannot remove permissions as there aren't any permissions for account [" + account + "]", "Application Message");
						}
					}, "");
				}

				this.ViewState["checkboxclicked"] = false;
			}
			if (this.CheckboxClicked(eventTarget))
			{
				this.ViewState["checkboxclicked"] = true;
			}
		}

		// Registered on every request, including partial postbacks, so the client-side setup runs
		// again after each panel refresh.
		ScriptManager.RegisterStartupScript(this.Page, GetType(), "directoryPermissions_load", "directoryPermissions_load();", true);
	}
	/// <summary>
	/// Runs after Page_Load and button handlers, so the account lists and checkbox locks use the
	/// rules as they are after any change.
	/// </summary>
	protected void Page_PreRender(object sender, EventArgs e)
	{
		this.GetAccounts();
		this.ToggleCheckboxes();
		// The warning shows only while checkbox edits are not yet applied.
		this.phAlert.Visible = this.ViewState["checkboxclicked"] != null && (bool)this.ViewState["checkboxclicked"];
		this.phAccountPermissions.Visible = this.ViewState["SelectedAccount"] != null && this.ViewState["SelectedAccount"].ToString().Trim().Length > 0;
		if (this.phAccountPermissions.Visible)
		{
			// The name is HTML-encoded because it comes from a postback argument.
			string account = Server.HtmlEncode(this.ViewState["SelectedAccount"].ToString().Trim());
			this.litAccount.Text = account;
			this.litWarning.Text = "<strong>Warning!</strong> Permissions have been changed. Remember to apply changes to Account.";
		}
	}

	/// <summary>
	/// Writes the ticked boxes as the selected account's full set of rights. With no account
	/// selected it does nothing.
	/// </summary>
	protected void btnApplyPermissions_Click(object sender, EventArgs e)
	{
		if (this.ViewState["SelectedAccount"] == null)
		{
			return;
		}

		string account = this.ViewState["SelectedAccount"].ToString().Trim();
		string path = this.litDirectoryPermissionsPath.Text.Trim();

		// A missing entry means the account has no rule yet, so a name-only entry is made, to be
		// turned into a rule by SetFolderPermissions.
		PermissionIdentity pid = this.GetPermissionIdentity(account);
		if (pid == null)
		{
			pid = new PermissionIdentity(account);
		}

		// The masks are cleared before being rebuilt, so unticked rights are dropped, not kept.
		// With Modify ticked, ToggleCheckboxes has also ticked 3–6, giving 62, which maps back to
		// FileSystemRights.Modify because Modify already contains the other rights.
		pid.PermissionsAllow = 0;
		pid.PermissionsDeny = 0;

		if (this.cbAllow1.Checked)
		{
			pid.PermissionsAllow = pid.PermissionsAllow | PermissionIdentity.Permissions.FullControl;
		}
		if (this.cbAllow2.Checked)
		{
			pid.PermissionsAllow = pid.PermissionsAllow | PermissionIdentity.Permissions.Modify;
		}
		if (this.cbAllow3.Checked)
		{
			pid.PermissionsAllow = pid.PermissionsAllow | PermissionIdentity.Permissions.ReadExecute;
		}
		if (this.cbAllow4.Checked)
		{
			pid.PermissionsAllow = pid.PermissionsAllow | PermissionIdentity.Permissions.ListFolderContents;
		}
		if (this.cbAllow5.Checked)
		{
			pid.PermissionsAllow = pid.PermissionsAllow | PermissionIdentity.Permissions.Read;
		}
		if (this.cbAllow6.Checked)
		{
			pid.PermissionsAllow = pid.PermissionsAllow | PermissionIdentity.Permissions.Write;
		}

		if (this.cbDeny1.Checked)
		{
			pid.PermissionsDeny = pid.PermissionsDeny | PermissionIdentity.Permissions.FullControl;
		}
		if (this.cbDeny2.Checked)
		{
			pid.PermissionsDeny = pid.PermissionsDeny | PermissionIdentity.Permissions.Modify;
		}
		if (this.cbDeny3.Checked)
		{
			pid.PermissionsDeny = pid.PermissionsDeny | PermissionIdentity.Permissions.ReadExecute;
		}
		if (this.cbDeny4.Checked)
		{
			pid.PermissionsDeny = pid.PermissionsDeny | PermissionIdentity.Permissions.ListFolderContents;
		}
		if (this.cbDeny5.Checked)
		{
			pid.PermissionsDeny = pid.PermissionsDeny | PermissionIdentity.Permissions.Read;
		}
		if (this.cbDeny6.Checked)
		{
			pid.PermissionsDeny = pid.PermissionsDeny | PermissionIdentity.Permissions.Write;
		}

		// After writing, the rules are reread so the session list and lists match the directory.
		this.ActionWithErrorHandling(() =>
		{
			this.SetFolderPermissions(path, pid);
			this.CheckGroupAndUserPermissions();
			this.Alert("Successfully changed permissions for account [" + account + "]", "Application Message");
		}, "");

		// Reset so the unapplied-changes warning is hidden after applying.
		this.ViewState["checkboxclicked"] = false;
	}
}
