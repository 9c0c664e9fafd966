// Stand-in for Microsoft.Web.Administration over one applicationHost.config file, for this
// project on Linux/Mono, where IIS and its managed API do not exist.
// This file: sites, bindings, applications, virtual directories, application pools and the
// *Defaults elements of system.applicationHost, the enums the project uses (with the values IIS
// stores), and ServerManagerException. Start/Stop of sites and pools write the state side file
// (see StateStore in Configuration.cs).
using System;
using System.Globalization;
using System.Linq;
using System.Net;

namespace Microsoft.Web.Administration
{
    public enum ObjectState { Starting = 0, Started = 1, Stopping = 2, Stopped = 3, Unknown = 4 }
    public enum ManagedPipelineMode { Integrated = 0, Classic = 1 }
    public enum StartMode { OnDemand = 0, AlwaysRunning = 1 }
    public enum ProcessModelIdentityType { LocalSystem = 0, LocalService = 1, NetworkService = 2, SpecificUser = 3, ApplicationPoolIdentity = 4 }
    public enum IdleTimeoutAction { Terminate = 0, Suspend = 1 }
    [Flags] public enum ProcessModelLogEventOnProcessModel { None = 0, IdleTimeout = 1 }
    public enum ProcessorAction { NoAction = 0, KillW3wp = 1, Throttle = 2, ThrottleUnderLoad = 3 }
    public enum LoadBalancerCapabilities { TcpLevel = 1, HttpLevel = 2 }
    public enum AuthenticationLogonMethod { Interactive = 0, Batch = 1, Network = 2, ClearText = 3 }
    [Flags] public enum SslFlags { None = 0, Sni = 1, CentralCertStore = 2 }

    [Flags]
    public enum RecyclingLogEventOnRecycle
    {
        None = 0, Time = 1, Requests = 2, Schedule = 4, Memory = 8, IsapiUnhealthy = 16, OnDemand = 32, ConfigChange = 64, PrivateMemory = 128
    }

    [Serializable]
    public class ServerManagerException : Exception
    {
        public ServerManagerException() { }
        public ServerManagerException(string message) : base(message) { }
        public ServerManagerException(string message, Exception innerException) : base(message, innerException) { }
    }

    // ---------------------------------------------------------------- sites

    public sealed class SiteCollection : ConfigurationElementCollectionBase<Site>
    {
        internal SiteCollection(Node sites) : base(sites, false) { }

        internal override Site Wrap(Node item)
        {
            item.Inherited = new[] { N.Child("siteDefaults") };
            return new Site(item, N);
        }

        internal override void OnRemoving(Site item) { StateStore.Forget(N.File, "site", item.Name); }

        /// <summary>The site of that name (case-insensitive), or null.</summary>
        public new Site this[string name]
        {
            get { return this.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>A site with an http binding "*:port:", a root application and its root virtual directory.</summary>
        public Site Add(string name, string physicalPath, int port)
        {
            return Add(name, "http", "*:" + port.ToString(CultureInfo.InvariantCulture) + ":", physicalPath);
        }

        public Site Add(string name, string bindingProtocol, string bindingInformation, string physicalPath)
        {
            long id = this.Select(s => s.Id).DefaultIfEmpty(0).Max() + 1;
            Site site = CreateElement("site");
            site.SetAttributeValue("name", name);
            site.Id = id;
            site.Applications.Add("/", physicalPath);
            site.Bindings.Add(bindingInformation, bindingProtocol);
            return Add(site);
        }
    }

    public sealed class Site : ConfigurationElement
    {
        private readonly Node _sites;
        private ApplicationCollection _applications;
        private BindingCollection _bindings;

        internal Site(Node node, Node sites) : base(node) { _sites = sites; }

        public string Name
        {
            get { return Str("name"); }
            set
            {
                StateStore.Rename(N.File, "site", Name, value);
                SetAttributeValue("name", value);
            }
        }

        public long Id { get { return Long("id"); } set { SetAttributeValue("id", value); } }

        public bool ServerAutoStart { get { return Bool("serverAutoStart"); } set { SetAttributeValue("serverAutoStart", value); } }

        public ApplicationCollection Applications { get { return _applications ?? (_applications = new ApplicationCollection(this, _sites)); } }

        public BindingCollection Bindings { get { return _bindings ?? (_bindings = new BindingCollection(N.Child("bindings"))); } }

        public SiteLimits Limits { get { return new SiteLimits(N.Child("limits")); } }

        public SiteTraceFailedRequestsLogging TraceFailedRequestsLogging { get { return new SiteTraceFailedRequestsLogging(N.Child("traceFailedRequestsLogging")); } }

        public ApplicationDefaults ApplicationDefaults
        {
            get
            {
                Node n = N.Child("applicationDefaults");
                n.Inherited = new[] { _sites.Child("applicationDefaults") };
                return new ApplicationDefaults(n);
            }
        }

        public VirtualDirectoryDefaults VirtualDirectoryDefaults
        {
            get
            {
                Node n = N.Child("virtualDirectoryDefaults");
                n.Inherited = new[] { _sites.Child("virtualDirectoryDefaults") };
                return new VirtualDirectoryDefaults(n);
            }
        }

        /// <summary>
        /// The library asks the running server for the site's state; this stub reads StateStore,
        /// passing serverAutoStart along, so nothing here depends on a server.
        /// </summary>
        public ObjectState State { get { return StateStore.Get(N.File, "site", Name, ServerAutoStart); } }

        /// <summary>Like IIS, a site does not start (and stays stopped) while another started site holds one of its bindings.</summary>
        public ObjectState Start()
        {
            if (new SiteCollection(_sites).Any(s => s.Id != Id && s.State == ObjectState.Started
                && s.Bindings.Any(b => Bindings.Any(mine => mine.BindingInformation == b.BindingInformation))))
            {
                StateStore.Set(N.File, "site", Name, ObjectState.Stopped);
                throw new System.Runtime.InteropServices.COMException("Cannot create a file when that file already exists. (Exception from HRESULT: 0x800700B7)", unchecked((int)0x800700B7));
            }
            // Only records Started in the side file in this stub; the library has the server
            // actually start the site and reports the state that follows.
            return StateStore.Set(N.File, "site", Name, ObjectState.Started);
        }

        /// <summary>
        /// Only records Stopped in the side file in this stub; the library has the server stop the
        /// site.
        /// </summary>
        public ObjectState Stop() { return StateStore.Set(N.File, "site", Name, ObjectState.Stopped); }

        public override string ToString() { return Name; }
    }

    public sealed class SiteLimits : ConfigurationElement
    {
        internal SiteLimits(Node node) : base(node) { }

        public TimeSpan ConnectionTimeout { get { return Span("connectionTimeout"); } set { SetAttributeValue("connectionTimeout", value); } }
        public long MaxBandwidth { get { return Long("maxBandwidth"); } set { SetAttributeValue("maxBandwidth", value); } }
        public long MaxConnections { get { return Long("maxConnections"); } set { SetAttributeValue("maxConnections", value); } }
        public long MaxUrlSegments { get { return Long("maxUrlSegments"); } set { SetAttributeValue("maxUrlSegments", value); } }
    }

    public sealed class SiteTraceFailedRequestsLogging : ConfigurationElement
    {
        internal SiteTraceFailedRequestsLogging(Node node) : base(node) { }

        public bool Enabled { get { return Bool("enabled"); } set { SetAttributeValue("enabled", value); } }
        public string Directory { get { return Str("directory"); } set { SetAttributeValue("directory", value); } }
        public long MaxLogFiles { get { return Long("maxLogFiles"); } set { SetAttributeValue("maxLogFiles", value); } }
    }

    /// <summary>sites/siteDefaults: what every site inherits.</summary>
    public sealed class SiteDefaults : ConfigurationElement
    {
        internal SiteDefaults(Node node) : base(node) { }

        public bool ServerAutoStart { get { return Bool("serverAutoStart"); } set { SetAttributeValue("serverAutoStart", value); } }
        public SiteLimits Limits { get { return new SiteLimits(N.Child("limits")); } }
        public SiteTraceFailedRequestsLogging TraceFailedRequestsLogging { get { return new SiteTraceFailedRequestsLogging(N.Child("traceFailedRequestsLogging")); } }
    }

    // ---------------------------------------------------------------- bindings

    public sealed class BindingCollection : ConfigurationElementCollectionBase<Binding>
    {
        internal BindingCollection(Node bindings) : base(bindings, false) { }

        internal override Binding Wrap(Node item) { return new Binding(item); }

        public Binding Add(string bindingInformation, string bindingProtocol)
        {
            Binding b = CreateElement("binding");
            b.Protocol = bindingProtocol;
            b.BindingInformation = bindingInformation;
            return Add(b);
        }

        /// <summary>An https binding with its server certificate (hash and store kept on the binding element).</summary>
        public Binding Add(string bindingInformation, byte[] certificateHash, string certificateStoreName, SslFlags sslFlags)
        {
            Binding b = CreateElement("binding");
            b.Protocol = "https";
            b.BindingInformation = bindingInformation;
            b.SslFlags = sslFlags;
            b.CertificateHash = certificateHash;
            b.CertificateStoreName = certificateStoreName;
            return Add(b);
        }
    }

    public sealed class Binding : ConfigurationElement
    {
        internal Binding(Node node) : base(node) { }

        public string Protocol { get { return Str("protocol"); } set { SetAttributeValue("protocol", value); } }

        /// <summary>"ip:port:host" for http/https/ftp, e.g. "*:80:" or "[::1]:443:www.example.com".</summary>
        public string BindingInformation { get { return Str("bindingInformation"); } set { SetAttributeValue("bindingInformation", value); } }

        public SslFlags SslFlags { get { return (SslFlags)Int("sslFlags"); } set { SetAttributeValue("sslFlags", value); } }

        public byte[] CertificateHash
        {
            get
            {
                string hex = Str("certificateHash");
                if (string.IsNullOrEmpty(hex) || hex.Length % 2 != 0) return null;
                var bytes = new byte[hex.Length / 2];
                for (int i = 0; i < bytes.Length; i++)
                    bytes[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                return bytes;
            }
            set { SetAttributeValue("certificateHash", value == null || value.Length == 0 ? null : value); }
        }

        public string CertificateStoreName
        {
            get { string s = Str("certificateStoreName"); return string.IsNullOrEmpty(s) ? null : s; }
            set { SetAttributeValue("certificateStoreName", value); }
        }

        public string Host
        {
            get
            {
                string ip, port, host;
                return IsIp() && Split(out ip, out port, out host) ? host : "";
            }
        }

        /// <summary>Address and port of an http/https/ftp binding; null for other protocols or an unreadable binding.</summary>
        public IPEndPoint EndPoint
        {
            get
            {
                string ip, port, host;
                int p;
                if (!IsIp() || !Split(out ip, out port, out host)) return null;
                if (!int.TryParse(port, NumberStyles.None, CultureInfo.InvariantCulture, out p) || p < 1 || p > 65535) return null;
                IPAddress address;
                if (ip == "*" || ip == "") address = IPAddress.Any;
                else if (!IPAddress.TryParse(ip.Trim('[', ']'), out address)) return null;
                return new IPEndPoint(address, p);
            }
        }

        public bool IsIPPortHostBinding { get { return IsIp(); } }

        public override string ToString() { return Protocol + " " + BindingInformation; }

        private bool IsIp()
        {
            string p = (Protocol ?? "").ToLowerInvariant();
            return p == "http" || p == "https" || p == "ftp";
        }

        private bool Split(out string ip, out string port, out string host)
        {
            ip = port = host = null;
            string bi = BindingInformation ?? "";
            int h = bi.LastIndexOf(':');
            if (h < 0) return false;
            host = bi.Substring(h + 1);
            string rest = bi.Substring(0, h);
            int p = rest.LastIndexOf(':');
            if (p < 0) return false;
            port = rest.Substring(p + 1);
            ip = rest.Substring(0, p);
            return true;
        }
    }

    // ---------------------------------------------------------------- applications, virtual directories

    public sealed class ApplicationCollection : ConfigurationElementCollectionBase<Application>
    {
        private readonly Site _site;
        private readonly Node _sites;

        internal ApplicationCollection(Site site, Node sites) : base(site.N, false)
        {
            _site = site;
            _sites = sites;
        }

        internal override Application Wrap(Node item)
        {
            item.Inherited = new[] { _site.N.Child("applicationDefaults"), _sites.Child("applicationDefaults") };
            return new Application(item, _site, _sites);
        }

        /// <summary>The application with that path, e.g. "/" or "/app1" (case-insensitive), or null.</summary>
        public new Application this[string path]
        {
            get { return this.FirstOrDefault(a => string.Equals(a.Path, path, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>An application with its root virtual directory at physicalPath.</summary>
        public Application Add(string path, string physicalPath)
        {
            Application app = CreateElement("application");
            app.Path = path;
            app.VirtualDirectories.Add("/", physicalPath);
            return Add(app);
        }
    }

    public sealed class Application : ConfigurationElement
    {
        private readonly Site _site;
        private readonly Node _sites;
        private VirtualDirectoryCollection _dirs;

        internal Application(Node node, Site site, Node sites) : base(node)
        {
            _site = site;
            _sites = sites;
        }

        public string Path { get { return Str("path"); } set { SetAttributeValue("path", value); } }

        public string ApplicationPoolName { get { return Str("applicationPool"); } set { SetAttributeValue("applicationPool", value); } }

        public string EnabledProtocols { get { return Str("enabledProtocols"); } set { SetAttributeValue("enabledProtocols", value); } }

        public VirtualDirectoryCollection VirtualDirectories
        {
            get { return _dirs ?? (_dirs = new VirtualDirectoryCollection(this, _site, _sites)); }
        }

        public VirtualDirectoryDefaults VirtualDirectoryDefaults
        {
            get
            {
                Node n = N.Child("virtualDirectoryDefaults");
                n.Inherited = new[] { _site.N.Child("virtualDirectoryDefaults"), _sites.Child("virtualDirectoryDefaults") };
                return new VirtualDirectoryDefaults(n);
            }
        }

        public override string ToString() { return Path; }
    }

    /// <summary>sites/applicationDefaults (or a site's own applicationDefaults).</summary>
    public sealed class ApplicationDefaults : ConfigurationElement
    {
        internal ApplicationDefaults(Node node) : base(node) { }

        public string ApplicationPoolName { get { return Str("applicationPool"); } set { SetAttributeValue("applicationPool", value); } }
        public string EnabledProtocols { get { return Str("enabledProtocols"); } set { SetAttributeValue("enabledProtocols", value); } }
    }

    public sealed class VirtualDirectoryCollection : ConfigurationElementCollectionBase<VirtualDirectory>
    {
        private readonly Application _app;
        private readonly Site _site;
        private readonly Node _sites;

        internal VirtualDirectoryCollection(Application app, Site site, Node sites) : base(app.N, false)
        {
            _app = app;
            _site = site;
            _sites = sites;
        }

        internal override VirtualDirectory Wrap(Node item)
        {
            item.Inherited = new[]
            {
                _app.N.Child("virtualDirectoryDefaults"), _site.N.Child("virtualDirectoryDefaults"), _sites.Child("virtualDirectoryDefaults")
            };
            return new VirtualDirectory(item);
        }

        /// <summary>The virtual directory with that path relative to its application, e.g. "/" (case-insensitive), or null.</summary>
        public new VirtualDirectory this[string path]
        {
            get { return this.FirstOrDefault(v => string.Equals(v.Path, path, StringComparison.OrdinalIgnoreCase)); }
        }

        public VirtualDirectory Add(string path, string physicalPath)
        {
            VirtualDirectory vd = CreateElement("virtualDirectory");
            vd.Path = path;
            vd.PhysicalPath = physicalPath;
            return Add(vd);
        }
    }

    public sealed class VirtualDirectory : ConfigurationElement
    {
        internal VirtualDirectory(Node node) : base(node) { }

        public string Path { get { return Str("path"); } set { SetAttributeValue("path", value); } }
        public string PhysicalPath { get { return Str("physicalPath"); } set { SetAttributeValue("physicalPath", value); } }
        public string UserName { get { return Str("userName"); } set { SetAttributeValue("userName", value); } }
        public string Password { get { return Str("password"); } set { SetAttributeValue("password", value); } }
        public AuthenticationLogonMethod LogonMethod { get { return (AuthenticationLogonMethod)Int("logonMethod"); } set { SetAttributeValue("logonMethod", value); } }

        public override string ToString() { return Path; }
    }

    /// <summary>sites/virtualDirectoryDefaults (or a site's or application's own).</summary>
    public sealed class VirtualDirectoryDefaults : ConfigurationElement
    {
        internal VirtualDirectoryDefaults(Node node) : base(node) { }

        public string PhysicalPath { get { return Str("physicalPath"); } set { SetAttributeValue("physicalPath", value); } }
        public string UserName { get { return Str("userName"); } set { SetAttributeValue("userName", value); } }
        public string Password { get { return Str("password"); } set { SetAttributeValue("password", value); } }
        public AuthenticationLogonMethod LogonMethod { get { return (AuthenticationLogonMethod)Int("logonMethod"); } set { SetAttributeValue("logonMethod", value); } }
    }

    // ---------------------------------------------------------------- application pools

    public sealed class ApplicationPoolCollection : ConfigurationElementCollectionBase<ApplicationPool>
    {
        internal ApplicationPoolCollection(Node pools) : base(pools, false) { }

        internal override ApplicationPool Wrap(Node item)
        {
            item.Inherited = new[] { N.Child("applicationPoolDefaults") };
            return new ApplicationPool(item);
        }

        internal override void OnRemoving(ApplicationPool item) { StateStore.Forget(N.File, "pool", item.Name); }

        /// <summary>The pool of that name (case-insensitive), or null.</summary>
        public new ApplicationPool this[string name]
        {
            get { return this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public ApplicationPool Add(string name)
        {
            ApplicationPool pool = CreateElement("add");
            pool.SetAttributeValue("name", name);
            return Add(pool);
        }
    }

    /// <summary>What applicationPools/add and applicationPoolDefaults have in common.</summary>
    public abstract class ApplicationPoolSettings : ConfigurationElement
    {
        internal ApplicationPoolSettings(Node node) : base(node) { }

        public bool AutoStart { get { return Bool("autoStart"); } set { SetAttributeValue("autoStart", value); } }
        public bool Enable32BitAppOnWin64 { get { return Bool("enable32BitAppOnWin64"); } set { SetAttributeValue("enable32BitAppOnWin64", value); } }
        public string ManagedRuntimeVersion { get { return Str("managedRuntimeVersion"); } set { SetAttributeValue("managedRuntimeVersion", value); } }
        public ManagedPipelineMode ManagedPipelineMode { get { return (ManagedPipelineMode)Int("managedPipelineMode"); } set { SetAttributeValue("managedPipelineMode", value); } }
        public long QueueLength { get { return Long("queueLength"); } set { SetAttributeValue("queueLength", value); } }
        public StartMode StartMode { get { return (StartMode)Int("startMode"); } set { SetAttributeValue("startMode", value); } }
        public ApplicationPoolProcessModel ProcessModel { get { return new ApplicationPoolProcessModel(N.Child("processModel")); } }
        public ApplicationPoolRecycling Recycling { get { return new ApplicationPoolRecycling(N.Child("recycling")); } }
        public ApplicationPoolCpu Cpu { get { return new ApplicationPoolCpu(N.Child("cpu")); } }
        public ApplicationPoolFailure Failure { get { return new ApplicationPoolFailure(N.Child("failure")); } }
    }

    public sealed class ApplicationPool : ApplicationPoolSettings
    {
        internal ApplicationPool(Node node) : base(node) { }

        public string Name
        {
            get { return Str("name"); }
            set
            {
                StateStore.Rename(N.File, "pool", Name, value);
                SetAttributeValue("name", value);
            }
        }

        /// <summary>
        /// Read from StateStore with autoStart passed along in this stub, while the library reports
        /// the state of the pool in the running server.
        /// </summary>
        public ObjectState State { get { return StateStore.Get(N.File, "pool", Name, AutoStart); } }

        /// <summary>
        /// Start and Stop only record the new state in the side file in this stub; the library has
        /// the server start or stop the pool's worker processes.
        /// </summary>
        public ObjectState Start() { return StateStore.Set(N.File, "pool", Name, ObjectState.Started); }

        public ObjectState Stop() { return StateStore.Set(N.File, "pool", Name, ObjectState.Stopped); }

        /// <summary>A recycle leaves a running pool running (a new worker process, nothing to record here).</summary>
        public ObjectState Recycle() { return State; }

        public override string ToString() { return Name; }
    }

    /// <summary>applicationPools/applicationPoolDefaults: what every pool inherits.</summary>
    public sealed class ApplicationPoolDefaults : ApplicationPoolSettings
    {
        internal ApplicationPoolDefaults(Node node) : base(node) { }
    }

    public sealed class ApplicationPoolProcessModel : ConfigurationElement
    {
        internal ApplicationPoolProcessModel(Node node) : base(node) { }

        public ProcessModelIdentityType IdentityType { get { return (ProcessModelIdentityType)Int("identityType"); } set { SetAttributeValue("identityType", value); } }
        public string UserName { get { return Str("userName"); } set { SetAttributeValue("userName", value); } }
        public string Password { get { return Str("password"); } set { SetAttributeValue("password", value); } }
        public bool LoadUserProfile { get { return Bool("loadUserProfile"); } set { SetAttributeValue("loadUserProfile", value); } }
        public TimeSpan IdleTimeout { get { return Span("idleTimeout"); } set { SetAttributeValue("idleTimeout", value); } }
        public IdleTimeoutAction IdleTimeoutAction { get { return (IdleTimeoutAction)Int("idleTimeoutAction"); } set { SetAttributeValue("idleTimeoutAction", value); } }
        public ProcessModelLogEventOnProcessModel LogEventOnProcessModel { get { return (ProcessModelLogEventOnProcessModel)Int("logEventOnProcessModel"); } set { SetAttributeValue("logEventOnProcessModel", value); } }
        public long MaxProcesses { get { return Long("maxProcesses"); } set { SetAttributeValue("maxProcesses", value); } }
        public bool PingingEnabled { get { return Bool("pingingEnabled"); } set { SetAttributeValue("pingingEnabled", value); } }
        public TimeSpan PingInterval { get { return Span("pingInterval"); } set { SetAttributeValue("pingInterval", value); } }
        public TimeSpan PingResponseTime { get { return Span("pingResponseTime"); } set { SetAttributeValue("pingResponseTime", value); } }
        public TimeSpan ShutdownTimeLimit { get { return Span("shutdownTimeLimit"); } set { SetAttributeValue("shutdownTimeLimit", value); } }
        public TimeSpan StartupTimeLimit { get { return Span("startupTimeLimit"); } set { SetAttributeValue("startupTimeLimit", value); } }
    }

    public sealed class ApplicationPoolRecycling : ConfigurationElement
    {
        internal ApplicationPoolRecycling(Node node) : base(node) { }

        public bool DisallowOverlappingRotation { get { return Bool("disallowOverlappingRotation"); } set { SetAttributeValue("disallowOverlappingRotation", value); } }
        public bool DisallowRotationOnConfigChange { get { return Bool("disallowRotationOnConfigChange"); } set { SetAttributeValue("disallowRotationOnConfigChange", value); } }
        public RecyclingLogEventOnRecycle LogEventOnRecycle { get { return (RecyclingLogEventOnRecycle)Int("logEventOnRecycle"); } set { SetAttributeValue("logEventOnRecycle", value); } }
        public ApplicationPoolPeriodicRestart PeriodicRestart { get { return new ApplicationPoolPeriodicRestart(N.Child("periodicRestart")); } }
    }

    public sealed class ApplicationPoolPeriodicRestart : ConfigurationElement
    {
        internal ApplicationPoolPeriodicRestart(Node node) : base(node) { }

        public long Memory { get { return Long("memory"); } set { SetAttributeValue("memory", value); } }
        public long PrivateMemory { get { return Long("privateMemory"); } set { SetAttributeValue("privateMemory", value); } }
        public long Requests { get { return Long("requests"); } set { SetAttributeValue("requests", value); } }
        public TimeSpan Time { get { return Span("time"); } set { SetAttributeValue("time", value); } }
        public ScheduleCollection Schedule { get { return new ScheduleCollection(N.Child("schedule")); } }
    }

    public sealed class ScheduleCollection : ConfigurationElementCollectionBase<Schedule>
    {
        internal ScheduleCollection(Node schedule) : base(schedule, true) { }

        internal override Schedule Wrap(Node item) { return new Schedule(item); }

        public Schedule Add(TimeSpan time)
        {
            Schedule s = CreateElement("add");
            s.Time = time;
            return Add(s);
        }
    }

    public sealed class Schedule : ConfigurationElement
    {
        internal Schedule(Node node) : base(node) { }

        public TimeSpan Time { get { return Span("value"); } set { SetAttributeValue("value", value); } }
    }

    public sealed class ApplicationPoolCpu : ConfigurationElement
    {
        internal ApplicationPoolCpu(Node node) : base(node) { }

        public ProcessorAction Action { get { return (ProcessorAction)Int("action"); } set { SetAttributeValue("action", value); } }
        public long Limit { get { return Long("limit"); } set { SetAttributeValue("limit", value); } }
        public TimeSpan ResetInterval { get { return Span("resetInterval"); } set { SetAttributeValue("resetInterval", value); } }
        public bool SmpAffinitized { get { return Bool("smpAffinitized"); } set { SetAttributeValue("smpAffinitized", value); } }
        public long SmpProcessorAffinityMask { get { return Long("smpProcessorAffinityMask"); } set { SetAttributeValue("smpProcessorAffinityMask", value); } }
        public long SmpProcessorAffinityMask2 { get { return Long("smpProcessorAffinityMask2"); } set { SetAttributeValue("smpProcessorAffinityMask2", value); } }
    }

    public sealed class ApplicationPoolFailure : ConfigurationElement
    {
        internal ApplicationPoolFailure(Node node) : base(node) { }

        public string AutoShutdownExe { get { return Str("autoShutdownExe"); } set { SetAttributeValue("autoShutdownExe", value); } }
        public string AutoShutdownParams { get { return Str("autoShutdownParams"); } set { SetAttributeValue("autoShutdownParams", value); } }
        public LoadBalancerCapabilities LoadBalancerCapabilities { get { return (LoadBalancerCapabilities)Int("loadBalancerCapabilities"); } set { SetAttributeValue("loadBalancerCapabilities", value); } }
        public string OrphanActionExe { get { return Str("orphanActionExe"); } set { SetAttributeValue("orphanActionExe", value); } }
        public string OrphanActionParams { get { return Str("orphanActionParams"); } set { SetAttributeValue("orphanActionParams", value); } }
        public bool OrphanWorkerProcess { get { return Bool("orphanWorkerProcess"); } set { SetAttributeValue("orphanWorkerProcess", value); } }
        public bool RapidFailProtection { get { return Bool("rapidFailProtection"); } set { SetAttributeValue("rapidFailProtection", value); } }
        public TimeSpan RapidFailProtectionInterval { get { return Span("rapidFailProtectionInterval"); } set { SetAttributeValue("rapidFailProtectionInterval", value); } }
        public long RapidFailProtectionMaxCrashes { get { return Long("rapidFailProtectionMaxCrashes"); } set { SetAttributeValue("rapidFailProtectionMaxCrashes", value); } }
    }
}
