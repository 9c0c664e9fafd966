/*
 * Describes one site for display: its name, ID, path, HTTP and FTP status text and its bindings.
 * Helper methods flatten the bindings into strings and test which protocols are present. Every
 * helper iterates Protocols, so that list must be set before any helper is called.
 */
using System;
using System.Web.UI;
using System.Web;
using Microsoft.Web.Administration;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.Web.SessionState;
using System.Linq;

[Serializable]
public class SiteOverviewInfo
{
    public string Name { get; set; }
    public long ID { get; set; }
    public string StatusHttp { get; set; }
    public string StatusFtp { get; set; }
    public string Path { get; set; }
    public List<Protocol> Protocols { get; set; }

    public string GetProtocolsString()
    {
        StringBuilder sb = new StringBuilder();
        foreach(Protocol p in Protocols)
        {
            if(p.HostName.Trim().Length == 0)
            {
                sb.AppendFormat("{0}:{1} ({2});", p.IP, p.Port, p.Type);
            }
            else
            {
                sb.AppendFormat("{0} on {1}:{2} ({3});", p.HostName, p.IP, p.Port, p.Type);
            }
        }

        // Strips only the trailing semicolons, so entries stay separated by ";" with none at the
        // end.
        return sb.ToString().TrimEnd(";".ToCharArray());
    }

    public string GetStatus()
    {
        StringBuilder sb = new StringBuilder();
        foreach(Protocol p in Protocols)
        {
            if(p.Type.ToLower() == "ftp")
            {
                sb.AppendFormat("{0} (ftp), ", StatusFtp);
            }
            else
            {
                // The ftp test ignores case but the http test is exact, so a Type of https
                // produces "unknown (https)".
                sb.AppendFormat("{0} ({1}), ", p.Type == "http" ? StatusHttp : "unknown", p.Type);
            }
        }

        return sb.ToString().TrimEnd(", ".ToCharArray());
    }

    public bool HasHttp()
    {
        // Uses Contains rather than equality, so https bindings also count as HTTP.
        return Protocols.Where((p) => p.Type.ToLower().Contains("http")).Count() > 0;
    }

    public bool HasFtp()
    {
        return Protocols.Where((p) => p.Type.ToLower() == "ftp").Count() > 0;
    }

    [Serializable]
    public class Protocol
    {
        public string Type { get; set; }
        public string HostName { get; set; }
        public string Port { get; set; }
        public string IP { get; set; }
    }
}
