// Stand-in for Microsoft.Web.Administration over one applicationHost.config file, for this
// project on Linux/Mono, where IIS and its managed API do not exist.
// This file: ServerManager, Configuration, the files behind them (applicationHost.config, whose
// path comes from the environment variable IISADMIN_APPHOST, and the sites' web.config files),
// the run-time state side file (<applicationHost.config>.state) and the small schema table of
// attribute types and defaults that the callers need.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// Opens applicationHost.config (path in IISADMIN_APPHOST) on construction and keeps it in
    /// memory; everything handed out stays usable after Dispose. CommitChanges writes back every
    /// file that was changed.
    /// </summary>
    public sealed class ServerManager : IDisposable
    {
        public const string PathVariable = "IISADMIN_APPHOST";

        internal readonly ConfigFile AppHost;
        private readonly Dictionary<string, ConfigFile> _webFiles = new Dictionary<string, ConfigFile>(StringComparer.Ordinal);
        private SiteCollection _sites;
        private ApplicationPoolCollection _pools;

        public ServerManager()
        {
            // The path comes only from IISADMIN_APPHOST, and an unset or blank value throws; the
            // real parameterless ServerManager opens the machine's own applicationHost.config in
            // the IIS configuration folder and needs no variable.
            string path = Environment.GetEnvironmentVariable(PathVariable);
            if (string.IsNullOrWhiteSpace(path))
                throw new InvalidOperationException("The environment variable " + PathVariable + " must name the applicationHost.config file to administer.");
            AppHost = ConfigFile.Open(Path.GetFullPath(path), true);
        }

        internal Node AppHostRoot() { return Node.Root(AppHost, c => AppHost.Doc.Root); }
        internal Node SitesNode() { return AppHostRoot().Child("system.applicationHost").Child("sites"); }
        internal Node PoolsNode() { return AppHostRoot().Child("system.applicationHost").Child("applicationPools"); }

        public SiteCollection Sites { get { return _sites ?? (_sites = new SiteCollection(SitesNode())); } }
        public ApplicationPoolCollection ApplicationPools { get { return _pools ?? (_pools = new ApplicationPoolCollection(PoolsNode())); } }
        public SiteDefaults SiteDefaults { get { return new SiteDefaults(SitesNode().Child("siteDefaults")); } }
        public ApplicationDefaults ApplicationDefaults { get { return new ApplicationDefaults(SitesNode().Child("applicationDefaults")); } }
        public VirtualDirectoryDefaults VirtualDirectoryDefaults { get { return new VirtualDirectoryDefaults(SitesNode().Child("virtualDirectoryDefaults")); } }
        public ApplicationPoolDefaults ApplicationPoolDefaults { get { return new ApplicationPoolDefaults(PoolsNode().Child("applicationPoolDefaults")); } }

        /// <summary>The applicationHost.config file itself (server level).</summary>
        public Configuration GetApplicationHostConfiguration()
        {
            return new Configuration(this, AppHost, new List<Node> { AppHostRoot() });
        }

        /// <summary>null: server level (kept in applicationHost.config); otherwise the site's web.config.</summary>
        public Configuration GetWebConfiguration(string siteName)
        {
            return GetWebConfiguration(siteName, null);
        }

        /// <summary>
        /// The web.config under the physical folder of siteName + virtualPath (leading '/' optional),
        /// reading through to the site's and the server's levels for what it does not set.
        /// </summary>
        public Configuration GetWebConfiguration(string siteName, string virtualPath)
        {
            if (siteName == null)
                return new Configuration(this, null, new List<Node> { AppHostRoot() });

            Site site = Sites[siteName];
            if (site == null)
                throw new ArgumentException("The site '" + siteName + "' does not exist.", "siteName");

            string vpath = "/" + (virtualPath ?? "").Trim().Trim('/');
            var levels = new List<Node> { AppHostRoot(), Node.Location(AppHost, "") };
            var prefixes = new List<string> { "/" };
            string acc = "";
            foreach (string seg in vpath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                prefixes.Add(acc += "/" + seg);

            foreach (string p in prefixes)
            {
                levels.Add(Node.Location(AppHost, site.Name + (p == "/" ? "" : p)));
                string dir = MapPath(site, p);
                if (dir == null)
                {
                    if (p == vpath)
                        throw new ArgumentException("The path '" + vpath + "' of site '" + siteName + "' has no physical folder.", "virtualPath");
                    continue;
                }
                ConfigFile f = WebFile(dir);
                levels.RemoveAll(l => l.File == f); // one level per file, at its deepest place
                levels.Add(Node.Root(f, c => f.Doc.Root));
            }
            return new Configuration(this, null, levels);
        }

        /// <summary>Writes every changed file (applicationHost.config and web.config files).</summary>
        public void CommitChanges()
        {
            if (AppHost.Dirty) AppHost.Save();
            foreach (ConfigFile f in _webFiles.Values)
                if (f.Dirty) f.Save();
        }

        /// <summary>
        /// The body is empty in this stub, so nothing is released; the real ServerManager frees the
        /// underlying configuration system it holds when disposed.
        /// </summary>
        public void Dispose() { }

        private ConfigFile WebFile(string dir)
        {
            string path = Path.GetFullPath(Path.Combine(dir, "web.config"));
            ConfigFile f;
            if (!_webFiles.TryGetValue(path, out f))
                _webFiles[path] = f = ConfigFile.Open(path, false);
            return f;
        }

        /// <summary>Physical folder of a virtual path of a site, as IIS maps it (application, then virtual directory).</summary>
        internal static string MapPath(Site site, string vpath)
        {
            Application app = site.Applications
                .Where(a => IsUnder(vpath, a.Path))
                .OrderByDescending(a => (a.Path ?? "").TrimEnd('/').Length).FirstOrDefault();
            if (app == null) return null;
            string rel = "/" + vpath.Substring(Math.Min(vpath.Length, app.Path.TrimEnd('/').Length)).Trim('/');
            VirtualDirectory vd = app.VirtualDirectories
                .Where(v => IsUnder(rel, v.Path))
                .OrderByDescending(v => (v.Path ?? "").TrimEnd('/').Length).FirstOrDefault();
            if (vd == null || string.IsNullOrEmpty(vd.PhysicalPath)) return null;
            string rest = rel.Substring(Math.Min(rel.Length, vd.Path.TrimEnd('/').Length)).Trim('/');
            string phys = Environment.ExpandEnvironmentVariables(vd.PhysicalPath);
            return rest.Length == 0 ? phys : Path.Combine(phys, rest.Replace('/', Path.DirectorySeparatorChar));
        }

        private static bool IsUnder(string path, string parent)
        {
            if (parent == null) return false;
            string p = parent.TrimEnd('/');
            if (p.Length == 0) return true;
            return path.Equals(p, StringComparison.OrdinalIgnoreCase)
                || path.StartsWith(p + "/", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// One configuration file as seen from one level (server, location, site or application).
    /// Reads fall back to the levels above it; writes go to its own level.
    /// </summary>
    public sealed class Configuration
    {
        private readonly ServerManager _manager;
        private readonly ConfigFile _locationFile; // applicationHost.config when location paths apply
        private readonly List<Node> _levels;        // farthest first; the last one is written to

        internal Configuration(ServerManager manager, ConfigFile locationFile, List<Node> levels)
        {
            _manager = manager;
            _locationFile = locationFile;
            _levels = levels;
        }

        public ConfigurationSection GetSection(string sectionPath)
        {
            return Section(_levels, sectionPath);
        }

        /// <summary>locationPath such as "Default Web Site/app1": a &lt;location&gt; element of this file.</summary>
        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            string loc = (locationPath ?? "").Trim(' ', '/');
            if (loc.Length == 0) return GetSection(sectionPath);
            var levels = new List<Node>(_levels);
            ConfigFile file = _locationFile ?? _levels[_levels.Count - 1].File;
            if (_locationFile != null)
            {
                levels.Add(Node.Location(file, ""));
                string acc = null;
                foreach (string seg in loc.Split('/'))
                {
                    acc = acc == null ? seg : acc + "/" + seg;
                    if (acc.Length < loc.Length) levels.Add(Node.Location(file, acc));
                }
            }
            levels.Add(Node.Location(file, loc));
            return Section(levels, sectionPath);
        }

        public SectionGroup RootSectionGroup
        {
            get
            {
                XElement root = _manager.AppHost.Doc.Root;
                XElement decl = root.Element("configSections");
                if (decl != null) return new SectionGroup("", decl);
                // No declarations: the top-level elements stand for the section groups.
                var synth = new XElement("configSections", root.Elements()
                    .Where(e => e.Name.LocalName != "location")
                    .Select(e => new XElement("sectionGroup", new XAttribute("name", e.Name.LocalName))));
                return new SectionGroup("", synth);
            }
        }

        private static ConfigurationSection Section(List<Node> levels, string sectionPath)
        {
            Node target = levels[levels.Count - 1];
            Node n = Node.Root(target.File, target.Resolver);
            n.Inherited = levels.Take(levels.Count - 1).Reverse().ToArray();
            // Any section path is accepted and walked as nested elements, which are created only
            // on first write; the real GetSection throws when the section has no declaration.
            foreach (string seg in sectionPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                n = n.Child(seg);
            return new ConfigurationSection(n, sectionPath);
        }
    }

    /// <summary>One XML file (applicationHost.config or a web.config), held in memory.</summary>
    internal sealed class ConfigFile
    {
        internal readonly string Path;
        internal readonly XDocument Doc;
        internal bool Dirty;

        private ConfigFile(string path, XDocument doc) { Path = path; Doc = doc; }

        internal static ConfigFile Open(string path, bool mustExist)
        {
            if (File.Exists(path))
            {
                XDocument doc;
                using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    doc = XDocument.Load(s);
                if (doc.Root == null || doc.Root.Name.LocalName != "configuration")
                    throw new FileLoadException("Not a configuration file (root element must be <configuration>): " + path);
                return new ConfigFile(path, doc);
            }
            if (mustExist)
                throw new FileNotFoundException("The configuration file does not exist: " + path, path);
            return new ConfigFile(path, new XDocument(new XDeclaration("1.0", "UTF-8", null), new XElement("configuration")));
        }

        internal void Save()
        {
            string dir = System.IO.Path.GetDirectoryName(Path);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            string tmp = Path + "." + Guid.NewGuid().ToString("N") + ".tmp";
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "    ", Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(tmp, settings))
                Doc.Save(w);
            Files.Replace(tmp, Path);
            Dirty = false;
        }
    }

    internal static class Files
    {
        /// <summary>Moves tmp over path in one step where the platform allows it.</summary>
        internal static void Replace(string tmp, string path)
        {
            try
            {
                if (File.Exists(path)) File.Replace(tmp, path, null);
                else File.Move(tmp, path);
            }
            catch (Exception) when (File.Exists(tmp))
            {
                File.Copy(tmp, path, true);
                File.Delete(tmp);
            }
        }
    }

    /// <summary>
    /// Locates one element of a configuration file, created on first write. Inherited holds the
    /// same element at the levels above (nearest first), consulted for attributes this level
    /// lacks; SchemaPath names the element in the schema table.
    /// </summary>
    internal sealed class Node
    {
        internal ConfigFile File;
        internal Node Parent;
        internal string Tag;
        internal XElement Fixed;
        internal Func<bool, XElement> Resolver;
        internal Action<Node> MakeLocal; // an inherited collection item: copies it to the level written to
        internal Node[] Inherited = new Node[0];
        internal string SchemaPath = "";
        internal bool Local = true;

        internal static Node Root(ConfigFile f, Func<bool, XElement> resolver)
        {
            return new Node { File = f, Resolver = resolver };
        }

        internal static Node Item(XElement x, ConfigFile f, string schemaPath, bool local)
        {
            return new Node { File = f, Fixed = x, SchemaPath = schemaPath, Local = local };
        }

        /// <summary>The &lt;location path="..."&gt; element of a file, made when first written.</summary>
        internal static Node Location(ConfigFile f, string path)
        {
            string want = (path ?? "").Trim(' ', '/');
            return Root(f, create =>
            {
                XElement root = f.Doc.Root;
                XElement loc = root.Elements("location").FirstOrDefault(l =>
                    string.Equals(((string)l.Attribute("path") ?? "").Trim(' ', '/'), want, StringComparison.OrdinalIgnoreCase));
                if (loc == null && create)
                {
                    loc = new XElement("location", new XAttribute("path", want));
                    root.Add(loc);
                }
                return loc;
            });
        }

        internal string Name { get { return Fixed != null ? Fixed.Name.LocalName : Tag; } }

        internal XElement Get(bool create)
        {
            XElement x;
            if (Fixed != null)
            {
                if (create && !Local && MakeLocal != null) MakeLocal(this);
                x = Fixed;
            }
            else if (Resolver != null) x = Resolver(create);
            else
            {
                XElement p = Parent.Get(create);
                if (p == null) return null;
                File = Parent.File;
                Local = Parent.Local;
                x = p.Element(Tag);
                if (x == null && create)
                {
                    x = new XElement(Tag);
                    p.Add(x);
                }
            }
            if (create && File != null) File.Dirty = true;
            return x;
        }

        internal Node Child(string tag)
        {
            return new Node
            {
                File = File,
                Parent = this,
                Tag = tag,
                Local = Local,
                SchemaPath = Schema.ChildPath(SchemaPath, tag),
                Inherited = Inherited.Select(i => i.Child(tag)).ToArray()
            };
        }

        /// <summary>The attribute's text at this level or the nearest level above that has it.</summary>
        internal string Raw(string attr)
        {
            XElement x = Get(false);
            XAttribute a = x == null ? null : x.Attribute(attr);
            if (a != null) return a.Value;
            foreach (Node i in Inherited)
            {
                string v = i.Raw(attr);
                if (v != null) return v;
            }
            return null;
        }
    }

    /// <summary>
    /// Run-time state of sites and pools (IIS keeps it in the worker processes, not in the file):
    /// a side file "&lt;applicationHost.config&gt;.state" with lines "site|pool TAB name TAB State", so
    /// that every process sees the same state. Without a line, autoStart/serverAutoStart decide.
    /// </summary>
    internal static class StateStore
    {
        private static readonly object Gate = new object();

        private static string PathOf(ConfigFile f) { return f.Path + ".state"; }

        private static List<string[]> Read(string path)
        {
            var list = new List<string[]>();
            if (!System.IO.File.Exists(path)) return list;
            foreach (string line in System.IO.File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 3) list.Add(parts);
            }
            return list;
        }

        private static void Write(string path, List<string[]> list)
        {
            string tmp = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
            System.IO.File.WriteAllLines(tmp, list.Select(p => string.Join("\t", p)));
            Files.Replace(tmp, path);
        }

        private static bool Is(string[] p, string kind, string name)
        {
            return p[0] == kind && string.Equals(p[1], name, StringComparison.OrdinalIgnoreCase);
        }

        internal static ObjectState Get(ConfigFile f, string kind, string name, bool autoStart)
        {
            lock (Gate)
            {
                string[] hit = Read(PathOf(f)).LastOrDefault(p => Is(p, kind, name));
                ObjectState s;
                if (hit != null && Enum.TryParse(hit[2], out s)) return s;
                return autoStart ? ObjectState.Started : ObjectState.Stopped;
            }
        }

        internal static ObjectState Set(ConfigFile f, string kind, string name, ObjectState state)
        {
            lock (Gate)
            {
                string path = PathOf(f);
                List<string[]> list = Read(path);
                list.RemoveAll(p => Is(p, kind, name));
                list.Add(new[] { kind, name, state.ToString() });
                Write(path, list);
                return state;
            }
        }

        internal static void Forget(ConfigFile f, string kind, string name)
        {
            lock (Gate)
            {
                string path = PathOf(f);
                List<string[]> list = Read(path);
                if (list.RemoveAll(p => Is(p, kind, name)) > 0) Write(path, list);
            }
        }

        internal static void Rename(ConfigFile f, string kind, string oldName, string newName)
        {
            if (string.IsNullOrEmpty(oldName) || newName == null || oldName == newName) return;
            lock (Gate)
            {
                string path = PathOf(f);
                List<string[]> list = Read(path);
                if (!list.Any(p => Is(p, kind, oldName))) return;
                foreach (string[] p in list.Where(p => Is(p, kind, oldName))) p[1] = newName;
                Write(path, list);
            }
        }
    }

    internal enum Kind { String, Bool, Int, Long, Time, Minutes, Seconds, Enum, Flags }

    internal sealed class AttrSpec
    {
        internal Kind Kind;
        internal string Default;
        internal List<KeyValuePair<string, long>> Names = new List<KeyValuePair<string, long>>();
    }

    internal sealed class CollSpec
    {
        internal string[] AddNames = { "add" };
        internal string[] Keys;      // null: items cannot be told apart, so removing an inherited one rewrites the list
        internal bool Prepend;       // items of a lower level come before inherited ones (mergeAppend="false")
        internal bool IsItem(string tag) { return AddNames.Contains(tag); }
    }

    /// <summary>
    /// The few attribute types and defaults of IIS's schema that the callers read, by element
    /// path (section path, then child and item element names). Unknown attributes are free-form
    /// strings (null when absent).
    /// </summary>
    internal static class Schema
    {
        private const string AP = "system.applicationHost/applicationPools/add";
        private const string ST = "system.applicationHost/sites/site";
        private const string LogonMethods = "logonMethod:e(Interactive=0,Batch=1,Network=2,ClearText=3)=ClearText";
        private const string ProviderAttrs = "name:s|type:s";

        private static readonly Dictionary<string, Dictionary<string, AttrSpec>> Attrs = new Dictionary<string, Dictionary<string, AttrSpec>>();
        private static readonly Dictionary<string, CollSpec> Colls = new Dictionary<string, CollSpec>();

        // Elements that take the schema of another one ("...Defaults" elements).
        private static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>
        {
            { "system.applicationHost/applicationPools/applicationPoolDefaults", AP },
            { "system.applicationHost/sites/siteDefaults", ST },
            { "system.applicationHost/sites/applicationDefaults", ST + "/application" },
            { "system.applicationHost/sites/virtualDirectoryDefaults", ST + "/application/virtualDirectory" },
            { ST + "/applicationDefaults", ST + "/application" },
            { ST + "/virtualDirectoryDefaults", ST + "/application/virtualDirectory" },
            { ST + "/application/virtualDirectoryDefaults", ST + "/application/virtualDirectory" },
        };

        static Schema()
        {
            // Types: s string, b bool, i int, u uint (handed out as long), t timeSpan (hh:mm:ss),
            // tm / ts timeSpan stored as whole minutes / seconds (ASP.NET's format), e(...) enum,
            // f(...) flags. "=x" is the default when the attribute is nowhere set.
            E(AP, "name:s", "queueLength:u=1000", "autoStart:b=true", "enable32BitAppOnWin64:b=false",
                "managedRuntimeVersion:s=v4.0", "managedPipelineMode:e(Integrated=0,Classic=1)=Integrated",
                "startMode:e(OnDemand=0,AlwaysRunning=1)=OnDemand");
            E(AP + "/processModel",
                "identityType:e(LocalSystem=0,LocalService=1,NetworkService=2,SpecificUser=3,ApplicationPoolIdentity=4)=ApplicationPoolIdentity",
                "userName:s", "password:s", "loadUserProfile:b=false", "idleTimeout:t=00:20:00",
                "idleTimeoutAction:e(Terminate=0,Suspend=1)=Terminate", "maxProcesses:u=1", "pingingEnabled:b=true",
                "pingInterval:t=00:00:30", "pingResponseTime:t=00:01:30", "shutdownTimeLimit:t=00:01:30",
                "startupTimeLimit:t=00:01:30", "logEventOnProcessModel:f(None=0,IdleTimeout=1)=IdleTimeout");
            E(AP + "/recycling", "disallowOverlappingRotation:b", "disallowRotationOnConfigChange:b",
                "logEventOnRecycle:f(None=0,Time=1,Requests=2,Schedule=4,Memory=8,IsapiUnhealthy=16,OnDemand=32,ConfigChange=64,PrivateMemory=128)=Time, Memory, PrivateMemory");
            E(AP + "/recycling/periodicRestart", "memory:u=0", "privateMemory:u=0", "requests:u=0", "time:t=1.05:00:00");
            E(AP + "/recycling/periodicRestart/schedule/add", "value:t=00:00:00");
            E(AP + "/cpu", "limit:u=0", "action:e(NoAction=0,KillW3wp=1,Throttle=2,ThrottleUnderLoad=3)=NoAction",
                "resetInterval:t=00:05:00", "smpAffinitized:b", "smpProcessorAffinityMask:u=4294967295",
                "smpProcessorAffinityMask2:u=4294967295");
            E(AP + "/failure", "autoShutdownExe:s", "autoShutdownParams:s",
                "loadBalancerCapabilities:e(TcpLevel=1,HttpLevel=2)=HttpLevel", "orphanActionExe:s", "orphanActionParams:s",
                "orphanWorkerProcess:b", "rapidFailProtection:b=true", "rapidFailProtectionInterval:t=00:05:00",
                "rapidFailProtectionMaxCrashes:u=5");
            E(ST, "name:s", "id:u", "serverAutoStart:b=true");
            E(ST + "/bindings/binding", "protocol:s", "bindingInformation:s",
                "sslFlags:f(None=0,Sni=1,CentralCertStore=2)=None", "certificateHash:s", "certificateStoreName:s");
            E(ST + "/limits", "connectionTimeout:t=00:02:00", "maxBandwidth:u=4294967295",
                "maxConnections:u=4294967295", "maxUrlSegments:u=32");
            E(ST + "/traceFailedRequestsLogging", "enabled:b", @"directory:s=%SystemDrive%\inetpub\logs\FailedReqLogFiles", "maxLogFiles:u=50");
            E(ST + "/application", "path:s", "applicationPool:s", "enabledProtocols:s=http", "preloadEnabled:b=false");
            E(ST + "/application/virtualDirectory", "path:s", "physicalPath:s", "userName:s", "password:s", LogonMethods);
            E("system.applicationHost/listenerAdapters/add", "name:s", "identity:s", "protocolManagerDll:s");

            E("system.webServer/security/authorization/add", "accessType:e(Allow=0,Deny=1)=Allow", "users:s", "roles:s", "verbs:s");
            E("system.webServer/cgi", "createCGIWithNewConsole:b=false", "createProcessAsUser:b=true", "timeout:t=00:15:00");
            E("system.webServer/urlCompression", "doStaticCompression:b=true", "doDynamicCompression:b=true", "dynamicCompressionBeforeCache:b=false");
            E("system.webServer/httpCompression", @"directory:s=%SystemDrive%\inetpub\temp\IIS Temporary Compressed Files",
                "doDiskSpaceLimiting:b=true", "maxDiskSpaceUsage:u=100", "minFileSizeForComp:u=2700");
            E("system.webServer/defaultDocument", "enabled:b=true");
            E("system.webServer/defaultDocument/files/add", "value:s");
            E("system.webServer/directoryBrowse", "enabled:b=false",
                "showFlags:f(None=0,Date=2,Time=4,Size=8,Extension=16,LongDate=32)=Date, Time, Size, Extension");
            E("system.webServer/httpErrors", "errorMode:e(DetailedLocalOnly=0,Custom=1,Detailed=2)=DetailedLocalOnly",
                "defaultPath:s", "defaultResponseMode:e(File=0,ExecuteURL=1,Redirect=2)=File",
                "existingResponse:e(Auto=0,Replace=1,PassThrough=2)=Auto");
            E("system.webServer/httpErrors/error", "statusCode:u", "subStatusCode:i=-1", "path:s", "prefixLanguageFilePath:s",
                "responseMode:e(File=0,ExecuteURL=1,Redirect=2)=File");
            E("system.webServer/httpRedirect", "enabled:b", "destination:s", "exactDestination:b", "childOnly:b",
                "httpResponseStatus:e(Permanent=301,Found=302,Temporary=307,PermRedirect=308)=Found");
            E("system.webServer/staticContent/mimeMap", "fileExtension:s", "mimeType:s");

            E("connectionStrings/add", "name:s", "connectionString:s", "providerName:s");
            E("appSettings/add", "key:s", "value:s");
            E("system.web/machineKey", "compatibilityMode:e(Framework20SP1=0,Framework20SP2=1,Framework45=2)=Framework20SP1",
                "decryption:s=Auto", "decryptionKey:s=AutoGenerate,IsolateApps",
                "validation:e(MD5=0,SHA1=1,3DES=2,AES=3,HMACSHA256=4,HMACSHA384=5,HMACSHA512=6,Custom=7)=HMACSHA256",
                "validationKey:s=AutoGenerate,IsolateApps");
            E("system.web/authorization/allow", "users:s", "roles:s", "verbs:s");
            E("system.web/authorization/deny", "users:s", "roles:s", "verbs:s");
            E("system.web/compilation", "batch:b=true", "batchTimeout:ts=900", "debug:b=false", "defaultLanguage:s=vb",
                "enablePrefetchOptimization:b=false", "explicit:b=true", "maxBatchGeneratedFileSize:u=1000",
                "maxBatchSize:u=1000", "numRecompilesBeforeAppRestart:u=15", "optimizeCompilations:b=false",
                "profileGuidedOptimizations:e(None=0,All=2147483647)=All", "strict:b=false", "tempDirectory:s", "urlLinePragmas:b=false",
                "targetFramework:s");
            E("system.web/compilation/assemblies/add", "assembly:s");
            E("system.web/customErrors", "allowNestedErrors:b=false", "defaultRedirect:s",
                "mode:e(RemoteOnly=0,On=1,Off=2)=RemoteOnly", "redirectMode:e(ResponseRedirect=0,ResponseRewrite=1)=ResponseRedirect");
            E("system.web/customErrors/error", "statusCode:i", "redirect:s");
            E("system.web/globalization", "culture:s", "enableClientBasedCulture:b=false", "fileEncoding:s",
                "requestEncoding:s=utf-8", "responseEncoding:s=utf-8", "responseHeaderEncoding:s=utf-8", "uiCulture:s");
            E("system.web/trust", "level:s=Full");
            foreach (string s in new[] { "roleManager", "membership", "profile" })
                E("system.web/" + s + "/providers/add", ProviderAttrs.Split('|'));
            E("system.web/sessionState", "allowCustomSqlDatabase:b=false", "compressionEnabled:b=false",
                "cookieName:s=ASP.NET_SessionId",
                "cookieless:e(UseUri=0,UseCookies=1,AutoDetect=2,UseDeviceProfile=3,true=0,false=1)=UseCookies",
                "mode:e(Off=0,InProc=1,StateServer=2,SQLServer=3,Custom=4)=InProc", "regenerateExpiredSessionId:b=true",
                "sqlCommandTimeout:ts=30", "sqlConnectionRetryInterval:ts=0",
                "sqlConnectionString:s=data source=localhost;Integrated Security=SSPI",
                "stateConnectionString:s=tcpip=loopback:42424", "stateNetworkTimeout:ts=10", "timeout:tm=20",
                "useHostingIdentity:b=true");
            E("system.web/pages", "buffer:b=true", "clientIDMode:e(Inherit=0,AutoID=1,Predictable=2,Static=3)=Predictable",
                "compilationMode:e(Auto=0,Never=1,Always=2)=Always", "controlRenderingCompatibilityVersion:s=4.0",
                "enableSessionState:e(false=0,ReadOnly=1,true=2)=true", "enableViewState:b=true", "enableViewStateMac:b=true",
                "masterPageFile:s", "maxPageStateFieldLength:i=-1", "pageBaseType:s=System.Web.UI.Page",
                "renderAllHiddenFieldsAtTopOfForm:b=true", "styleSheetTheme:s", "theme:s",
                "userControlBaseType:s=System.Web.UI.UserControl", "validateRequest:b=true");
            E("system.web/pages/namespaces/add", "namespace:s");
            E("system.web/pages/controls/add", "tagPrefix:s", "namespace:s", "assembly:s", "tagName:s", "src:s");
            E("system.net/mailSettings/smtp",
                "deliveryMethod:e(Network=0,SpecifiedPickupDirectory=1,PickupDirectoryFromIis=2)=Network", "from:s");
            E("system.net/mailSettings/smtp/network", "defaultCredentials:b=false", "host:s", "password:s", "port:i=25", "userName:s");
            E("system.net/mailSettings/smtp/specifiedPickupDirectory", "pickupDirectoryLocation:s");

            // Collections: item element names, unique keys, merge order.
            C("system.applicationHost/applicationPools", "add", "name");
            C("system.applicationHost/sites", "site", "name");
            C(ST, "application", "path");
            C(ST + "/application", "virtualDirectory", "path");
            C(ST + "/bindings", "binding", "protocol,bindingInformation");
            C(AP + "/recycling/periodicRestart/schedule", "add", "value");
            C("system.applicationHost/listenerAdapters", "add", "name");
            C("system.webServer/security/authorization", "add", "accessType,users,roles,verbs");
            C("system.webServer/defaultDocument/files", "add", "value").Prepend = true;
            C("system.webServer/httpErrors", "error", "statusCode,subStatusCode");
            C("system.webServer/staticContent", "mimeMap", "fileExtension");
            C("system.webServer/httpCompression", "scheme", "name");
            C("connectionStrings", "add", "name");
            C("appSettings", "add", "key");
            C("system.web/authorization", "allow|deny", null);
            C("system.web/compilation/assemblies", "add", "assembly");
            C("system.web/customErrors", "error", "statusCode");
            foreach (string s in new[] { "roleManager", "membership", "profile" })
                C("system.web/" + s + "/providers", "add", "name");
            C("system.web/pages/namespaces", "add", "namespace");
            C("system.web/pages/controls", "add", "tagPrefix,namespace,assembly,tagName,src");
        }

        private static void E(string element, params string[] specs)
        {
            var map = new Dictionary<string, AttrSpec>(StringComparer.Ordinal);
            foreach (string spec in specs)
            {
                int colon = spec.IndexOf(':');
                string name = spec.Substring(0, colon), rest = spec.Substring(colon + 1);
                var a = new AttrSpec();
                string type;
                int paren = rest.IndexOf('(');
                if (paren >= 0)
                {
                    int close = rest.IndexOf(')');
                    type = rest.Substring(0, paren);
                    foreach (string nv in rest.Substring(paren + 1, close - paren - 1).Split(','))
                    {
                        string[] p = nv.Split('=');
                        a.Names.Add(new KeyValuePair<string, long>(p[0], long.Parse(p[1], CultureInfo.InvariantCulture)));
                    }
                    rest = rest.Substring(close + 1);
                    if (rest.StartsWith("=")) a.Default = rest.Substring(1);
                }
                else
                {
                    int eq = rest.IndexOf('=');
                    type = eq < 0 ? rest : rest.Substring(0, eq);
                    if (eq >= 0) a.Default = rest.Substring(eq + 1);
                }
                switch (type)
                {
                    case "s": a.Kind = Kind.String; break;
                    case "b": a.Kind = Kind.Bool; break;
                    case "i": a.Kind = Kind.Int; break;
                    // A uint attribute gets Kind.Long, so Parse hands it out as a boxed long; the
                    // real API returns a boxed uint for such attributes.
                    case "u": a.Kind = Kind.Long; break;
                    case "t": a.Kind = Kind.Time; break;
                    case "tm": a.Kind = Kind.Minutes; break;
                    case "ts": a.Kind = Kind.Seconds; break;
                    case "e": a.Kind = Kind.Enum; break;
                    case "f": a.Kind = Kind.Flags; break;
                    default: throw new InvalidOperationException("bad schema entry " + spec);
                }
                map[name] = a;
            }
            Attrs[element] = map;
        }

        private static CollSpec C(string element, string addNames, string keys)
        {
            var c = new CollSpec { AddNames = addNames.Split('|'), Keys = keys == null ? null : keys.Split(',') };
            Colls[element] = c;
            return c;
        }

        internal static string ChildPath(string parent, string tag)
        {
            string p = string.IsNullOrEmpty(parent) ? tag : parent + "/" + tag;
            string alias;
            return Aliases.TryGetValue(p, out alias) ? alias : p;
        }

        internal static AttrSpec Find(string element, string attr)
        {
            Dictionary<string, AttrSpec> map;
            AttrSpec a;
            if (element != null && Attrs.TryGetValue(element, out map) && map.TryGetValue(attr, out a)) return a;
            return null;
        }

        internal static IEnumerable<string> AttributeNames(string element)
        {
            Dictionary<string, AttrSpec> map;
            return element != null && Attrs.TryGetValue(element, out map) ? map.Keys : Enumerable.Empty<string>();
        }

        internal static CollSpec Collection(string element)
        {
            CollSpec c;
            return element != null && Colls.TryGetValue(element, out c) ? c : new CollSpec();
        }

        /// <summary>Typed value of an attribute, inherited or default when absent here.</summary>
        internal static object Read(Node n, string attr)
        {
            AttrSpec spec = Find(n.SchemaPath, attr);
            string raw = n.Raw(attr);
            if (raw == null && attr == "state" && n.SchemaPath == ST + "/ftpServer" && n.Parent != null)
            {
                // FTP's run-time state of a site, as a number (1 started, 3 stopped): the site's state.
                XElement site = n.Parent.Get(false);
                string name = site == null ? null : (string)site.Attribute("name");
                bool autoStart = !string.Equals((string)site?.Attribute("serverAutoStart"), "false", StringComparison.OrdinalIgnoreCase);
                return (int)StateStore.Get(n.File, "site", name, autoStart);
            }
            // An attribute with no entry in this small table comes back as its raw text, or null
            // when no level sets it; the real API checks names against the full IIS schema and
            // throws for an attribute the element does not define.
            if (spec == null) return raw;
            return Parse(spec, raw ?? spec.Default);
        }

        internal static void Write(Node n, string attr, object value)
        {
            // Without a schema entry, any attribute name is written as plain text; the real API
            // rejects names that the element's schema neither defines nor allows.
            string text = Format(Find(n.SchemaPath, attr), value);
            XElement x = n.Get(true);
            if (text == null)
            {
                XAttribute a = x.Attribute(attr);
                if (a != null) a.Remove();
            }
            else x.SetAttributeValue(attr, text);
        }

        internal static object Parse(AttrSpec spec, string raw)
        {
            string t = (raw ?? "").Trim();
            switch (spec.Kind)
            {
                case Kind.String: return raw ?? "";
                case Kind.Bool: return t == "1" || t.Equals("true", StringComparison.OrdinalIgnoreCase);
                case Kind.Int: return t.Length == 0 ? 0 : int.Parse(t, NumberStyles.Integer, CultureInfo.InvariantCulture);
                case Kind.Long: return t.Length == 0 ? 0L : long.Parse(t, NumberStyles.Integer, CultureInfo.InvariantCulture);
                case Kind.Time:
                case Kind.Minutes:
                case Kind.Seconds:
                    return ParseTime(spec.Kind, t);
                case Kind.Enum:
                    {
                        long v;
                        if (TryName(spec, t, out v)) return (int)v;
                        return t.Length == 0 ? (int)(spec.Names.Count > 0 ? spec.Names[0].Value : 0) : int.Parse(t, CultureInfo.InvariantCulture);
                    }
                default:
                    {
                        long sum = 0;
                        foreach (string part in t.Split(','))
                        {
                            string p = part.Trim();
                            long v;
                            if (p.Length == 0) continue;
                            if (TryName(spec, p, out v)) sum |= v;
                            else sum |= long.Parse(p, CultureInfo.InvariantCulture);
                        }
                        return (int)sum;
                    }
            }
        }

        private static TimeSpan ParseTime(Kind kind, string t)
        {
            if (t.Length == 0) return TimeSpan.Zero;
            if (t.Equals("Infinite", StringComparison.OrdinalIgnoreCase)) return TimeSpan.MaxValue;
            if (t.IndexOf(':') < 0)
            {
                double n = double.Parse(t, CultureInfo.InvariantCulture);
                if (kind == Kind.Minutes) return TimeSpan.FromMinutes(n);
                if (kind == Kind.Seconds) return TimeSpan.FromSeconds(n);
            }
            return TimeSpan.Parse(t, CultureInfo.InvariantCulture);
        }

        private static bool TryName(AttrSpec spec, string name, out long value)
        {
            foreach (var kv in spec.Names)
                if (kv.Key.Equals(name, StringComparison.OrdinalIgnoreCase)) { value = kv.Value; return true; }
            value = 0;
            return false;
        }

        /// <summary>IIS's textual form of a value written by the callers (null removes the attribute).</summary>
        internal static string Format(AttrSpec spec, object value)
        {
            if (value == null) return null;
            Kind kind = spec == null ? Kind.String : spec.Kind;

            if (value is string s)
            {
                if (spec == null || kind == Kind.String) return s;
                try { return Format(spec, Parse(spec, s)); }
                catch (FormatException) { return s; }
                catch (OverflowException) { return s; }
            }
            if (value is bool b)
                return kind == Kind.Int || kind == Kind.Long || kind == Kind.Enum || kind == Kind.Flags
                    ? (b ? "1" : "0") : (b ? "true" : "false");
            if (value is TimeSpan ts)
            {
                if (kind == Kind.Minutes) return ((long)ts.TotalMinutes).ToString(CultureInfo.InvariantCulture);
                if (kind == Kind.Seconds) return ((long)ts.TotalSeconds).ToString(CultureInfo.InvariantCulture);
                return ts.ToString("c", CultureInfo.InvariantCulture);
            }
            if (value is byte[] bytes)
                return string.Concat(bytes.Select(x => x.ToString("X2", CultureInfo.InvariantCulture)));
            if (value is Enum || value is int || value is long || value is uint || value is short || value is ushort
                || value is byte || value is sbyte || value is ulong)
            {
                if (value is Enum && spec == null) return value.ToString();
                long v = value is ulong ul ? unchecked((long)ul) : Convert.ToInt64(value, CultureInfo.InvariantCulture);
                switch (kind)
                {
                    case Kind.Bool: return v != 0 ? "true" : "false";
                    case Kind.Enum:
                        foreach (var kv in spec.Names) if (kv.Value == v) return kv.Key;
                        return v.ToString(CultureInfo.InvariantCulture);
                    case Kind.Flags: return FormatFlags(spec, v);
                    case Kind.Time: return TimeSpan.FromSeconds(v).ToString("c", CultureInfo.InvariantCulture);
                    default: return v.ToString(CultureInfo.InvariantCulture);
                }
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string FormatFlags(AttrSpec spec, long v)
        {
            if (v == 0)
                return spec.Names.Where(kv => kv.Value == 0).Select(kv => kv.Key).FirstOrDefault() ?? "";
            var names = new List<string>();
            long left = v;
            foreach (var kv in spec.Names)
                if (kv.Value != 0 && (v & kv.Value) == kv.Value && (left & kv.Value) != 0)
                {
                    names.Add(kv.Key);
                    left &= ~kv.Value;
                }
            if (left != 0) names.Add(left.ToString(CultureInfo.InvariantCulture));
            return string.Join(", ", names);
        }
    }
}
