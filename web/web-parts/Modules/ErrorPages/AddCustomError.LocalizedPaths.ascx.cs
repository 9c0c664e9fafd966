/*
 * Backs the dialog that adds or edits one custom HTTP error entry. SetControlValues resets the
 * form, then fills it from the query string, from hfLocalizedFilePath and from the matching entry
 * returned by ErrorPages.GetConfigurationHttpErrors. cbClientLanguage_CheckedChanged looks in the
 * chosen file's folder for a variant matching the browser's language; if none is found, it sets a
 * tooltip and clears the CustomError.ShowLastStep session flag. The link buttons fill and open the
 * file browser and localized-path dialogs. btnOK_Click validates the status code, target and
 * response mode before saving and closing the modal.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using Microsoft.Web.Administration;


public partial class web_parts_Modules_ErrorPages_AddCustomError : WebPartUserControl {

	/// <summary>
	/// When non-empty, SetControlValues stops after its initial reset and leaves the rest of the
	/// form alone. linkBtnSetLocal_Click passes this value to SetLocalizedPath.
	/// </summary>
	protected System.Web.UI.WebControls.HiddenField hfLocalizedPrefix;

	/// <summary>
	/// When set, its file name supplies the example status code, and its path overrides the file
	/// path and absolute URL fields.
	/// </summary>
	protected System.Web.UI.WebControls.HiddenField hfLocalizedFilePath;

	protected System.Web.UI.WebControls.Literal litTitle;

	protected System.Web.UI.WebControls.TextBox tbStatusCode;

	protected System.Web.UI.WebControls.RadioButton rbStaticFile;

	protected System.Web.UI.WebControls.PlaceHolder phRb1;

	protected System.Web.UI.WebControls.TextBox tbCustomErrorFilePath;

	protected System.Web.UI.WebControls.LinkButton linkBtnFile;

	protected System.Web.UI.WebControls.LinkButton linkBtnSetLocal;

	protected System.Web.UI.WebControls.CheckBox cbClientLanguage;

	protected System.Web.UI.WebControls.RadioButton rbExecuteUrl;

	protected System.Web.UI.WebControls.PlaceHolder phRb2;

	protected System.Web.UI.WebControls.TextBox tbUrl;

	protected System.Web.UI.WebControls.RadioButton rbRespond302;

	protected System.Web.UI.WebControls.PlaceHolder phRb3;

	protected System.Web.UI.WebControls.TextBox tbAbsoluteUrl;

	protected System.Web.UI.WebControls.Button btnOK;

	protected System.Web.UI.UpdatePanel updPnl;

	/// <summary>
	/// Profile and ApplicationInstance only cast the current context's profile and application
	/// objects to their typed forms.
	/// </summary>
	protected System.Web.Profile.DefaultProfile Profile {
		get {
			return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
		}
	}
	
	protected ASP.global_asax ApplicationInstance {
		get {
			return ((ASP.global_asax)(this.Context.ApplicationInstance));
		}
	}

	protected ASP.web_parts_modules_errorpages_setlocalizedpath_ascx SetLocalizedPath;
	
	public void SetControlValues() {
		int i;
		string[] strArray;
		string httpPath = null;
		string exampleFileName = null;
		// Example status code used in hints and lookups. It stays 500 unless the configuration,
		// the hidden path or the StatusCode query value supplies another.
		int exampleStatusCode = 500;
		Dictionary<string,string> dict;
		string filePath;
		string hintText;

		// Every call first resets the title, status code and panels to the static-file layout
		// before anything else is filled in.
		litTitle.Text = (string) HttpContext.GetGlobalResourceObject("ErrorPages", "AddCustomErrorLblTitle2");
		tbStatusCode.Text = "";
		rbStaticFile.Checked = true;
		phRb2.Visible = false;
		phRb3.Visible = false;

		if (hfLocalizedPrefix.Value == "") {
			if (HttpContext.Current.Request.QueryString["ConfigFilePath"] != null) {
				ErrorPages ep = new ErrorPages(HttpContext.Current.Request.QueryString["ConfigFilePath"]);
				// Each '/' segment of SelectItem is unescaped separately after '+' is written as
				// %2B, so a plus survives as a plus: a+b%20c becomes a+b c.
				strArray = HttpContext.Current.Request.QueryString["SelectItem"].Split(new char[]{'/'});
				for (i=0; i<strArray.Length; i++) {
					strArray[i] = System.Uri.UnescapeDataString(strArray[i].Replace("+", "%2B"));
				}
				httpPath = String.Join("/", strArray);
				ErrorPages.ErrorCode item;
				i = 0;
				// Only the first error code's StatusCode is kept; later entries are counted but
				// ignored. With no codes, the 500 default stays.
				foreach (ErrorPages.ErrorCode err_loopVariable in ep.ErrorCodes) {
					item = err_loopVariable;
					if (i == 0) {
						exampleStatusCode = item.StatusCode;
					}
					i++;
				}
				litTitle.Text = (string) HttpContext.GetGlobalResourceObject("ErrorPages", "AddCustomErrorLblTitle1");
			}

			if (hfLocalizedFilePath.Value != "") {
				exampleFileName = System.IO.Path.GetFileName(hfLocalizedFilePath.Value);
				// A name of exactly two dot-separated parts with an integer first part sets the
				// example: 404.htm gives 404, while 404.1.htm or page.htm leave it unchanged.
				if (exampleFileName.Contains(".")) {
					strArray = exampleFileName.Split(new char[]{'.'});
					if ((strArray.Length == 2) && IntegerValidator.IsIntegerString(strArray[0])) {
						exampleStatusCode = Convert.ToInt32(strArray[0]);
					}
				}
			} else if (HttpContext.Current.Request.QueryString["StatusCode"] != null) {
				// The StatusCode value must be an integer string, since Convert.ToInt32 throws a
				// FormatException otherwise.
				exampleStatusCode = Convert.ToInt32(HttpContext.Current.Request.QueryString["StatusCode"]);
			} else {
				// The placeholder shows the example only when neither a localized path nor a
				// StatusCode value is given.
				tbStatusCode.Attributes["placeholder"] = exampleStatusCode.ToString();
			}

			filePath = (string) HttpContext.GetGlobalResourceObject("ErrorPages", "AddCustomErrorLblFilePath");
			hintText = (string) HttpContext.GetGlobalResourceObject("ErrorPages", "AddCustomErrorLblFilePathExample");
			if (exampleFileName != null) {
				// With example 404, file 404.htm and label L, the hint starts with "L:
				// .../404-errorpages/404.htm", followed by a line break and the generic example
				// text.
				hintText = filePath + ": .../" + exampleStatusCode.ToString() + "-errorpages/" + exampleFileName + "\r\n" + hintText;
			}

			tbCustomErrorFilePath.Attributes["title"] = hintText;
			linkBtnSetLocal.Visible = true;
			cbClientLanguage.Text = (string) HttpContext.GetGlobalResourceObject("ErrorPages", "AddCustomErrorLblClientLang1");
			dict = new Dictionary<string,string>();
			// With a ConfigFilePath, the entry is looked up by the decoded SelectItem path;
			// otherwise it is looked up by the example status code as text.
			if (HttpContext.Current.Request.QueryString["ConfigFilePath"] != null) {
				dict = ErrorPages.GetConfigurationHttpErrors(HttpContext.Current.Request.QueryString["ConfigFilePath"], httpPath, false);
			} else {
				dict = ErrorPages.GetConfigurationHttpErrors(null, exampleStatusCode.ToString(), false);
			}

			// Only entries in Custom error mode refill the form. Detailed and DetailedLocalOnly
			// entries, and entries not found, keep the reset layout.
			if (dict["found"] == "True") {
				switch (dict["errormode"]) {
					case "Custom":
						if (dict["responsemode"] == "File") {
							// A File entry is shown only when exists is True. The set-local link
							// is then hidden if the path holds no localized part.
							if (dict["exists"] == "True") {
								tbStatusCode.Text = dict["statuscode"];
								rbStaticFile.Checked = true;
								phRb2.Visible = false;
								tbCustomErrorFilePath.Text = dict["path"];
								if (CurrentPage.ErrorPagesLocalizeDirectoryApi.ContainsLocalizedPath(dict["path"]) == false) {
									linkBtnSetLocal.Visible = false;
								}
								// The stored flag is compared in lower case: true, on and yes
								// check the box, and anything else clears it.
								cbClientLanguage.Checked = ((dict["trygenerateclientresponse"].ToLower() == "true") || (dict["trygenerateclientresponse"].ToLower() == "on") || (dict["trygenerateclientresponse"].ToLower() == "yes")) ? true : false;
							}
						} else if ((dict["responsemode"] == "ExecuteURL")) {
							// ExecuteURL and Redirect entries hide the static-file panel, show
							// their own panel, and put the stored path into the URL or absolute
							// URL box.
							tbStatusCode.Text = dict["statuscode"];
							rbStaticFile.Checked = false;
							rbExecuteUrl.Checked = true;
							phRb1.Visible = false;
							phRb2.Visible = true;
							tbUrl.Text = dict["path"];
						} else if ((dict["responsemode"] == "Redirect")) {
							tbStatusCode.Text = dict["statuscode"];
							rbStaticFile.Checked = false;
							rbRespond302.Checked = true;
							phRb1.Visible = false;
							phRb3.Visible = true;
							tbAbsoluteUrl.Text = dict["path"];
						}
						break;
					case "Detailed":
						break;
					case "DetailedLocalOnly":
						break;
				}
			}

			// The tooltip names the example code, which may differ from the status code just
			// filled in from the configuration.
			tbStatusCode.Attributes["title"] = (string) HttpContext.GetGlobalResourceObject("ErrorPages", "AddCustomErrorLblStatusCode") + ": " + exampleStatusCode.ToString();
			// A localized path chosen elsewhere wins over the configured path, and its HTTP form
			// from PhysicalToHttpPath fills the absolute URL.
			if (hfLocalizedFilePath.Value != "") {
				tbCustomErrorFilePath.Text = hfLocalizedFilePath.Value;
				tbAbsoluteUrl.Text = ErrorPages.PhysicalToHttpPath(hfLocalizedFilePath.Value, "");
			}
		}
	}

	/// <summary>
	/// Acts only when the box becomes checked; unchecking does nothing. It builds candidate file
	/// names from the chosen path, looks for one among the files in that path's folder, and reports
	/// through the tooltip and session flag when none matches.
	/// </summary>
	protected void cbClientLanguage_CheckedChanged(object sender, System.EventArgs e) {
		int i;
		string[] arLines;
		string str;
		string[] strArray;
		string x;
		bool arFileFound;
		string arFilePath;
		List<string> arPrefixes;
		int arIndex;
		string[] arFileNames;
		string arSelectedLocale;
		string arFirstValidLocale;
		string[] aBrowserArray;

		if (cbClientLanguage.Checked) {
			// Only the text before the first colon of each message resource is used, with the
			// colon added back.
			strArray = ((string) HttpContext.GetGlobalResourceObject("ErrorPages", "AddCustomErrorErrMsgClientLang")).Split(new char[]{':'});
			arLines = new string[2];
			arLines[0] = strArray[0] + ":";

			if (HttpContext.Current.Request.Browser.Browser != null) {
				// The second line names the browser and its version, or Unknown when no browser
				// name is known.
				arLines[1] = "  " + HttpContext.Current.Request.Browser.Browser + " " + HttpContext.Current.Request.Browser.Version;
			} else {
				arLines[1] = "  Unknown";
			}

			strArray = ((string) HttpContext.GetGlobalResourceObject("ErrorPages", "AddCustomErrorErrMsgClientLang2")).Split(new char[]{':'});
			str = String.Join(" ", arLines) + strArray[0] + ": ";
			arFileFound = false;
			arFilePath = tbCustomErrorFilePath.Text;

			// An empty file path skips the search, so arFileFound stays false and the not-found
			// message is set.
			if (!((String.IsNullOrEmpty(arFilePath)))) {
				arPrefixes = new List<string>();
				arIndex = 0;
				while (((arIndex + 1) < CurrentPage.Application.AllKeys.Length)) {
					string locale;
					foreach (string err_loopVariable in ((NameValueCollection)CurrentPage.Application["ERRORPAGES_LOCALES"]).AllKeys) {
						locale = err_loopVariable;
						// Each candidate is the base name, a hyphen, the locale value and the
						// extension: 404.htm with locale value de-DE gives 404-de-DE.htm.
						arPrefixes.Add(System.IO.Path.GetFileNameWithoutExtension(arFilePath) + "-" + ((NameValueCollection)CurrentPage.Application["ERRORPAGES_LOCALES"])[locale] + System.IO.Path.GetExtension(arFilePath));
					}
					arIndex++;
				}
				// The en-US name always goes last, where a matched browser locale may replace it
				// below.
				arPrefixes.Add(System.IO.Path.GetFileNameWithoutExtension(arFilePath) + "-en-US" + System.IO.Path.GetExtension(arFilePath));

				if (HttpContext.Current.Request.UserLanguages != null) {
					arFileNames = System.IO.Directory.GetFiles(ErrorPages.GetPhysicalFolderFromFile(tbCustomErrorFilePath.Text));
					arSelectedLocale = "";
					arFirstValidLocale = "";
					// Picks the first preferred language whose tag is longer than one character
					// after any ;q= weight is cut off and it is lowercased. For example,
					// de-DE;q=0.8 gives de-de, and the search stops there.
					foreach (string err_loopVariable in HttpContext.Current.Request.UserLanguages) {
						x = err_loopVariable;
						aBrowserArray = x.ToLower().Split(new char[]{';'});
						if (aBrowserArray[0].Length > 1) {
							if (String.IsNullOrEmpty(arFirstValidLocale)) {
								arFirstValidLocale = aBrowserArray[0];
							}
							break;
						}
					}

					if (!((String.IsNullOrEmpty(arFirstValidLocale)))) {
						if (((String.IsNullOrEmpty(arFirstValidLocale)) != true)) {
							if (CurrentPage.ErrorPagesLocalizeDirectoryApi.IsInvariantCultureLocale(arFirstValidLocale) == false) {
								// The neutral-locale table is keyed by the whole first
								// UserLanguages entry in lower case. A miss leaves
								// arSelectedLocale empty.
								if (CurrentPage.Application[("ERRORPAGES_LOCALES_NEUTRAL:" + arFirstValidLocale)] != null) {
									arSelectedLocale = ((NameValueCollection)CurrentPage.Application[("ERRORPAGES_LOCALES_NEUTRAL:" + arFirstValidLocale)])[HttpContext.Current.Request.UserLanguages[0].ToLower()];
								}
							}

							// A non-empty, non-invariant selected locale replaces the en-US
							// fallback, which is the last list entry.
							if ((!((String.IsNullOrEmpty(arSelectedLocale))) && (CurrentPage.ErrorPagesLocalizeDirectoryApi.IsInvariantCultureLocale(arSelectedLocale) == false))) {
								arPrefixes.RemoveAt((arPrefixes.Count - 1));
								arPrefixes.Add(System.IO.Path.GetFileNameWithoutExtension(arFilePath) + "-" + arSelectedLocale + System.IO.Path.GetExtension(arFilePath));
							}
						}
					}

					// Files are scanned in GetFiles order, and the search ends at the first path
					// containing any candidate. The text after the base name and its hyphen is
					// appended, so 404-de-DE.htm adds "de-DE.htm, ".
					for (i=0; i<(arFileNames.Length); i++) {
						arFileFound = false;
						foreach (string err_loopVariable in arPrefixes) {
							x = err_loopVariable;
							if (arFileNames[i].Contains(x)) {
								str += arFileNames[i].Substring((arFileNames[i].IndexOf(System.IO.Path.GetFileNameWithoutExtension(arFilePath)) + System.IO.Path.GetFileNameWithoutExtension(arFilePath).Length + 1)) + ", ";
								arFileFound = true;
								break;
							}
						}
						if (arFileFound) break;
					}
				}
			}

			// On no match, the tooltip joins three parts with spaces: the first message part up to
			// its colon, an empty middle part, and the third message.
			if (arFileFound == false) {
				strArray = str.Split(new char[]{':'});
				arLines = new string[3];
				arLines[0] = strArray[0] + ":";
				arLines[1] = "";
				arLines[2] = ((string) HttpContext.GetGlobalResourceObject("ErrorPages", "AddCustomErrorErrMsgClientLang3"));
				cbClientLanguage.ToolTip = String.Join(" ", arLines);
				CurrentPage.Session["CustomError.ShowLastStep"] = false;
			}
		}
	}

	protected void linkBtnFile_Click(object sender, System.EventArgs e) {
		// The shared file browser control gets its caller type and values before its modal is
		// opened.
		ASP.web_parts_filebrowser_ascx o = (ASP.web_parts_filebrowser_ascx) CurrentPage.SharedControl;
		o.CallerType = "AddCustomError";
		o.SetControlValues();
		OpenModal("FileBrowser", "modal-file-browser", "");
	}

	protected void linkBtnSetLocal_Click(object sender, System.EventArgs e) {
		// The current prefix and file path go to the localized-path dialog before its modal opens.
		SetLocalizedPath.SetControlValues(hfLocalizedPrefix.Value, tbCustomErrorFilePath.Text);
		OpenModal("SetLocalizedPath", "modal-errorpages-setlocalizedpath", "");
	}

	/// <summary>
	/// Checks run in a fixed order, and each failure shows one alert and returns: page validators,
	/// status code, static file path, absolute URL, then execute URL. The entry is written only
	/// when the query string has no ConfigFilePath.
	/// </summary>
	protected void btnOK_Click(object sender, System.EventArgs e) {
		string m, ddsPath, filePath, responseMode, attrVal;
		object value;
		int statusCode = 0;
		Dictionary<string,string> dict;
		XmlNode node;
		List<string> tokens;
	
		if (HttpContext.Current.Request.QueryString["ConfigFilePath"] != null) {
			// Decoded the same way as SelectItem, so '+' is kept as a literal plus.
			m = System.Uri.UnescapeDataString(HttpContext.Current.Request.QueryString["ConfigFilePath"].Replace("+", "%2B"));
		} else {
			m = null;
		}
        
		this.Page.Validate();
		// When page validators fail, the handler ends without an alert of its own.
		if (!this.Page.IsValid) {
			return;
		}

		if (tbStatusCode.Text == "") {
			Alert((string) HttpContext.GetGlobalResourceObject("ErrorPages", "ErrMsgEnterStatusCode"), "Application Message");
			return;
		} else {
			// A value with a dot must be two integer parts, and the part after the dot is dropped:
			// 404.2 gives 404, while 404.x or 4.0.4 give 0. Zero always triggers the integer
			// alert, so 0 itself is refused as well.
			if (tbStatusCode.Text.Contains(".") == true) {
				tokens = new List<string>();
				tokens.AddRange(tbStatusCode.Text.Split(new char[]{'.'}));
				if ((tokens.Count != 2) || !((IntegerValidator.IsIntegerString(tokens[0]) && IntegerValidator.IsIntegerString(tokens[1])))) {
					statusCode = 0;
				} else {
					statusCode = Convert.ToInt32(tokens[0]);
				}
			} else {
				if (IntegerValidator.IsIntegerString(tbStatusCode.Text) == false) {
					statusCode = 0;
				} else {
					statusCode = Convert.ToInt32(tbStatusCode.Text);
				}
			}
            
			if (statusCode == 0) {
				Alert((string) HttpContext.GetGlobalResourceObject("ErrorPages", "ErrMsgStatusCodeMustBeAnInteger"), "Application Message");
				return;
			}
		}

		// A non-empty result from FindDynamicDeploymentVariableEx skips the file-existence check
		// and becomes the stored path.
		ddsPath = CurrentPage.ErrorPagesLocalizeDirectoryApi.FindDynamicDeploymentVariableEx(tbCustomErrorFilePath.Text);
		if (rbStaticFile.Checked && ddsPath.Length == 0) {
			if (String.IsNullOrEmpty(tbCustomErrorFilePath.Text.Trim())) {
				Alert((string) HttpContext.GetGlobalResourceObject("ErrorPages", "ErrMsgEnterFilePath"), "Application Message");
				return;
			} else {
				// Environment variables are expanded only in a non-rooted path, such as
				// %SystemDrive%\inetpub\404.htm. The expanded form is used only for the existence
				// check; the text as typed is what gets stored.
				filePath = ((System.IO.Path.IsPathRooted(tbCustomErrorFilePath.Text) == false) ? Environment.ExpandEnvironmentVariables(tbCustomErrorFilePath.Text) : tbCustomErrorFilePath.Text);
			}
			if (System.IO.File.Exists(filePath) == false) {
				Alert((string) HttpContext.GetGlobalResourceObject("ErrorPages", "ErrMsgEnterValidFilePath"), "Application Message");
				return;
			}
		}

		if (rbRespond302.Checked && tbAbsoluteUrl.Text == "") {
			Alert((string) HttpContext.GetGlobalResourceObject("ErrorPages", "ErrMsgEnterAbsoluteUrl302"), "Application Message");
			return;
		} else {
			if (ddsPath.StartsWith("http://")) {
				Alert((string) HttpContext.GetGlobalResourceObject("ErrorPages", "ErrMsgAbsolutUrlNotSupported"), "Application Message");
				return;
			} else if (!((String.IsNullOrEmpty(ddsPath)))) {
				if (!(ddsPath.StartsWith("/"))) {
					ddsPath = "/" + ddsPath;
				} else if (ddsPath.EndsWith("/")) {
					ddsPath = ddsPath.TrimEnd(new char[]{'/'});
				}
			}
		}

		if (rbStaticFile.Checked) {
			responseMode = "File";
			if (ddsPath.Length == 0) {
				ddsPath = tbCustomErrorFilePath.Text;
			}
		} else if (rbExecuteUrl.Checked) {
			responseMode = "ExecuteURL";
			if (tbUrl.Text == "") {
				Alert((string) HttpContext.GetGlobalResourceObject("ErrorPages", "ErrMsgEnterExecuteUrl"), "Application Message");
				return;
			}
            
			ddsPath = CurrentPage.ErrorPagesLocalizeDirectoryApi.FindDynamicDeploymentVariableEx(tbUrl.Text);
			if (ddsPath.Length == 0) {
				// Without a variable, the URL must avoid every listed character and start with a
				// slash. A variable in the URL skips both checks.
				foreach (char err_loopVariable in "*%<>?&:;\'\"\\+,!#$^|`{}[]()='".ToCharArray()) {
					string ch = err_loopVariable.ToString();
					if ((tbUrl.Text.Contains(ch))) {
						string errMsgInvalidUrl = (string) HttpContext.GetGlobalResourceObject("ErrorPages", "ErrMsgInvalidUrl");
						// Backslashes in the message are doubled and double quotes become &quot;
						// before the message is passed to Alert.
						errMsgInvalidUrl = errMsgInvalidUrl.Replace(@"\", @"\\").Replace(@"""", @"&quot;");
						Alert(errMsgInvalidUrl, "Application Message");
						return;
					}
				}

				if (tbUrl.Text.StartsWith("/") != true) {
					Alert((string) HttpContext.GetGlobalResourceObject("ErrorPages", "ErrMsgEnterRelativeUrlStartingWithSlash"), "Application Message");
					return;
				}
			}
            
			// The stored target is always the URL as typed, with trailing slashes removed:
			// /errors/ becomes /errors.
			ddsPath = tbUrl.Text;
			if (ddsPath.EndsWith("/")) {
				ddsPath = ddsPath.TrimEnd(new char[]{'/'});
			}
		} else {
			responseMode = "Redirect";
			// Redirect stores the absolute URL exactly as entered.
			ddsPath = tbAbsoluteUrl.Text;
		}

		if ((m == null)) {
			value = ErrorPages.GetConfigurationHttpErrors(null, statusCode.ToString(), false);
			if (typeof(Dictionary<string,string>) != value.GetType()) {
				return;
			}
			node = ((XmlNode) value);
			dict = ErrorPages.ConvertXmlNodeToDictionary(node);
			if (dict["found"].ToLower() == "true") {
				attrVal = "Custom";
				// Saving happens only when at least one of the five values differs from the stored
				// entry. An unchanged entry leaves both the configuration and the modal as they
				// are.
				if ((dict["errormode"] != attrVal) || (dict["statuscode"] != statusCode.ToString()) || (dict["path"] != ddsPath) || (dict["responsemode"] != responseMode) || (dict["trygenerateclientresponse"] != cbClientLanguage.Checked.ToString())) {
					node.Attributes["errorMode"].Value = attrVal;
					node.Attributes["statusCode"].Value = statusCode.ToString();
					node.Attributes["path"].Value = ddsPath;
					node.Attributes["responseMode"].Value = responseMode;
					node.Attributes["trygenerateclientresponse"].Value = cbClientLanguage.Checked.ToString();
					// The hide script is registered only after SaveConfigurationHttpErrors
					// returns, so the modal is asked to close only when the save did not throw.
					ActionWithErrorHandling(((System.Action) delegate {
						ErrorPages.SaveConfigurationHttpErrors("");
						ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "CloseModal", "$('#modal-errorpages-adderror').modal('hide');", true);
					}), "");
				}
			} else {
				if (node.ParentNode != null) {
					node.ParentNode.SelectNodes("errorMode").Item(0).Value = "Custom";
					node.ParentNode.SelectNodes("statusCode").Item(0).Value = statusCode.ToString();
					node.ParentNode.SelectNodes("path").Item(0).Value = ddsPath;
					node.ParentNode.SelectNodes("responseMode").Item(0).Value = responseMode;
					attrVal = cbClientLanguage.Checked.ToString();
					node.ParentNode.SelectNodes("trygenerateclientresponse").Item(0).Value = attrVal;
					if ((node.ParentNode != null)) {
						ActionWithErrorHandling(((System.Action) delegate {
							ErrorPages.SaveConfigurationHttpErrors("");
							ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "CloseModal", "$('#modal-errorpages-adderror').modal('hide');", true);
						}), "");
					}
				}
			}
		}
	}

	public web_parts_Modules_ErrorPages_AddCustomError() {
	}
}
