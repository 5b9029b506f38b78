/*
 * Decides whether a newer build is published by reading the version of the installed assembly
 * named in the AppFile setting and comparing it with a version string downloaded from the update
 * address. IsUpdateRequired drives this: GetInstalledVersion, then HasLatestUpdate, which calls
 * GetServerVersionNumber and GetUrl. Download or parsing failures become false, so a failed check
 * reads as no update. ReplaceFiles separately copies a folder tree into an install location.
 */
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System;

namespace Solsalor.Common
{
    public class ApplicationVersionServer
    {
        /// <summary>
        /// Lazy&lt;T&gt; here uses its default thread-safe mode, so concurrent first reads of
        /// Instance still build one object.
        /// </summary>
        private static readonly Lazy<ApplicationVersionServer> lazy =
            new Lazy<ApplicationVersionServer>(() => new ApplicationVersionServer());

        public static ApplicationVersionServer Instance { get { return lazy.Value; } }

        public ApplicationVersionServer()
        {

        }

        private WebClient GetWebClient()
        {
            return new WebClient();
        }

        public bool HasLatestUpdate(string currentVersionNo)
        {
            try
            {
                var server = GetServerVersionNumber();
                // "error" is what GetServerVersionNumber returns when DownloadData yields null.
                if (server == "error")
                {
                    return false;
                }
                Version currentVersion = new Version(currentVersionNo);
                // Malformed text, such as a single part or leftover spaces, makes Version throw,
                // and the catch below maps that to false.
                Version serverVersion = new Version(server);
                int versionComparison = currentVersion.CompareTo(serverVersion);

                if (versionComparison > 0)
                {
                    return false;
                }
                else if (versionComparison < 0)
                {
                    return true;
                }
                return false;
            }
            catch { return false; }

        }

        public string GetServerVersionNumber()
        {
            var client = GetWebClient();

            try
            {
                // Network failures are rethrown here, and HasLatestUpdate turns them into false.
                byte[] data = client.DownloadData(GetUrl());

                if (data != null)
                {
                    var content = Encoding.UTF8.GetString(data);
                    // Removes every CRLF pair so that a trailing line break in the published file
                    // does not end up in the version string.
                    return content.Replace("\r\n", "");
                }
                return "error";
            }
            catch { throw; }
            finally { client.Dispose(); }
        }

        public string GetInstalledVersion()
        {
            // A missing AppFile key leaves this null, and Path.Combine then throws; nothing here
            // catches it.
            string ApplicationFile = System.Configuration.ConfigurationManager.AppSettings["AppFile"];
            string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string currentFile = Path.Combine(BaseDirectory, ApplicationFile);

            TextLogger.Logger.WriteMessage("Service Path: " + currentFile);
            var currentVersion = AssemblyName.GetAssemblyName(currentFile).Version;
            string currentVersionNo = "" + currentVersion.Major + "." + currentVersion.Minor + "." + currentVersion.Build + "." + currentVersion.Revision + "";
            return currentVersionNo;
        }

        public void ReplaceFiles(DirectoryInfo dir, string installPath)
        {
            // The source folder's own name is added under installPath, so copying "bin" into P
            // writes to P\bin. Existing files are overwritten, and files with no source copy are
            // left in place.
            installPath = Path.Combine(installPath, dir.Name);

            if (!Directory.Exists(installPath))
            {
                Directory.CreateDirectory(installPath);
            }


            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                File.Copy(file.FullName, Path.Combine(installPath, file.Name), true);
            }

            var cDirs = dir.GetDirectories();
            foreach (var cDi in cDirs)
            {
                // Passing the already extended path nests each subfolder one level deeper,
                // mirroring the source tree.
                ReplaceFiles(cDi, installPath);
            }

        }

        public bool IsUpdateRequired()
        {
            string currentVersionNo = GetInstalledVersion();
            // Failures in GetInstalledVersion propagate to the caller, unlike download failures.
            return HasLatestUpdate(currentVersionNo);
        }

        public string GetUrl()
        {
            string updateURL = "https://www.solsalor.example/SolsalorSyncVersionNo.txt";
            // The updateUrl setting wins when present; the built-in address applies only when that
            // key is absent.
            return System.Configuration.ConfigurationManager.AppSettings["updateUrl"] ?? updateURL;
        }
    }
}
