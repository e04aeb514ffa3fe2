/*
 * Holds one project's configuration and exposes it to the UI through change notifications.
 * Assigning Current applies the project's culture to global parsing and formatting, while setting
 * Culture on its own only updates the OCR language settings. Getters resolve defaults such as the
 * icon, export directory, cache directory and current image. Write and WriteString turn the
 * project into XML plus the contents of script files kept under the project directory. Every guid
 * attribute is removed from that text, so two projects that differ only in their GUIDs produce the
 * same string.
 */
using IPSx.Api;
using IPSxCore;
using IPSxCore.Expression;
using IdrsLanguage;
using Language = IdrsLanguage.Language;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Linq;

namespace CyvaTixApi
{
    public partial class Project : HierarchicalData, IContext, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared across the whole process; the Current setter applies the culture before storing
        /// the project.
        /// </summary>
        private static Project _current;
        private bool _debugging;
        public static Project Current
        {
            get => _current;
            set
            {
                // A project with a null Culture leaves the global cultures exactly as the previous
                // current project set them.
                if (value?.Culture != null)
                    value.SetCultureAsGlobal();
                _current = value;
            }
        }

        private void SetCultureAsGlobal()
        {
            if (Culture == null)
                return;

            // Parsing and formatting both use the same CultureInfo, so values the project formats
            // can be parsed back without a culture mismatch.
            IPSxGlobal.Instance.ParsingCulture = Culture.Info;
            IPSxGlobal.Instance.FormattingCulture = Culture.Info;
        }

        
        /// <summary>Registers the project's data sources (every registration dropped first when clear).</summary>
        public void UpdateDataSources(bool clear)
        {
            if (clear)
                DataSourceContext.Instance.Clear();
            // Only entries that implement IDataSourceProvider register anything; the 'as' cast
            // skips all other data-source settings.
            foreach (var settings in DataSourceTypes)
                (settings as IDataSourceProvider)?.RegisterDataSources();
        }

        public void UpdateDataContext(bool clear)
        {
            // Data sources are registered before fingerprints are updated, and any exception from
            // UpdateFingerprints is caught here and does not reach the caller.
            UpdateDataSources(clear);

            try
            {
                UpdateFingerprints(false);
            }
            catch (Exception ex)
            {
            }
        }

        public override string ToString()
        {
            // Falls back to the file name only when DisplayName is null; an empty DisplayName is
            // returned unchanged.
            return DisplayName ?? System.IO.Path.GetFileName(Path);
        }
       
        private ProjectCollection parent { get; set; }
        public ProjectCollection Parent
        {
            get => parent;

            set
            {
                // Assigning the same collection again does nothing, so the project is neither
                // removed nor added twice.
                if (parent == value)
                    return;

                // Detaches from the old collection before switching; assigning null only detaches.
                if (parent?.Contains(this) == true)
                    parent.Remove(this);

                
                parent = value;
                // The Contains checks keep the project from being added twice when the new
                // collection already holds it.
                if (parent?.Contains(this) == false)
                    parent.Add(this);
                
            }
        }

        
        public override ImageSource Icon
        {
            get
            {
                ImageSource icon = null;

                var path = IconString;

                // An icon is loaded only when IconString resolves to a file that exists; otherwise
                // Icon is null.
                if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
                {
                    try
                    {
                        icon = new BitmapImage(new Uri(path));
                    }
                    catch (Exception ex)
                    {
                        // A file that exists but cannot be decoded is logged, and Icon returns
                        // null.
                        Log.TraceException(ex);
                    }
                }

                return icon;
            }
        }

        /// <summary>
        /// Icon name used when no custom icon is set, or when the one that is set cannot be found.
        /// </summary>
        private const string DefaultIcon = "cube12";

        public bool Debugging
        {
            get => _debugging;
            set
            {
                _debugging = value;
                OnPropertyChanged("Debugging");
            }
        }

        public bool Invoice { get; set; }

        public string CreationUser { get; set; }

        

        public string CreationUserName { get; set; }

        

        public DateTime CreationDateTime { get; set; }

        

        public string ModificationUser { get; set; }

        
        public string ModificationIpsUser { get; set; }

        

        public DateTime ModificationDateTime { get; set; }

        public Guid Guid { get; set; }

        public string IconString
        {
            get
            {
                // Resolution order: the custom icon for _icon, then the large icon for _icon, then
                // the same two lookups for DefaultIcon. For example, if "truck" is found by
                // neither lookup, "cube12" is tried as a custom icon and then as a large icon. If
                // nothing is found, the null or empty result is returned.
                string found;

                //If _icon has been set, use it
                if (!String.IsNullOrEmpty(_icon))
                {
                    found = SystemVariables.FindProjectCustomIcon(_icon);

                    if (String.IsNullOrEmpty(found))
                        found = SystemVariables.FindProjectLargeIcon(_icon);
                }
                else
                {
                    found = SystemVariables.FindProjectCustomIcon(DefaultIcon);

                    if (String.IsNullOrEmpty(found))
                        found = SystemVariables.FindProjectLargeIcon(DefaultIcon);
                }

                //If the custom icon does not exist, use the default logo
                if (String.IsNullOrEmpty(found))
                {
                    found = SystemVariables.FindProjectCustomIcon(DefaultIcon);

                    if (String.IsNullOrEmpty(found))
                        found = SystemVariables.FindProjectLargeIcon(DefaultIcon);
                }

                return found;
            }

            set
            {
                // Stores the icon name, not the resolved path. Icon is raised as well because it
                // is computed from IconString.
                _icon = value;
                OnPropertyChanged("Icon");
                OnPropertyChanged("IconString");
            }
        }
        

        public int SpeedometerLocation
        {
            get => _speedometerLocation;
            set
            {
                // The speedometer and details properties raise change notifications only when the
                // value actually differs.
                if (_speedometerLocation == value)
                    return;

                _speedometerLocation = value;
                OnPropertyChanged("SpeedometerLocation");
            }
        }


        public int SpeedometerSize
        {
            get => _speedometerSize;
            set
            {
                if (_speedometerSize == value)
                    return;

                _speedometerSize = value;
                OnPropertyChanged("SpeedometerSize");
            }
        }

        public bool ShowSpeedometer
        {
            get => _showSpeedometer;
            set
            {
                if (_showSpeedometer == value)
                    return;
                _showSpeedometer = value;
                OnPropertyChanged("ShowSpeedometer");
            }
        }
        public bool ShowDetails
        {
            get => _showDetails;
            set
            {
                if (_showDetails == value)
                    return;
                _showDetails = value;
                OnPropertyChanged("ShowDetails");
            }
        }

        private bool _showSpeedometer;
        private bool _showDetails;


        private const int CurrentVersion = 8;

        /// <summary>
        /// The version of the project file format.
        /// </summary>
        public int Version
        {
            get;
            private set;
        }

        /// <summary>
        /// The build used to save the project, if any.
        /// </summary>
        public int Build { get; private set; }


        private string _description;

        /// <summary>
        /// Gets or sets a description for this project.
        /// </summary>
        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(value, _description))
                    return;
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Gets a string containing the version and last modification information about this project.
        /// </summary>
        public string Info
        {
            get
            {
                var s = "";
                // Example: Build 12 gives "<Version> 12; <LastProjectModification> user; ipsUser;
                // date" with localized labels; when Build is 0 the version part is left out.
                if (Build > 0)
                {
                    s = string.Format("{0} {1}; ", WPFLocalizeExtension.Engine.Babl.GetString("Version"), Build);
                }
                s += string.Format("{0} {1}; {2}; {3}", WPFLocalizeExtension.Engine.Babl.GetString("LastProjectModification"),
                    ModificationUser, ModificationIpsUser, ModificationDateTime);
                return s;
            }
        }

        
        private bool _deleteBatchOnExport;
        public bool DeleteBatchOnExport
        {
            get => _deleteBatchOnExport;
            set
            {
                // No equality check here, so the notification is raised even when the value does
                // not change.
                _deleteBatchOnExport = value;
                OnPropertyChanged("DeleteBatchOnExport");
            }
        }

        private string _exportDirectory;
        public string ExportDirectory
        {
            get
            {
                // Assigning null or an empty string brings back
                // SystemVariables.DefaultExportDirectory.
                if (!string.IsNullOrEmpty(_exportDirectory))
                    return _exportDirectory;
                return SystemVariables.DefaultExportDirectory;
            }
            set
            {
                if (string.Equals(value, _exportDirectory))
                    return;
                _exportDirectory = value;
                OnPropertyChanged("ExportDirectory");
            }
        }

        public void SetCache(string value)
        {
            string cache = null;
            if (!string.IsNullOrEmpty(value))
            {
                // Maps the given value to a directory through SystemVariables.GetCacheDirectory.
                cache = SystemVariables.GetCacheDirectory(value);

                // The old location may be the default cache derived from DisplayName. When that
                // directory exists and differs from the new one (case-insensitive), it is moved so
                // that cached content follows the project. If Directory.Move throws, _cache keeps
                // its previous value.
                var old = Cache;
                if (!string.IsNullOrEmpty(old) && !old.Equals(cache, StringComparison.InvariantCultureIgnoreCase) && Directory.Exists(old))
                    Directory.Move(old, cache);
            }
            // An empty value stores null, so the getter falls back to the default cache.
            _cache = cache;
            OnPropertyChanged("Cache");
        }

        private string _cache;
        public string Cache
        {
            get
            {
                if (string.IsNullOrEmpty(_cache))
                    return SystemVariables.GetDefaultCache(DisplayName);

                return _cache;
            }
            set
            {
                SetCache(value);
            }
        }

        private InputType _inputType;
        public InputType InputType
        {
            get => _inputType;
            set
            {
                _inputType = value;
                // The new input type is marked as default; the previous input type's IsDefault
                // flag is not cleared here.
                if (_inputType != null && !_inputType.IsDefault)
                    _inputType.IsDefault = true;
                OnPropertyChanged("InputType");
            }
        }

        public InputTypeCollection InputTypes { get;}

        private ImageDefinitionCollection _images;
        public ImageDefinitionCollection Images
        {
            // Created lazily on first access, with this project as owner.
            get { return _images ?? (_images = new ImageDefinitionCollection(this)); }
            set
            {
                _images = value;
                OnPropertyChanged("Images");
            }
        }
       
        public ImageDefinition CurrentImage
        {
            get
            {
                // With no images, each call returns a new sample-image definition that is never
                // added to Images.
                if (Images.Count == 0)
                    return new ImageDefinition(SystemVariables.GetDefaultSampleImage(), null);
                // Falls back to the first image when none is selected.
                return Images.CurrentImage != null ? Images.CurrentImage : Images.FirstOrDefault();
            }
            set
            {
                Images.CurrentImage = value;
                OnPropertyChanged("CurrentImage");
            }
        }



        private static Culture[] _cultures;

        public static IEnumerable<Culture> Cultures
        {
            get
            {
                CheckCultures();
                return _cultures;

            }
        }

        private static void CheckCultures()
        {
            // Built once, on first use: specific and installed cultures, excluding neutral ones,
            // sorted by English name. Each culture is wrapped with its name as the code.
            if (_cultures == null)
                _cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures)
                    .Where(ci => !ci.IsNeutralCulture).OrderBy(c => c.EnglishName).Select(ci => new Culture(ci.Name, ci))
                    .ToArray();
        }

        public static Culture FindByCode(string value)
        {
            CheckCultures();
            // The code match ignores case, for example "EN-us" matches "en-US". Returns null when
            // no culture matches.
            return Array.Find(_cultures, c => string.Equals(value, c.Code, StringComparison.InvariantCultureIgnoreCase));
        }

        private Culture _culture;

        public Culture Culture
        {
            get => _culture;
            set
            {
                if (value == _culture)
                    return;
                _culture = value;
                // Maps the culture to an OCR language, which becomes both the OCR default and the
                // primary language; the secondary, third and fourth languages are set to 101.
                // SetCultureAsGlobal is not called here, so global parsing changes only when the
                // project is assigned to Current.
                var l = Language.CultureToLanguage(_culture.Info);
                OcrSettings.DefaultLanguage = l;
                Language.PrimaryLanguage = l;
                Language.SecondaryLanguage = 101;
                Language.ThirdLanguage = 101;
                Language.FourthLanguage = 101;
            }
        }

        public Culture GetCulture()
        {
            return _culture;
        }

        public bool WizardBased { get; set; }

        public bool AutoLearning { get; set; }


        public ProjectProperties Properties { get; set; }

        public SettingsCollection Operations { get; set; }


        public PageDefinitionCollection Pages { get; set; }

        public BatchDefinitionCollection Batches { get; set; }

        public DocumentDefinitionCollection Documents { get; set; }

        public OutputTypeCollection OutputTypes { get; set; }

        public ScriptTypeCollection ScriptTypes { get; set; }

        public DataSourceTypeCollection DataSourceTypes { get; set; }

        public ProjectParametersCollection Parameters { get; set; }

        public ImageOperations ImageOperations { get; set; }

        public IEnumerable<IPSxCore.Settings> AllOperations
        {
            get
            {
                // Builds a new list on each call: project operations first, then those of pages,
                // documents and batches, in that order.
                var settings = new List<IPSxCore.Settings>();
                settings.AddRange(Operations);
                foreach (var page in Pages)
                {
                    settings.AddRange(page.Operations);
                }
                foreach (var document in Documents)
                {
                    settings.AddRange(document.Operations);
                }
                foreach (var batch in Batches)
                {
                    settings.AddRange(batch.Operations);
                }
                return settings;
            }
        }

        public TypesContext Context { get; private set; }


        private OutputFormat _outputFormat;
        public OutputFormat OutputFormat
        {
            get => _outputFormat;
            set
            {
                _outputFormat = value;
                OnPropertyChanged("OutputFormat");
            }
        }

        public ObservableCollection<OutputFormat> OutputFormats { get; private set; }

        private OutputDestination _outputDestination;
        public OutputDestination OutputDestination
        {
            get => _outputDestination;
            set
            {
                _outputDestination = value;
                OnPropertyChanged("OutputDestination");
            }
        }

        public ObservableCollection<OutputDestination> OutputDestinations { get; private set; }

        public ActivityCollection Activities { get; set; }

        /// <summary>Indicates if the configured project can export and is in a valid state to be exported.</summary>
        public bool CanExport { get; private set; }

        public string MigrationReport { get; set; }

        public void Refresh()
        {
            // True only when at least one non-null output type has a destination. The value is
            // recomputed only when Refresh is called.
            CanExport = OutputTypes.Any(outputType => outputType != null && outputType.Destinations.Count > 0);
        }

        public void Clear()
        {
           
            // Null flows are skipped; documents are cleared after all flows, and other collections
            // are left untouched.
            foreach (var flow in flows)
            {
                flow?.Clear();
            }
            Documents?.Clear();
        }


        private byte[] Write(bool limited = false)
        {
            // UTF-16 bytes of the XML text, followed by the raw bytes of each script DLL.
            var bytes = Encoding.Unicode.GetBytes(WriteString(limited));
            using (var mem = new MemoryStream())
            {
                mem.Write(bytes, 0, bytes.Length);
                foreach (var script in ScriptTypes)
                {
                    // Only .dll scripts under the project directory are included. The extension
                    // comparison is case-sensitive, so ".DLL" is skipped.
                    if (!script.FullPath.StartsWith(SystemVariables.ProjectDirectory, StringComparison.InvariantCultureIgnoreCase) ||
                        !string.Equals(System.IO.Path.GetExtension(script.FullPath), ".dll")) continue;
                    var scriptBytes = File.ReadAllBytes(script.FullPath);
                    // Empty script files add nothing.
                    if (scriptBytes.Length == 0)
                        continue;
                    mem.Write(scriptBytes, 0, scriptBytes.Length);
                }
                return mem.ToArray();
            }
        }

        private string WriteString(bool limited = false)
        {
            var stringWriter = new StringWriter();
            XmlWriter writer = null;
            try
            {
                writer = XmlWriter.Create(stringWriter);
                // The writer is closed in the finally block, so all of its XML reaches the
                // StringWriter before the builder is read.
                Write(writer, null, null, limited);
            }
            finally
            {
                writer?.Close();
            }
            var projectXml = stringWriter.GetStringBuilder();
            foreach (var script in ScriptTypes)
            {
                // Appends the source text of scripts that exist on disk under the project
                // directory, for .cs and .vb extensions only (case-sensitive).
                if (!File.Exists(script.FullPath) || !script.FullPath.StartsWith(SystemVariables.ProjectDirectory, StringComparison.InvariantCultureIgnoreCase)) continue;
                if (!string.Equals(System.IO.Path.GetExtension(script.FullPath), ".cs") &&
                    !string.Equals(System.IO.Path.GetExtension(script.FullPath), ".vb")) continue;
                projectXml.Append(File.ReadAllText(script.FullPath));
            }
            // GUIDs are removed last, so they are also removed from the appended script text.
            return ToStringIgnoringGuids(projectXml.ToString());
        }

        private static string ToStringIgnoringGuids(string source)
        {
            var result = new StringBuilder();
            var index = 0;
            int matchIndex;
            // Finds every "guid=" (case-insensitive) and drops it along with the characters that
            // follow it.
            while (index < source.Length && (matchIndex = source.IndexOf("guid=", index, StringComparison.InvariantCultureIgnoreCase)) > -1)
            {
                result.Append(source.Substring(index, matchIndex - index));
                // 43 = 5 for guid=, 2 for the quotes, 36 for the GUID. For example, a guid="<36
                // chars>" b becomes "a  b". If a match is not followed by a full quoted GUID, the
                // characters after it are dropped anyway.
                index = matchIndex + 43; // guid="xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx"
            }
            // Copies whatever text follows the last match; if a skip went past the end, nothing
            // more is appended.
            if (index < source.Length)
                result.Append(source.Substring(index));
            return result.ToString();
        }


        public bool Upgrade { get; private set; }
        private bool Safe { get; set; }
        private bool hasChanges;
        private bool isNew;
        private Guid _guid;
        private string filePath;
        private string _path;
        public Dispatcher Dispatcher;
        private ScanFlow _scanFlow;

        private IPSxCore.Settings _inputSource;

        private List<Variable> variables;

        /// <summary>The variables the project declares itself (the start of Variables).</summary>
        private readonly List<Variable> _variables = new List<Variable>();

        /// <summary>The project's branches of the tree: the definition collections shown (their parent is the project).</summary>
        public override System.Collections.IList Children { get; } = new ObservableCollection<IHierarchicalData>();

        private string _footprint;

        private string _limitedFootprint;
    }
}
