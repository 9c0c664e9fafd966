/*
 * A serializable data holder that carries the application path, virtual path, physical path and
 * identity of a virtual directory. The parameterless constructor leaves all four properties null,
 * while the other constructor sets all four.
 */
using System;

/// <summary>
/// A DTO class designed to encapsulate data about a virtual directory and its containing application
/// </summary>
[Serializable()]
public class VirtualDirectoryDetail
{
    public string ApplicationPath { get; set; }
    public string VirtualPath { get; set; }
    public string PhysicalPath { get; set; }
    public string Identity { get; set; }

    public VirtualDirectoryDetail()
    { }

    public VirtualDirectoryDetail(string applicationPath, string virtualPath, string physicalPath, string identity)
    {
        ApplicationPath = applicationPath;
        VirtualPath = virtualPath;
        PhysicalPath = physicalPath;
        Identity = identity;
    }
}
