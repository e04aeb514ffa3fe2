using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace IPSxCore
{
    /// <summary>
    /// The user's own settings (interface choices, last project, column widths, overrides of
    /// project parameters...), kept in &lt;AppSettingsDir&gt;\UserSettings.xml. Current is read
    /// on first use; Save writes it back. A null value of an override means "not set".
    /// </summary>
    public class UserSettings
    {
        public const string FileName = "UserSettings.xml";

        private static UserSettings current;
        private static readonly object Sync = new object();

        public static UserSettings Current
        {
            get
            {
                lock (Sync)
                    return current ?? (current = Load(FilePath));
            }
            set
            {
                lock (Sync)
                    current = value;
            }
        }

        /// <summary>Where Current is read from and saved to.</summary>
        public static string FilePath => Path.Combine(SystemVariables.AppSettingsDir, FileName);

        public static void Save()
        {
            Current.Save(FilePath);
        }

        #region Overrides of project parameters

        public bool? AllowSplitMergeInViewer { get; set; }
        public string BinarizationSmoothing { get; set; }
        public string BinarizationThreshold { get; set; }
        public bool? CompressImageInPip { get; set; }
        public bool? DirectLoadIdrs { get; set; }
        public bool? DisableRefactorInDesign { get; set; }
        public bool? EnableDragAndDropOnFields { get; set; }
        public bool? FastMode { get; set; }
        public bool? FieldsPanelRefresh { get; set; }
        public bool? NoThumbnails { get; set; }
        public bool? ScanAfterValidation { get; set; }
        public bool? ShowOperationsInNavigation { get; set; }
        public bool? SideIcon { get; set; }
        public bool? SideName { get; set; }
        public bool? StreamThumbnails { get; set; }
        public bool? StrictIndexEvaluation { get; set; }
        public bool? StrictIndexValidation { get; set; }
        public bool? ThumbnailsRendering { get; set; }

        #endregion

        #region Interface

        public Culture Language { get; set; }
        public string AutoLoggedUser { get; set; }
        public bool LoginAsked { get; set; }
        public bool UseRemoteServer { get; set; }
        public bool RestartConnected { get; set; }
        public string LastProject { get; set; }
        public string LastSampleFolder { get; set; }
        public string PreferredInputSource { get; set; }
        public string PrinterName { get; set; }
        public PrintScaling PrintScaling { get; set; }
        public Unit RulerUnit { get; set; } = Unit.Pixel;
        public int MaxResolution { get; set; }
        public string ProjectsView { get; set; } = "iconview";
        public bool EnablePreviewInDesigner { get; set; } = true;
        public bool EnablePreviewInNavigator { get; set; } = true;
        public bool HideSpeedo { get; set; }
        public bool ShowGettingStarted { get; set; } = true;

        /// <summary>A field's value is highlighted on the page where it was read.</summary>
        public bool AdvancedHighlight { get; set; }
        public bool ShowPanAndZoomInDesigner { get; set; }
        public bool ShowPanAndZoomInNavigation { get; set; }
        public bool ShowRulerInDesigner { get; set; }
        public bool ShowRulerInNavigation { get; set; }
        public bool ShowQuickAccessExport { get; set; } = true;
        public bool ShowQuickAccessRedo { get; set; } = true;
        public bool ShowQuickAccessScan { get; set; } = true;
        public bool ShowQuickAccessUndo { get; set; } = true;
        public double GroupsColumn0 { get; set; } = -1;
        public double GroupsColumn1 { get; set; } = -1;
        public double GroupsColumn2 { get; set; } = -1;
        public double RecipientsColumn0 { get; set; } = -1;
        public double RecipientsColumn1 { get; set; } = -1;
        public double UsersColumn0 { get; set; } = -1;
        public double UsersColumn1 { get; set; } = -1;

        /// <summary>Web addresses the application opens.</summary>
        public string Support { get; set; }
        public string Upgrade { get; set; }
        public string Video { get; set; }
        public string Refill { get; set; }

        /// <summary>Free texts by key (links shown in the application: key.url...).</summary>
        public Dictionary<string, string> Strings { get; } = new Dictionary<string, string>();

        #endregion

        #region Usage

        public UserData UserData { get; } = new UserData();

        /// <summary>Counts pages scanned, in the totals and in the counters since the last reset.</summary>
        public void AddScannedPages(long count)
        {
            UserData.ScannedPages += count;
            UserData.ScannedPagesStats += count;
        }

        public void AddExportedPages(long count)
        {
            UserData.ExportedPages += count;
            UserData.ExportedPagesStats += count;
        }

        /// <summary>Marks an achievement reached (once) and tells UserData.AchievementDoneCallback.</summary>
        public void Achieve(string name)
        {
            UserData.Achieve(name);
        }

        /// <summary>The licensed features changed: the next start reads them again; save: write the settings now.</summary>
        public void UpdateFeatures(bool save = true)
        {
            FeaturesUpdated = true;
            if (save)
                Save(FilePath);
        }

        /// <summary>Set by UpdateFeatures: the features are to be read again at the next start.</summary>
        public bool FeaturesUpdated { get; set; }

        #endregion

        #region XML

        private static IEnumerable<PropertyInfo> Stored =>
            typeof(UserSettings).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite && p.GetIndexParameters().Length == 0);

        /// <summary>Reads settings from a file; defaults when it is missing or unreadable.</summary>
        public static UserSettings Load(string path)
        {
            var settings = new UserSettings();
            if (!File.Exists(path))
                return settings;
            try
            {
                var document = new XmlDocument();
                document.Load(path);
                var root = document.DocumentElement;
                foreach (var property in Stored)
                {
                    var element = root[property.Name];
                    if (element != null)
                        property.SetValue(settings, Parse(property.PropertyType, element.InnerText));
                }
                foreach (XmlElement entry in root.SelectNodes("Strings/String"))
                    settings.Strings[entry.GetAttribute("key")] = entry.InnerText;
                settings.UserData.Read(root["UserData"]);
            }
            catch (Exception e)
            {
                Log.TraceException(e, "Reading " + path);
            }
            return settings;
        }

        public void Save(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var xml = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
            {
                xml.WriteStartElement("UserSettings");
                foreach (var property in Stored)
                {
                    var value = property.GetValue(this);
                    if (value != null)
                        xml.WriteElementString(property.Name, Format(value));
                }
                xml.WriteStartElement("Strings");
                foreach (var entry in Strings)
                {
                    xml.WriteStartElement("String");
                    xml.WriteAttributeString("key", entry.Key);
                    xml.WriteString(entry.Value);
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
                UserData.Write(xml);
                xml.WriteEndElement();
            }
        }

        private static string Format(object value)
        {
            switch (value)
            {
                case Culture culture:
                    return culture.Code;
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        private static object Parse(Type type, string text)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string))
                return text;
            if (target == typeof(Culture))
                return new Culture(text);
            if (target.IsEnum)
                return Enum.Parse(target, text, true);
            return Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
        }

        #endregion
    }

    /// <summary>The user's achievements (first project, first expression...).</summary>
    public class UserData
    {
        private readonly HashSet<string> done = new HashSet<string>();

        /// <summary>The current user's (UserSettings.Current's).</summary>
        public static UserData Current => UserSettings.Current.UserData;

        /// <summary>Told of each achievement when it is first reached.</summary>
        public static Action<string> AchievementDoneCallback { get; set; }

        public string UserName { get; set; } = Environment.UserName;

        /// <summary>How many achievements there are.</summary>
        public int AchievementsCount { get; set; } = 10;

        public int AchievementsDone => done.Count;

        /// <summary>Pages scanned and exported in all, and since the statistics were last reset.</summary>
        public long ScannedPages { get; set; }
        public long ExportedPages { get; set; }
        public long ScannedPagesStats { get; set; }
        public long ExportedPagesStats { get; set; }

        public bool IsDone(string name) => done.Contains(name);

        internal void Achieve(string name)
        {
            if (string.IsNullOrEmpty(name) || !done.Add(name))
                return;
            AchievementDoneCallback?.Invoke(name);
        }

        internal void Read(XmlElement element)
        {
            if (element == null)
                return;
            if (element.HasAttribute("userName"))
                UserName = element.GetAttribute("userName");
            ScannedPages = ReadCount(element, "scannedPages");
            ExportedPages = ReadCount(element, "exportedPages");
            ScannedPagesStats = ReadCount(element, "scannedPagesStats");
            ExportedPagesStats = ReadCount(element, "exportedPagesStats");
            foreach (XmlElement achievement in element.SelectNodes("Achievement"))
                done.Add(achievement.InnerText);
        }

        private static long ReadCount(XmlElement element, string name)
        {
            return long.TryParse(element.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0;
        }

        internal void Write(XmlWriter xml)
        {
            xml.WriteStartElement("UserData");
            xml.WriteAttributeString("userName", UserName ?? "");
            xml.WriteAttributeString("scannedPages", ScannedPages.ToString(CultureInfo.InvariantCulture));
            xml.WriteAttributeString("exportedPages", ExportedPages.ToString(CultureInfo.InvariantCulture));
            xml.WriteAttributeString("scannedPagesStats", ScannedPagesStats.ToString(CultureInfo.InvariantCulture));
            xml.WriteAttributeString("exportedPagesStats", ExportedPagesStats.ToString(CultureInfo.InvariantCulture));
            foreach (var name in done)
                xml.WriteElementString("Achievement", name);
            xml.WriteEndElement();
        }
    }

    /// <summary>An achievement reached (its name, as UserData records it).</summary>
    public class Achievement
    {
        public Achievement(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
