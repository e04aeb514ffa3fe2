using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Serialization;
using IPSxCore;

namespace IPSx.Updater
{
    /// <summary>The update check's own settings, kept in &lt;AppSettingsDir&gt;\Update.xml.</summary>
    public class Update
    {
        /// <summary>The update server's address; its folder &lt;ServerUrl&gt;&lt;AssemblyName&gt;/ holds the versions.</summary>
        public string ServerUrl { get; set; }

        public DateTime LastUpdate { get; set; }

        /// <summary>Days between two automatic checks.</summary>
        public int UpdateInterval { get; set; } = 7;

        public bool UpdateHasBeenDisplayed { get; set; }
    }

    /// <summary>A version the update server offers.</summary>
    public class UpdateVersion
    {
        public string Version { get; set; }
    }

}

namespace CyvaTixApi
{
    using IPSx.Updater;

    /// <summary>
    /// The update check: the versions the update server offers (&lt;version&gt;.zip in the product's folder there, with
    /// its release notes &lt;version&gt;.html), those newer than this program's, and the state of a download.
    /// </summary>
    public static class UpdateManager
    {
        public static bool UpdaterIsBusy;
        public static bool CanLaunchSetup;
        public static bool WorkToSave;
        public static string AskedVersion;
        public static int NbrTimeOut;

        /// <summary>The newest versions newer than this program's (newest first, at most three); null until a check.</summary>
        public static List<UpdateVersion> LastThreeAvailableVersions;

        public static string currentVersion => SystemVariables.ApplicationVersion.ToString();

        public static string LastVersion => LastThreeAvailableVersions?.FirstOrDefault()?.Version;

        public static string ProductURL => GetUpdateInformations().ServerUrl + SystemVariables.AssemblyName + "/";

        private static string InformationPath => Path.Combine(SystemVariables.AppSettingsDir, "Update.xml");

        private static string ReleaseNotePath => Path.GetTempPath() + "releaseNotes.html";

        public static void Init()
        {
            AskedVersion = null;
            LastThreeAvailableVersions = null;
            CanLaunchSetup = false;
        }

        /// <summary>Reads the versions the server offers; true when one is newer than this program. A server that can't be reached (or none set) counts a time-out.</summary>
        public static bool IsUpdateAvailable()
        {
            string list;
            try
            {
                using (var client = new WebClient { Proxy = GetProxy() })
                    list = client.DownloadString(ProductURL);
            }
            catch (Exception e) when (e is WebException || e is UriFormatException)
            {
                NbrTimeOut++;
                return false;
            }
            LastThreeAvailableVersions = list.Split('\n')
                .Where(n => n.EndsWith(".zip") && Version.TryParse(Path.GetFileNameWithoutExtension(n), out var v) && v > SystemVariables.ApplicationVersion)
                .Select(n => Version.Parse(Path.GetFileNameWithoutExtension(n))).OrderByDescending(v => v).Take(3)
                .Select(v => new UpdateVersion { Version = v.ToString() }).ToList();
            return LastThreeAvailableVersions.Count > 0;
        }

        /// <summary>Fetches the asked version's release notes into releaseNotes.html in the temp folder; false when the server has none.</summary>
        public static bool DownloadReleaseNote()
        {
            try
            {
                using (var client = new WebClient { Proxy = GetProxy() })
                    client.DownloadFile(ProductURL + AskedVersion + ".html", ReleaseNotePath);
                return true;
            }
            catch (Exception e) when (e is WebException || e is UriFormatException)
            {
                return false;
            }
        }

        public static IWebProxy GetProxy() => WebRequest.DefaultWebProxy;

        public static Update GetUpdateInformations()
        {
            if (!File.Exists(InformationPath))
                return new Update();
            using (var stream = File.OpenRead(InformationPath))
                return (Update)new XmlSerializer(typeof(Update)).Deserialize(stream);
        }

        public static void SaveUpdateInformation(Update update)
        {
            Directory.CreateDirectory(SystemVariables.AppSettingsDir);
            using (var stream = File.Create(InformationPath))
                new XmlSerializer(typeof(Update)).Serialize(stream, update);
        }

        /// <summary>Deletes the downloaded zip and the release notes.</summary>
        public static void ClearTempFiles()
        {
            File.Delete(Path.GetTempPath() + "\\file.zip");
            File.Delete(ReleaseNotePath);
        }

        /// <summary>Deletes the versions unpacked in the settings folder other than the asked one.</summary>
        public static void RemoveOldVersion()
        {
            foreach (var dir in Directory.GetDirectories(SystemVariables.AppSettingsDir))
                if (Version.TryParse(Path.GetFileName(dir), out _) && Path.GetFileName(dir) != AskedVersion)
                    Directory.Delete(dir, true);
        }
    }
}
