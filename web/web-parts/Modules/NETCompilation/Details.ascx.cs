/*
 * Lets a user view and edit .NET compilation settings through a web form. On first load, Page_Load
 * reads a NETCompilation object and copies each value into its drop-down or text box. On OK,
 * btnOK_Click reads the controls back and checks the integers, the time-out and the temp
 * directory, stopping with an alert at the first bad value. Only when every check passes does it
 * fill a fresh NETCompilation, replace its assembly list and call Save inside
 * ActionWithErrorHandling, passing a resource message.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Management.Automation;

//ApplicationHost.config
using Microsoft.Web.Administration;

public partial class web_parts_Modules_NETCompilation_Details : WebPartUserControl
{
  protected System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
	}
  protected ASP.global_asax ApplicationInstance
  {
    get { return (ASP.global_asax)this.Context.ApplicationInstance; }
  }

  protected void Page_Load(object sender, EventArgs e)
  {
    // Prefixes a zero only to one-character text, so 5 gives "05", while 26 and 123 stay
    // unchanged.
    Func<object, String> pad = (valueToExtend) => {
      string s = valueToExtend.ToString();
      if (s.Length < 2) {
        s = "0" + s;
      }
      return s;
    };

    // Filling only on the first request keeps the user's posted values intact for btnOK_Click to
    // read.
    if(!IsPostBack)
    {
      NETCompilation net_compilation = new NETCompilation();
      // Clearing the selection first stops two items from being marked selected. Item values must
      // match the setting's ToString text exactly, because FindByValue returns null when nothing
      // matches.
      ddlBatchCompilations.SelectedIndex = -1;
      ddlBatchCompilations.Items.FindByValue(net_compilation.BatchCompilations.ToString()).Selected = true;
      tbMaxFileSize.Text = net_compilation.MaximumFileSize.ToString();
      tbMaxSizeBatch.Text = net_compilation.MaximumSizeOfBatch.ToString();
      // Days are shown as hours, so a time-out of 1 day 2 hours displays as "26:00:00".
      tbTimeout.Text = string.Format("{0}:{1}:{2}", pad((int)net_compilation.TimeOut.TotalHours), pad(net_compilation.TimeOut.Minutes), pad(net_compilation.TimeOut.Seconds));
      ddlDebug.SelectedIndex = -1;
      ddlDebug.Items.FindByValue(net_compilation.Debug.ToString()).Selected = true;
      ddlEnablePrefetch.SelectedIndex = -1;
      ddlEnablePrefetch.Items.FindByValue(net_compilation.EnablePrefetch.ToString()).Selected = true;
      ddlEnableProfiling.SelectedIndex = -1;
      ddlEnableProfiling.Items.FindByValue(net_compilation.EnableProfilingOptimizations.ToString()).Selected = true;
      tbNumberOfRecompiles.Text = net_compilation.NumberOfRecompiles.ToString();
      ddlOptimizeCompilations.SelectedIndex = -1;
      ddlOptimizeCompilations.Items.FindByValue(net_compilation.OptimizeCompilations.ToString()).Selected = true;
      ddlUrlLinePragmas.SelectedIndex = -1;
      ddlUrlLinePragmas.Items.FindByValue(net_compilation.UrlLinePragmas.ToString()).Selected = true;
      ddlExplicitCompile.SelectedIndex = -1;
      ddlExplicitCompile.Items.FindByValue(net_compilation.ExplicitCompileOption.ToString()).Selected = true;
      ddlStrictCompile.SelectedIndex = -1;
      ddlStrictCompile.Items.FindByValue(net_compilation.StrictCompileOption.ToString()).Selected = true;
      ddlDefaultLanguage.SelectedIndex = -1;
      ddlDefaultLanguage.Items.FindByValue(net_compilation.DefaultLanguage.ToString()).Selected = true;
      tbTempDirectory.Text = net_compilation.TemporaryDirectory.ToString();
      var sb = new System.Text.StringBuilder();
      // Writes one assembly per line, the same shape btnOK_Click splits apart on save.
      foreach (var item in net_compilation.Assemblies) {
        sb.AppendLine(item);
      }
      tbAssemblies.Text = sb.ToString();
    }
  }

  /// <summary>
  /// Trims, parses, then checks the inclusive range minValue..maxValue. On any failure it alerts
  /// with errorMsg, sets result to 0 and returns false. For example, " 42 " with minimum 0 yields
  /// 42 and true, while "-1" or "abc" yields false.
  /// </summary>
  private bool parseIntWithErrorCheck(string value, out int result, string errorMsg, int minValue, int maxValue = int.MaxValue)
  {
    int r;
    var ok = int.TryParse(value.Trim(), out r);
    if (!ok) {
      Alert(errorMsg, "Application Message");
      result = 0;
      return false;
    }
    if (r < minValue || r > maxValue) {
      Alert(errorMsg, "Application Message");
      result = 0;
      return false;
    }
    result = r;
    return true;
  }

  /// <summary>
  /// Expands environment variables first, so a path such as %TEMP%\build is checked as the real
  /// directory.
  /// </summary>
  bool pathExists(string path)
  {
    path = System.Environment.ExpandEnvironmentVariables(path);
    return System.IO.Directory.Exists(path);
  }

  protected void btnOK_Click(object sender, EventArgs e)
  {
    // validation checks

    bool batchCompilations = System.Convert.ToBoolean(ddlBatchCompilations.SelectedItem.Text);
    // These read the item Text rather than Value, so each text must be "True" or "False" in any
    // case. Any other text makes Convert.ToBoolean throw before validation runs.
    bool debug = System.Convert.ToBoolean(ddlDebug.SelectedItem.Text);
    bool enablePrefetch = System.Convert.ToBoolean(ddlEnablePrefetch.SelectedItem.Text);
    string enableProfiling = ddlEnableProfiling.SelectedItem.Text;
    bool optimizeCompilations = System.Convert.ToBoolean(ddlOptimizeCompilations.SelectedItem.Text);
    bool urlLinePragmas = System.Convert.ToBoolean(ddlUrlLinePragmas.SelectedItem.Text);
    bool explicitCompile = System.Convert.ToBoolean(ddlExplicitCompile.SelectedItem.Text);
    bool strictCompile = System.Convert.ToBoolean(ddlStrictCompile.SelectedItem.Text);
    string defaultLanguage = ddlDefaultLanguage.SelectedItem.Text;

    string tempDir = tbTempDirectory.Text.Trim();

    int maxFileSize, maxSizeOfBatch, numOfRecompiles;

    // Checks run in order, and the first failure alerts and returns, so nothing is saved. Each
    // count must be 0 or more, with no upper limit.
    if (!parseIntWithErrorCheck(tbMaxFileSize.Text, out maxFileSize, "Enter valid Integer for [Maximum File Size]", 0))
    {
      return;
    }
    if (!parseIntWithErrorCheck(tbMaxSizeBatch.Text, out maxSizeOfBatch, "Enter valid Integer for [Maximum Size Of Batch]", 0))
    {
      return;
    }
    if (!parseIntWithErrorCheck(tbNumberOfRecompiles.Text, out numOfRecompiles, "Enter valid Integer for [Number Of Recompiles]", 0))
    {
      return;
    }
    TimeSpan timeout = TimeSpan.MinValue;
    try
    {
      // Expects h:m:s, and hours may exceed 23: "26:00:00" becomes one day two hours. A missing
      // part, non-numeric text or overflow lands in the catch. Parts after the third are ignored.
      var parts = tbTimeout.Text.Trim().Split(':');
      var h = Convert.ToInt32(parts[0]);
      var m = Convert.ToInt32(parts[1]);
      var s = Convert.ToInt32(parts[2]);
      timeout = new TimeSpan(h, m, s);
    }
    catch
    {
      Alert("Enter valid value for [Time-out]", "Application Message");
      return;
    }
    // An empty directory skips the existence check and is saved as empty.
    if (tempDir.Length > 0) {
      if (!pathExists(tempDir)) {
        Alert("Specified path for temporary directory does not exist", "Application Message");
        return;
      }
    }

    // set configuration
    ActionWithErrorHandling(delegate() {
        // .Net Compilation
        NETCompilation net_compilation = new NETCompilation();
        net_compilation.BatchCompilations = batchCompilations;
        net_compilation.Debug = debug;
        net_compilation.DefaultLanguage = defaultLanguage;
        net_compilation.EnablePrefetch = enablePrefetch;
        net_compilation.EnableProfilingOptimizations = enableProfiling;
        net_compilation.ExplicitCompileOption = explicitCompile;
        net_compilation.MaximumFileSize = maxFileSize;
        net_compilation.MaximumSizeOfBatch = maxSizeOfBatch;
        net_compilation.NumberOfRecompiles = numOfRecompiles;
        net_compilation.OptimizeCompilations = optimizeCompilations;
        net_compilation.StrictCompileOption = strictCompile;
        net_compilation.TemporaryDirectory = tempDir;
        net_compilation.TimeOut = timeout;
        net_compilation.UrlLinePragmas = urlLinePragmas;
        // Clearing first makes the text box replace the list instead of appending to it. Splitting
        // on both \n and \r with RemoveEmptyEntries means CRLF endings and blank lines add no
        // empty names. Spaces inside a line are kept.
        net_compilation.Assemblies.Clear();
        foreach (var line in tbAssemblies.Text.Trim().Split("\n\r".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries))
        {
          net_compilation.Assemblies.Add(line);
        }
        // Save NETCompilation configuration changes
        net_compilation.Save();
        // Reached only if Save returns normally; a thrown exception skips this message.
        Alert(".NET Compilation configuration changes saved", "Application Message");
      }, Resources.Global.ExceptionDuringChangeConfig);

  }

}
