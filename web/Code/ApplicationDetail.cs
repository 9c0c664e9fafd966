using System;
using System.Web;

/// <summary>
/// Detail aplikace obsahuje základní informace o aplikaci.
/// Je hlavně využíván při výpisech do datagridu.
/// </summary>
[Serializable]
public class ApplicationDetail
{
    /// <summary>
    /// Plain row data for grid display; values are stored as given, without checks.
    /// </summary>
    public string VirtualPath { get; set; }
    public string PhysicalPath { get; set; }
    public string Site { get; set; }
    public string ApplicationPool { get; set; }
    public string ApplicationPoolClrVersion { get; set; }

    /// <summary>
    /// Leaves every property null; the other constructor copies its arguments unchanged.
    /// </summary>
    public ApplicationDetail() { }
    public ApplicationDetail(string virtualPath, string physicalPath, string site, string applicationPool, string applicationPoolClrVersion)
	{
        this.VirtualPath = virtualPath;
        this.PhysicalPath = physicalPath;
        this.Site = site;
        this.ApplicationPool = applicationPool;
        this.ApplicationPoolClrVersion = applicationPoolClrVersion;
	}
}
