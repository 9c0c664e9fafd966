using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// Starts the built site once for all tests (scripts/serve.sh on free loopback ports, with a
/// scratch copy of the stand-ins' files) and stops it at the end.
/// </summary>
public partial class Site : IDisposable
{
    public string BaseUrl { get; }
    public string WorkDir { get; }
    private readonly Process _server;

    public Site()
    {
        string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        WorkDir = Directory.CreateTempSubdirectory("iisadmin-test").FullName;
        int port = FreePort(), fcgi = FreePort();
        var start = new ProcessStartInfo("bash", $"{root}/scripts/serve.sh {port} {WorkDir}")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["FCGI_PORT"] = fcgi.ToString();
        _server = Process.Start(start);
        BaseUrl = $"http://127.0.0.1:{port}/";
        // Mono compiles each page on its first request: wait for the login page.
        var browser = new Browser(this);
        for (var until = DateTime.Now.AddMinutes(3); ; Thread.Sleep(1000))
        {
            try
            {
                if (browser.Get("Login.aspx").Contains("tbUsername"))
                    return;
            }
            catch (Exception) when (DateTime.Now < until) { }
            if (DateTime.Now > until)
                throw new Exception("The site did not start: " + File.ReadAllText(Path.Combine(WorkDir, "mono.log")));
        }
    }

    /// <summary>The folder of the sample's sites in this working copy (serve.sh puts them there).</summary>
    public string Www => Path.Combine(WorkDir, "www");

    /// <summary>The stand-in's applicationHost.config as the site left it.</summary>
    public XDocument AppHost => XDocument.Load(Path.Combine(WorkDir, "applicationHost.config"));

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        // serve.sh ends mono and nginx when it is told to stop.
        Process.Start("kill", $"-TERM {_server.Id}").WaitForExit();
        _server.WaitForExit(10000);
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

/// <summary>
/// One browser session: cookies, the last page, and Web Forms postbacks of that page with its
/// hidden fields and inputs.
/// </summary>
public partial class Browser
{
    private readonly HttpClient _client;
    public string Html { get; private set; } = "";
    public Uri Url { get; private set; }

    public Browser(Site site)
    {
        var handler = new HttpClientHandler { CookieContainer = new CookieContainer() };
        _client = new HttpClient(handler) { BaseAddress = new Uri(site.BaseUrl), Timeout = TimeSpan.FromMinutes(3) };
    }

    public string Get(string url)
    {
        return Read(_client.GetAsync(url).Result);
    }

    /// <summary>
    /// Posts the current page back as __doPostBack(target, argument) would, with its form fields
    /// (hidden fields, text boxes, the selected options) and the given values, which are matched
    /// by the end of the field name.
    /// </summary>
    public string PostBack(string target, string argument = "", params (string Name, string Value)[] values)
    {
        return Read(_client.PostAsync(Url, new FormUrlEncodedContent(PostBackFields(target, argument, values))).Result);
    }

    /// <summary>The current page's form fields, with the postback's target and argument and the given values.</summary>
    private Dictionary<string, string> PostBackFields(string target, string argument, (string Name, string Value)[] values)
    {
        var fields = FormFields();
        fields["__EVENTTARGET"] = target;
        fields["__EVENTARGUMENT"] = argument;
        foreach (var (name, value) in values)
            fields[FieldName(name)] = value;
        return fields;
    }

    /// <summary>
    /// Clicks a button inside an UpdatePanel as ASP.NET AJAX does (a partial postback) and gives
    /// the parts of its answer (updated panels, startup scripts...); the page stays as it was.
    /// </summary>
    public (string Type, string Id, string Content)[] PartialClick(string panel, string button, string caption, params (string Name, string Value)[] values)
    {
        var fields = PostBackFields("", "", values);
        string buttonName = FieldName(button);
        fields[buttonName] = caption;
        string panelName = Regex.Match(Html, "'t([^']*" + Regex.Escape(panel) + ")'").Groups[1].Value;
        fields[Regex.Match(Html, @"_initialize\('([^']*)'").Groups[1].Value] = panelName + "|" + buttonName;
        fields["__ASYNCPOST"] = "true";
        var request = new HttpRequestMessage(HttpMethod.Post, Url) { Content = new FormUrlEncodedContent(fields) };
        request.Headers.Add("X-MicrosoftAjax", "Delta=true");
        string delta = _client.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
        // length|type|id|content| for each part
        var parts = new List<(string, string, string)>();
        for (int i = 0; i < delta.Length;)
        {
            int type = delta.IndexOf('|', i) + 1, id = delta.IndexOf('|', type) + 1, content = delta.IndexOf('|', id) + 1;
            int length = int.Parse(delta[i..(type - 1)]);
            parts.Add((delta[type..(id - 1)], delta[id..(content - 1)], delta.Substring(content, length)));
            i = content + length + 1;
        }
        return parts.ToArray();
    }

    /// <summary>Clicks the button whose caption is given (a submit button or a postback one).</summary>
    public string Click(string caption, params (string Name, string Value)[] values)
    {
        var input = Regex.Match(Html, "<input[^>]*value=\"" + Regex.Escape(caption) + "\"[^>]*>").Value;
        var postBack = Regex.Match(input, @"__doPostBack\(&#39;([^&]*)&#39;");
        if (postBack.Success)
            return PostBack(postBack.Groups[1].Value, "", values);
        string name = Regex.Match(input, "name=\"([^\"]*)\"").Groups[1].Value;
        return PostBack("", "", values.Append((name, caption)).ToArray());
    }

    /// <summary>
    /// The full name of the form field, or of the postback target (a link button), whose name ends
    /// with the given one.
    /// </summary>
    public string FieldName(string suffix)
    {
        var m = Regex.Match(Html, "name=\"([^\"]*" + Regex.Escape(suffix) + ")\"|__doPostBack\\(&#39;([^&']*" + Regex.Escape(suffix) + ")&#39;|__doPostBack\\(['\"]([^'\"]*" + Regex.Escape(suffix) + ")['\"]");
        return m.Success ? m.Groups.Values.Skip(1).First(g => g.Success).Value : suffix;
    }

    /// <summary>The messages of the bootbox dialogs that the page opens at start-up.</summary>
    public string[] Messages => Regex.Matches(Html, "bootbox\\.dialog\\(\\{message:\"(.*?)\", title")
        .Select(m => Regex.Unescape(m.Groups[1].Value)).ToArray();

    private Dictionary<string, string> FormFields()
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
        {
            string type = Attr(input.Value, "type"), name = Attr(input.Value, "name");
            if (name == null || type == "submit" || type == "button" || type == "image")
                continue;
            if ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked"))
                continue;
            fields[name] = WebUtility.HtmlDecode(Attr(input.Value, "value") ?? (type == "checkbox" ? "on" : ""));
        }
        foreach (Match select in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var option = Regex.Match(select.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected");
            if (!option.Success)
                option = Regex.Match(select.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
            if (option.Success)
                fields[select.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Success ? option.Groups[1].Value : option.Groups[2].Value);
        }
        foreach (Match area in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            fields[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
        return fields;
    }

    private static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
        return m.Success ? m.Groups[1].Value : null;
    }

    private string Read(HttpResponseMessage response)
    {
        Url = response.RequestMessage.RequestUri;
        Html = response.Content.ReadAsStringAsync().Result;
        if (!response.IsSuccessStatusCode)
            throw new HttpRequestException($"{(int)response.StatusCode} {Url}: {Html}");
        return Html;
    }

    /// <summary>Logs in with the README's account and lands on ManageModules.aspx.</summary>
    public Browser LogIn(string user = "admin", string password = "admin-pass")
    {
        Get("Login.aspx");
        Click("Login", ("tbUsername", user), ("tbPassword", password));
        return this;
    }
}
