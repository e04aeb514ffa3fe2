using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using Microsoft.Win32;

namespace IPSxCore
{
    /// <summary>
    /// The process-wide values: application identity, folders, and the flags the programs set
    /// from the command line, the project parameters and the user settings. They are plain
    /// settable values read by their callers; the folders are derived from the data folder
    /// unless set.
    /// </summary>
    public static class SystemVariables
    {
        private static string applicationName;
        private static string appRootDir;
        private static string dataDir;
        private static string installDir;
        private static string projectDirectory;
        private static string cacheDirectory;
        private static string userDocuments;
        private static string userDataDir;
        private static string userProfile;
        private static string idrsResourceDir;
        private static string themeColor;
        private static string userColor;

        static SystemVariables()
        {
            Reset();
        }

        #region Identity

        /// <summary>The name of the program's entry assembly (the product edition).</summary>
        public static string AssemblyName { get; set; } = (Assembly.GetEntryAssembly() ?? typeof(SystemVariables).Assembly).GetName().Name;

        /// <summary>The product name (as the programs set it; default: AssemblyName).</summary>
        public static string ApplicationName
        {
            get => applicationName ?? AssemblyName;
            set => applicationName = value;
        }

        public static Version ApplicationVersion { get; set; } = (Assembly.GetEntryAssembly() ?? typeof(SystemVariables).Assembly).GetName().Version;

        /// <summary>The registry key of the application's machine settings (read by Load).</summary>
        public static string ApplicationKey { get; set; }

        public static string Company { get; set; } = "";

        public static string ServiceName { get; set; }

        /// <summary>The name of the application icon resource.</summary>
        public static string Icon { get; set; } = "ApplicationIcon";

        public static string HelpFile { get; set; }

        public static int StationId { get; set; }

        public static string StationName { get; set; } = Environment.MachineName;

        public static string UserName { get; set; } = Environment.UserName;

        public static string ProjectId { get; set; }

        public static string ProjectName { get; set; }

        /// <summary>Edition checks by the name the program runs under.</summary>
        public static bool IRISmart() => IsEdition("IRISmart");

        public static bool VelvaNia() => IsEdition("VelvaNia");

        private static bool IsEdition(string name)
        {
            return new[] { ApplicationName, AssemblyName, appRootDir }
                .Any(n => n != null && n.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        #endregion

        #region Modes

        public static bool IsServer { get; set; }
        public static bool IsService { get; set; }
        public static bool IsSharedData { get; set; }
        public static bool IsMultiThreadFlow { get; set; }
        public static bool EventHandling { get; set; } = true;

        #endregion

        #region Folders

        /// <summary>The folder name of the application under the data folders.</summary>
        public static string AppRootDir
        {
            get => appRootDir ?? ApplicationName;
            set => appRootDir = value;
        }

        public static string RootDir => AppRootDir;

        /// <summary>The folder the program runs from.</summary>
        public static string InstallDir
        {
            get => installDir ?? GetApplicationDir();
            set => installDir = value;
        }

        public static string GetApplicationDir()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        /// <summary>The machine-wide data folder (ProgramData).</summary>
        public static string GetSharedDataDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        /// <summary>
        /// The application's data folder: under the machine-wide folder for the service, the
        /// console and the server (IsSharedData), under the user's folder otherwise.
        /// </summary>
        public static string GetDataDir()
        {
            if (dataDir != null)
                return dataDir;
            var root = IsSharedData ? GetSharedDataDir() : Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(root, AppRootDir);
        }

        /// <summary>Sets the data folder (null: back to the default).</summary>
        public static void SetDataDir(string path)
        {
            dataDir = path;
        }

        public static string ApplicationDataDir => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppRootDir);

        public static string DefaultRepositoryPath => GetDataDir();

        public static string AppSettingsDir => Path.Combine(GetDataDir(), "Settings");

        public static string SettingsDir => AppSettingsDir;

        public static string CommonSettingsDir => Path.Combine(GetSharedDataDir(), AppRootDir, "Settings");

        public static string TempDir => Path.Combine(Path.GetTempPath(), AppRootDir);

        public static string BackupDir => Path.Combine(GetDataDir(), "Backup");

        public static string IconsDirectory => Path.Combine(GetDataDir(), "Icons");

        public static string PhantomJsDir => Path.Combine(InstallDir, "PhantomJs");

        public static string IdrsResourceDir
        {
            get => idrsResourceDir ?? Path.Combine(InstallDir, "resources");
            set => idrsResourceDir = value;
        }

        public static string UserProfile
        {
            get => userProfile ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            set => userProfile = value;
        }

        public static string UserDocuments
        {
            get => userDocuments ?? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            set => userDocuments = value;
        }

        public static string UserDataDir
        {
            get => userDataDir ?? GetDataDir();
            set => userDataDir = value;
        }

        public static string DefaultExportDirectory => Path.Combine(UserDocuments, AppRootDir);

        /// <summary>The folder holding the projects ($(DataDir)\Projects).</summary>
        public static string GetProjectDir() => Path.Combine(GetDataDir(), "Projects");

        /// <summary>The folder of the current project (default: ProjectName under GetProjectDir).</summary>
        public static string ProjectDirectory
        {
            get => projectDirectory ?? Path.Combine(GetProjectDir(), ProjectName ?? "");
            set => projectDirectory = value;
        }

        public static string GetProjectDirectory() => ProjectDirectory;

        /// <summary>The project name a project file stands for: its folder's name.</summary>
        public static string GetProjectName(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return filePath;
            var folder = Path.GetDirectoryName(filePath);
            return string.IsNullOrEmpty(folder) ? Path.GetFileNameWithoutExtension(filePath) : Path.GetFileName(folder);
        }

        public static string GetRelativeSamplesDir() => "Samples";

        public static string SamplesDirectory => Path.Combine(ProjectDirectory, GetRelativeSamplesDir());

        public static string GetDefaultSampleImage() => Path.Combine(InstallDir, GetRelativeSamplesDir(), "sample.tif");

        public static string GetScanningDir() => Path.Combine(GetDataDir(), "Scanning");

        public static string CacheRootDirectory => Path.Combine(GetDataDir(), "Cache");

        /// <summary>The cache folder of the current project (default: ProjectName under CacheRootDirectory).</summary>
        public static string CacheDirectory
        {
            get => cacheDirectory ?? GetCacheDirectory(ProjectName ?? "");
            set => cacheDirectory = value;
        }

        public static string GetCacheDirectory(string name) => Path.Combine(CacheRootDirectory, name);

        public static string GetDefaultCache(string name) => GetCacheDirectory(name);

        /// <summary>The path of a flow file (".xml" added when missing) in the folder, or null.</summary>
        public static string FindFlow(string directory, string file)
        {
            if (string.IsNullOrEmpty(file))
                return null;
            if (!file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                file += ".xml";
            foreach (var candidate in new[] { Path.Combine(directory ?? "", file), Path.Combine(GetDataDir(), "Flows", file), Path.Combine(InstallDir, "Flows", file) })
                if (File.Exists(candidate))
                    return candidate;
            return null;
        }

        /// <summary>The configuration file that goes with a flow file (same name, ".config"), or the flow file itself.</summary>
        public static string FindConfig(string xmlPath)
        {
            var config = Path.ChangeExtension(xmlPath, ".config");
            return File.Exists(config) ? config : xmlPath;
        }

        public static string FindProjectCustomIcon(string name) => FindIcon("Projects", name);

        public static string FindProjectLargeIcon(string name) => FindIcon("Main", name);

        public static string FindUserCustomIcon(string name) => FindIcon("Users", name);

        public static string FindGroupCustomIcon(string name) => FindIcon("Groups", name);

        public static string FindRecipientCustomIcon(string name) => FindIcon("Recipients", name);

        /// <summary>The image file of a custom icon (name with or without extension) in IconsDirectory\kind, or null.</summary>
        private static string FindIcon(string kind, string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            var folder = Path.Combine(IconsDirectory, kind);
            if (!Directory.Exists(folder))
                return null;
            if (Path.HasExtension(name) && File.Exists(Path.Combine(folder, name)))
                return Path.Combine(folder, name);
            return Directory.EnumerateFiles(folder, Path.GetFileNameWithoutExtension(name) + ".*").FirstOrDefault();
        }

        /// <summary>The semaphore name of the background activity counter.</summary>
        public static string ActivitySemaphore => "Global\\" + AppRootDir + "-Activity";

        #endregion

        #region Input

        public static string InputImagesWildcard { get; set; } = "*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.pdf";

        /// <summary>True when the file is one the input reads (InputImagesWildcard; office files when ImportOffice).</summary>
        public static bool CanRead(string file)
        {
            return CanRead(file, ImportOffice);
        }

        public static bool CanRead(string file, bool withOffice)
        {
            var extension = Path.GetExtension(file ?? "");
            if (string.IsNullOrEmpty(extension))
                return false;
            var patterns = InputImagesWildcard.Split(';').Select(p => p.Trim().TrimStart('*'));
            if (patterns.Any(p => string.Equals(p, extension, StringComparison.OrdinalIgnoreCase)))
                return true;
            return withOffice && new[] { ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx", ".rtf", ".txt", ".htm", ".html", ".msg", ".eml" }
                .Contains(extension, StringComparer.OrdinalIgnoreCase);
        }

        public static bool ImportOffice { get; set; }
        public static bool ImportPdfAnnotations { get; set; }
        public static int InputFileTimeout { get; set; }
        public static bool SkipInvalidImages { get; set; }
        public static string ScannerName { get; set; }
        public static string ScannerTimeout { get; set; }
        public static string PdfConverterExe { get; set; }
        public static bool UsePhantomJsPdfConverter { get; set; }
        public static bool ImageSplitMultipageSeparation { get; set; }
        public static bool AutoRotateAllImages { get; set; }
        public static bool DirectLoadIdrs { get; set; }
        public static bool AlwaysBinarize { get; set; }
        public static bool BinarizationSmoothing { get; set; }
        public static int BinarizationThreshold { get; set; }
        public static int FingerPrintTimeOut { get; set; }
        public static int FingerPrintConfidence { get; set; }
        public static uint AutoCaptureMaxUpTime { get; set; }
        public static int Threads { get; set; }
        public static bool SkipWebVerify { get; set; }

        #endregion

        #region Processing and output

        public static bool ExportAll { get; set; }
        public static bool ExportValueNotKey { get; set; }
        public static bool DeleteBatchOnExport { get; set; }
        public static bool BackupProject { get; set; }
        public static bool CacheDataSource { get; set; }
        public static bool CollisionHandlingAppend { get; set; }
        public static bool CompressTiffInPip { get; set; }
        public static bool DataExtractMultiStream { get; set; }
        public static bool DateVariablesAsString { get; set; }
        public static bool DisableEnhancedNaming { get; set; }
        public static bool RemoveTabs { get; set; }
        public static bool ResetFieldsOnSplit { get; set; }
        public static bool ResetTargetOnMerge { get; set; }
        public static bool ResetTypeOnSplit { get; set; }
        public static bool StrictIndexEvaluation { get; set; }
        public static bool StrictIndexValidation { get; set; }
        public static bool FastMode { get; set; }
        public static uint OutputImageResolution { get; set; }
        public static ulong OutputDocumentMaximumMemoryConsumption { get; set; }
        public static int OutputDocumentPdfThreadCount { get; set; }

        #endregion

        #region User interface

        public static CultureInfo UserCulture => string.IsNullOrEmpty(UserCultureName) ? CultureInfo.CurrentUICulture : CultureInfo.GetCultureInfo(UserCultureName);
        public static string UserCultureName { get; set; }
        public static double ScaleFactorY { get; set; } = 1.0;

        /// <summary>The product's accent colour (WPF).</summary>
        public static Color ThemeColor
        {
            get => themeColor == null ? Color.FromRgb(0, 151, 166) : (Color)ColorConverter.ConvertFromString(themeColor);
            set => themeColor = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The colour of the signed-in user's theme (WPF).</summary>
        public static Color UserColor
        {
            get => userColor == null ? ThemeColor : (Color)ColorConverter.ConvertFromString(userColor);
            set => userColor = value.ToString(CultureInfo.InvariantCulture);
        }

        public static bool AllowSplitMergeInViewer { get; set; }
        public static bool AnchorShapeSelection { get; set; }
        public static bool AutoSelect { get; set; }
        public static bool ColorMatching { get; set; }
        public static bool CustomIdentification { get; set; }
        public static bool CustomNaming { get; set; }
        public static bool CustomSeparation { get; set; }
        public static bool DisableRefactorInDesign { get; set; }
        public static bool DottedLineHighlights { get; set; }
        public static bool EnableDragAndDropOnFields { get; set; }
        public static bool FieldsPanelRefresh { get; set; }
        public static bool ImageFiltering { get; set; }
        public static bool NoThumbnails { get; set; }
        public static bool OpenLastProject { get; set; }
        public static bool ScanAfterValidation { get; set; }
        public static bool SelectText { get; set; }
        public static bool SideIcon { get; set; }
        public static bool SideName { get; set; }
        public static bool StreamThumbnails { get; set; }
        public static bool ThumbnailsRendering { get; set; }
        // The parts the programs show: each built part starts shown; those left out or empty start
        // hidden (achievements, anchors, check marks, the fingerprint operation, the templates
        // list, the updates of another edition, the two empty wizard groups of the ribbon).
        public static bool ShowAchievements { get; set; }
        public static bool ShowAnchors { get; set; }
        public static bool ShowAttach { get; set; } = true;
        public static bool ShowBatches { get; set; } = true;
        public static bool ShowCapture { get; set; } = true;
        public static bool ShowCheckMarks { get; set; }
        public static bool ShowCreateProject { get; set; } = true;
        public static bool ShowDatasources { get; set; } = true;
        public static bool ShowDeleteProject { get; set; } = true;
        public static bool ShowDesigner { get; set; } = true;
        public static bool ShowDocuments { get; set; } = true;
        public static bool ShowExportProject { get; set; } = true;
        public static bool ShowFeatures { get; set; } = true;
        public static bool ShowFieldsInBatches { get; set; } = true;
        public static bool ShowFieldsInDocuments { get; set; } = true;
        public static bool ShowFieldsInPages { get; set; } = true;
        public static bool ShowFingerPrint { get; set; }
        public static bool ShowGroups { get; set; } = true;
        public static bool ShowImportProject { get; set; } = true;
        public static bool ShowInsertAfter { get; set; } = true;
        public static bool ShowInsertBefore { get; set; } = true;
        public static bool ShowLogin { get; set; } = true;
        public static bool ShowLogs { get; set; }
        public static bool ShowLogsForced { get; set; }
        public static bool ShowManage { get; set; } = true;
        public static bool ShowOperationsInNavigation { get; set; } = true;
        public static bool ShowOutputs { get; set; } = true;
        public static bool ShowPages { get; set; } = true;
        public static bool ShowParameters { get; set; } = true;
        public static bool ShowPrint { get; set; } = true;
        public static bool ShowRename { get; set; } = true;
        public static bool ShowReorder { get; set; } = true;
        public static bool ShowRescan { get; set; } = true;
        public static bool ShowSaveAsProject { get; set; } = true;
        public static bool ShowScripts { get; set; } = true;
        public static bool ShowServer { get; set; } = true;
        public static bool ShowTemplates { get; set; }
        public static bool ShowTextTypes { get; set; } = true;
        public static bool ShowUpdates { get; set; }
        public static bool ShowUserSettings { get; set; } = true;
        public static bool ShowUsers { get; set; } = true;
        public static bool ShowWizardInDesigner { get; set; }
        public static bool ShowWizardInNavigation { get; set; }
        public static bool ShowWizardInViewer { get; set; } = true;

        #endregion

        /// <summary>
        /// Reads the machine settings of ApplicationKey (HKLM, then HKCU): InstallDir, DataDir and
        /// IdrsResourceDir override the defaults. Missing keys leave the defaults.
        /// </summary>
        public static void Load()
        {
            if (string.IsNullOrEmpty(ApplicationKey))
                return;
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(ApplicationKey) ?? Registry.CurrentUser.OpenSubKey(ApplicationKey))
                {
                    if (key == null)
                        return;
                    if (key.GetValue("InstallDir") is string install && install.Length > 0)
                        installDir = install;
                    if (key.GetValue("DataDir") is string data && data.Length > 0)
                        dataDir = data;
                    if (key.GetValue("IdrsResourceDir") is string idrs && idrs.Length > 0)
                        idrsResourceDir = idrs;
                }
            }
            catch (Exception e)
            {
                Log.TraceWarning("SystemVariables.Load: " + e.Message);
            }
        }

        /// <summary>
        /// Back to the defaults of the values a project sets from its parameters (before a
        /// project is created or read).
        /// </summary>
        public static void Reset()
        {
            ExportAll = false;
            ExportValueNotKey = false;
            DeleteBatchOnExport = false;
            BackupProject = false;
            CacheDataSource = false;
            CollisionHandlingAppend = false;
            DataExtractMultiStream = false;
            DateVariablesAsString = false;
            DisableEnhancedNaming = false;
            RemoveTabs = false;
            ResetFieldsOnSplit = false;
            ResetTargetOnMerge = false;
            ResetTypeOnSplit = false;
            ImageSplitMultipageSeparation = false;
            AutoRotateAllImages = false;
            ImportPdfAnnotations = false;
            SkipInvalidImages = false;
            UsePhantomJsPdfConverter = false;
            SkipWebVerify = false;
            BinarizationSmoothing = false;
            BinarizationThreshold = 0;
            FingerPrintTimeOut = 0;
            FingerPrintConfidence = 0;
            AutoCaptureMaxUpTime = 0;
            InputFileTimeout = 0;
            Threads = 0;
            OutputImageResolution = 0;
            ProjectId = null;
        }
    }
}
