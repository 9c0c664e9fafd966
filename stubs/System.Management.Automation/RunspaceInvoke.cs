// Stand-in for Windows PowerShell's System.Management.Automation (RunspaceInvoke, PSObject), which
// this machine cannot have. It carries out the only scripts the project runs: appcmd's
// "add|list|restore|delete backup" and "iisreset", on the IIS stand-in's configuration file (the path
// in IISADMIN_APPHOST). A backup is a named copy of that file in backup/<name>/ beside it.
// It answers with appcmd's own kind of lines: BACKUP "name", and ERROR ( message:... ) on failure.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management.Automation
{
    public class PSObject
    {
        public PSObject(object baseObject)
        {
            // Unlike PowerShell's PSObject, whose constructor throws ArgumentNullException for a
            // null object, this stub stores null as the BaseObject.
            BaseObject = baseObject;
        }

        public object BaseObject { get; private set; }
    }

    public class RunspaceInvoke : IDisposable
    {
        public Collection<PSObject> Invoke(string script)
        {
            return Invoke(script, new string[0]);
        }

        public Collection<PSObject> Invoke(string script, IEnumerable input)
        {
            var output = new Collection<PSObject>();
            Match appcmd = Regex.Match(script, @"appcmd\.exe\W*\s+(add|list|restore|delete) backup", RegexOptions.IgnoreCase);
            if (appcmd.Success)
            {
                string verb = appcmd.Groups[1].Value.ToLowerInvariant();
                if (verb == "list")
                    Backups(output);
                else
                    foreach (object name in input)
                        output.Add(new PSObject(Backup(verb, name.ToString())));
            }
            else if (Regex.IsMatch(script, @"\biisreset\b", RegexOptions.IgnoreCase))
            {
                // Nothing of the stand-in IIS runs between requests, so a restart only answers.
                output.Add(new PSObject("Attempting stop..."));
                output.Add(new PSObject("Internet services successfully stopped"));
                output.Add(new PSObject("Attempting start..."));
                output.Add(new PSObject("Internet services successfully restarted"));
            }
            else
            {
                // RunspaceInvoke in PowerShell hands any script to a runspace. This stub answers
                // only appcmd's backup verbs and iisreset, and throws NotSupportedException for
                // everything else.
                throw new NotSupportedException("The PowerShell stand-in does not run this script: " + script);
            }
            return output;
        }

        private static string ConfigPath
        {
            get { return Environment.GetEnvironmentVariable("IISADMIN_APPHOST"); }
        }

        private static string BackupRoot
        {
            get { return Path.Combine(Path.GetDirectoryName(ConfigPath), "backup"); }
        }

        private static void Backups(Collection<PSObject> output)
        {
            if (!Directory.Exists(BackupRoot))
                return;
            foreach (string dir in Directory.GetDirectories(BackupRoot).OrderBy(d => d))
                output.Add(new PSObject("BACKUP \"" + Path.GetFileName(dir) + "\""));
        }

        private static string Backup(string verb, string name)
        {
            if (name.Trim().Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOfAny("\\/:*?\"<>|".ToCharArray()) >= 0)
                return "ERROR ( message:Invalid backup name \"" + name + "\". )";
            string dir = Path.Combine(BackupRoot, name);
            string copy = Path.Combine(dir, Path.GetFileName(ConfigPath));
            bool exists = File.Exists(copy);
            switch (verb)
            {
                case "add":
                    if (exists)
                        return "ERROR ( message:Backup \"" + name + "\" already exists. )";
                    Directory.CreateDirectory(dir);
                    File.Copy(ConfigPath, copy);
                    return "BACKUP object \"" + name + "\" added";
                case "restore":
                    if (!exists)
                        return "ERROR ( message:Backup \"" + name + "\" does not exist. )";
                    File.Copy(copy, ConfigPath, true);
                    return "Restored configuration from backup \"" + name + "\"";
                default:
                    if (!exists)
                        return "ERROR ( message:Backup \"" + name + "\" does not exist. )";
                    Directory.Delete(dir, true);
                    return "BACKUP object \"" + name + "\" deleted";
            }
        }

        /// <summary>
        /// Empty here, while the library's RunspaceInvoke closes its runspace on Dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
