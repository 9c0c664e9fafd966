/*
 * Plain holder for a site's default settings: application pool, physical-path credentials and
 * logon type, enabled protocols, FRT-prefixed tracing values, and connection and bandwidth limits.
 * It has no logic; callers fill and read the properties.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class SiteDefaults
{
    public string ApplicationPool { get; set; }
    public string PhysicalPathCredentials { get; set; }
    public string PhysicalPathCredentialsPassword { get; set; }
    public string CredentialsLogonType { get; set; }
    public string EnabledProtocols { get; set; }

    public string FRTDirectory { get; set; }
    public bool FRTEnabled { get; set; }
    public long FRTMaxNumTraceFiles { get; set; }

    public int LimitsConnectionTimeout { get; set; }
    public long LimitsMaxBandwidth { get; set; }
    public long LimitsMaxConnections { get; set; }
    public long LimitsMaxUrlSegments { get; set; }



    public SiteDefaults()
    {

    }
}
