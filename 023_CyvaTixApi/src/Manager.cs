using System;
using System.IO;
using System.Linq;
using IPSxCore;

namespace CyvaTixApi
{
    /// <summary>
    /// Starts and stops what a program of the product shares with the others: the OCR engine's
    /// modules and this machine's project service.
    /// </summary>
    public static class Manager
    {
        /// <summary>The OCR engine's wrapper must load beside the program; when it can't, the OCR steps fail later.</summary>
        public static void CheckIdrsDlls()
        {
            try
            {
                Log.TraceInformation("OCR engine: " + typeof(IDRSNET.CIDRS).Assembly.Location);
            }
            catch (Exception e)
            {
                Log.TraceException(e, "OCR engine");
            }
        }

        /// <summary>The engine's resource folder (SystemVariables.IdrsResourceDir) must exist for recognition.</summary>
        public static void CheckIdrsResources()
        {
            if (!Directory.Exists(SystemVariables.IdrsResourceDir))
                Log.TraceWarning("OCR resources not found: " + SystemVariables.IdrsResourceDir);
        }

        /// <summary>
        /// Sets up the engine's modules (under their licence; Service.InitializeIdrs throws when it
        /// is refused) unless told not to, and reads the managed projects of this machine's
        /// repository when asked (before anyone logs in).
        /// </summary>
        public static void Start(bool loadProjects, Modules modules, bool initializeIdrs)
        {
            if (initializeIdrs)
                Service.InitializeIdrs(modules);
            if (loadProjects)
                ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.UpdateManagedProjects(true);
        }

        /// <summary>Unpacks the zip of the install folder into the folder (files there kept unless overwrite); nothing when there is no such zip.</summary>
        public static void CopyFiles(string zip, string folder, bool overwrite)
        {
            string path = Path.Combine(SystemVariables.InstallDir, zip);
            if (!File.Exists(path))
                return;
            using (var archive = new System.IO.Compression.ZipArchive(File.OpenRead(path)))
            {
                foreach (var entry in archive.Entries)
                {
                    string file = Path.Combine(folder, entry.FullName);
                    if (entry.Name.Length == 0 || (!overwrite && File.Exists(file)))
                        continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    using (var source = entry.Open())
                    using (var target = File.Create(file))
                        source.CopyTo(target);
                }
            }
        }

        /// <summary>The version an install file holds (its Version element, as the splash reads it), else the default given.</summary>
        public static string GetVersion(string file, string defaultVersion)
        {
            if (!File.Exists(file))
                return defaultVersion;
            return System.Xml.Linq.XDocument.Load(file).Descendants().LastOrDefault(e => string.Equals(e.Name.LocalName, "Version", StringComparison.OrdinalIgnoreCase))?.Value ?? defaultVersion;
        }

        /// <summary>Writes the version as the install file's Version element.</summary>
        public static void SetVersion(string file, string version)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            new System.Xml.Linq.XElement("Install", new System.Xml.Linq.XElement("Version", version)).Save(file);
        }

        /// <summary>Unloads the engine.</summary>
        public static void Stop()
        {
            Service.FinalizeIdrs();
        }
    }
}
