/*
 * Holds the settings for PDF output and turns them into the parameter and metadata objects that
 * GetOutputParameters and GetDocumentMetadata hand out. Values come from an XML element (Read),
 * from named text options (SetOption) or from bound properties, and Write saves them back. The
 * parameterless UpdateOutputParameters rebuilds both objects from the current values, and the
 * index-file overload then adds to the metadata it created. Certificate choice reads the current
 * user's personal store and keeps issuer and serial as hex strings, which are decoded back to
 * bytes for a signature on the first page. Setting PdfTypeEx runs Refresh, which locks or unlocks
 * the EmbedFont choice.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Xml;
using IDRSNET;
using RenvaVel;
using IPSxCore;
using IPSxCore.Extensions;
using IdrsExtensions;
using IPSxCore.iDRS;
using iDRS = IPSxCore.iDRS;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>
    /// Derives from OutputSettings and passes OutputPdfFactory.Instance to its constructor. Members
    /// used here but not declared here, such as ExportOcr, ArchiveIndexes, MaxDocumentSize, the
    /// language fields, IsModified, CopyBase and OnPropertyChanged, come from that side.
    /// </summary>
    public class OutputPdfSettings : OutputSettings
    {
        /// <summary>
        /// Exposed read-only through BookHeadFootFilePathIsEnabled; it starts true and nothing in
        /// this class changes it.
        /// </summary>
        private bool bookHeadFootFilePathIsEnabled = true;

        /// <summary>
        /// Used by the constructor, and by SetOption when a "version" value is empty or not
        /// recognised.
        /// </summary>
        private const PdfVersion defaultPdfVersion = PdfVersion.PDF_VERSION_1_7;

        /// <summary>
        /// Backing field for BookmarksMode. Write tests this field directly when deciding whether
        /// to emit bookmarkTitle.
        /// </summary>
        private iDRS.eBookmarksMode bookmarksMode;

        /// <summary>
        /// The user's own choice behind EmbedFont; it is returned only while embedFontIsEnabled is
        /// true, otherwise embedFontForcedValue wins.
        /// </summary>
        private bool embedFont;

        /// <summary>
        /// Cleared by SetEmbedFontFilter(true, ...), which Refresh calls for ImageOnly and Ihqc
        /// page types, locking EmbedFont to its forced value.
        /// </summary>
        private bool embedFontIsEnabled = true;

        /// <summary>
        /// Plays the same role for UseJpeg2000 and changes only through SetUseJpeg2000Filter.
        /// </summary>
        private bool useJpeg2000IsEnabled = true;

        /// <summary>
        /// Rebuilt on every parameterless UpdateOutputParameters call. Until then it is null for
        /// GetOutputParameters, while the PdfOutputParameters property creates a bare one lazily.
        /// </summary>
        private CPdfOutputParams pdfOutputParameters;
        /// <summary>
        /// Creates every sub-settings object before PdfTypeEx is assigned. The PdfTypeEx setter
        /// calls Refresh, which writes to OutputIhqcSettings and would hit a null reference if that
        /// object did not exist yet.
        /// </summary>
        internal OutputPdfSettings()
            : base(OutputPdfFactory.Instance)
        {
            // IhqcSettingsIsEnabled is get-only, so the constructor is the only place it can be
            // assigned.
            IhqcSettingsIsEnabled = false;

            // output settings
            OutputImageSettings = new OutputImageSettings();
            OutputCommonSettings = new OutputCommonSettings(
                CommonSettingsUse.IncludeGraphics | CommonSettingsUse.RetainColorMode |
                CommonSettingsUse.JpegQualityFactor);
            OutputIhqcSettings = new OutputIhqcSettings();
            OutputMetaDatasSettings = new OutputMetaDatasSettings();
            OutputMetaDatasSettingsValue = new OutputMetaDatasSettingsValue();
            // Embedded index output disables one-file-per-batch and also disallows turning it on.
            PdfOutputIndexingSettings = new OutputIndexingXmlSettings
            {
                AllowOneFilePerBatch = false,
                OneFilePerBatch = false
            };

            // Assigns the field directly, so no J2kCompressionValue change notification fires
            // during construction.
            j2kQualityFactor = 122;

            // Version is set before PdfTypeEx, so handlers of the PdfTypeEx and PdfA notifications
            // already see the default version.
            Version = defaultPdfVersion;
            BookHeadFootFilePath = "";
            BookmarksMode = iDRS.eBookmarksMode.None;
            EmbedFont = false;
            UseJpeg2000 = false;
            // The first entry of PdfTypeEx.All is the default type. This assignment runs Refresh,
            // which sets the embed-font lock for that type.
            PdfTypeEx = PdfTypeEx.All.First();
            IconString = "pdf";
        }

        /// <summary>
        /// Turns the raw issuer bytes into an uppercase hex string, two characters per byte with
        /// the high nibble first, through the hex table. For byte 44, 44/16 = 2 gives "2" and 44%16
        /// = 12 gives "C", so the result is "2C". An empty array gives an empty string. hexString
        /// reverses this exactly.
        /// </summary>
        private string GetIssuer(byte[] rawData)
        {
            string str = "";
            foreach (var b in rawData)
            {
                str += hex[b / 16];
                str += hex[b % 16];
            }

            return str;
        }

        /// <summary>
        /// Reverses the order of the two-character groups, taking pairs from the end. "0A1B2C"
        /// yields "2C", then "1B", then the leftover "0A", giving "2C1B0A". With an odd length a
        /// single character is left at the front and appended last, so "ABC" gives "BCA". Inputs of
        /// two characters or fewer come back unchanged.
        /// </summary>
        private string GetSerial(string input)
        {
            string str = "";
            while (input.Length > 2)
            {
                str += input.Substring(input.Length - 2);
                input = input.Substring(0, input.Length - 2);
            }

            return str + input;
        }

        /// <summary>
        /// Stores the issuer and serial of the certificate at the given position in the current
        /// user's "MY" store. A negative index clears both to null, which makes
        /// UpdateOutputParameters add no signature. An index at or past the store count leaves the
        /// previous values as they were. GetCertificates reports its selection as store index plus
        /// one, because its list starts with a "None" entry.
        /// </summary>
        public void SetCertificate(int index)
        {
            if (index < 0)
            {
                CertificateIssuer = null;
                CertificateSerial = null;
                return;
            }

            // OpenExistingOnly makes Open throw rather than create the store when it does not
            // exist.
            var x509 = new X509Store("MY", StoreLocation.CurrentUser);
            x509.Open(OpenFlags.OpenExistingOnly);
            var certificateCollection = x509.Certificates;
            if (index < certificateCollection.Count)
            {
                var certificate = certificateCollection[index];
                // Any exception while reading the certificate is swallowed. If it comes from the
                // serial step, the issuer has already been replaced.
                try
                {
                    CertificateIssuer = GetIssuer(certificate.IssuerName.RawData);
                    CertificateSerial = GetSerial(certificate.SerialNumber);
                }
                catch
                {
                }
            }

            x509.Close();
        }

        /// <summary>
        /// Appends a localized "None" entry, then the simple name of each certificate in the store,
        /// to the caller's list; existing entries are kept. Returns i + 1 for the store index i
        /// whose issuer and serial match the stored values, ignoring case. If nothing matches it
        /// returns 0, meaning None, and if several match the last one wins. Certificates with no
        /// simple name are left out of the list, and one that throws is skipped silently.
        /// </summary>
        public int GetCertificates(ref ObservableCollection<string> certificates)
        {
            int selectedIndex = 0;
            // Position 0 of the list is always this entry, so a return of 0 selects no
            // certificate.
            certificates.Add(Babl.GetString("None"));
            var x509 = new X509Store("MY", StoreLocation.CurrentUser);
            x509.Open(OpenFlags.OpenExistingOnly);
            var certificateCollection = x509.Certificates;
            for (int i = 0; i < certificateCollection.Count; i++)
            {
                var certificate = certificateCollection[i];
                try
                {
                    var name = certificate.GetNameInfo(X509NameType.SimpleName, false);
                    if (!string.IsNullOrEmpty(name))
                    {
                        certificates.Add(name);

                        // Built the same way as in SetCertificate, so values stored there, by Read
                        // or by SetOption can be compared directly.
                        var issuer = GetIssuer(certificate.IssuerName.RawData);
                        var serial = GetSerial(certificate.SerialNumber);
                        // A null stored issuer or serial never matches, since string.Equals with a
                        // null argument returns false.
                        if (issuer.Equals(CertificateIssuer, StringComparison.InvariantCultureIgnoreCase) &&
                            serial.Equals(CertificateSerial, StringComparison.InvariantCultureIgnoreCase))
                            selectedIndex = i + 1;
                    }
                }
                catch
                {
                }
            }

            x509.Close();
            return selectedIndex;
        }

        private ObservableCollection<string> _printingAllowedValues;

        /// <summary>
        /// Created and localized on first access only. The three entries line up with
        /// PrintingAllowed values 0, 1 and 2, which UpdateOutputParameters maps to no printing,
        /// low-resolution and high-resolution printing.
        /// </summary>
        public ObservableCollection<string> PrintingAllowedValues
        {
            get
            {
                return _printingAllowedValues ?? (_printingAllowedValues = new ObservableCollection<string>
                {
                    Babl.GetString("PrintingAllowed0"),
                    Babl.GetString("PrintingAllowed1"),
                    Babl.GetString("PrintingAllowed2")
                });
            }
        }

        private ObservableCollection<string> _changesAllowedValues;

        /// <summary>
        /// Five entries for ChangesAllowed 0 to 4, which UpdateOutputParameters maps to no editing,
        /// assembling, document editing, form fill-in and annotating, in that order.
        /// </summary>
        public ObservableCollection<string> ChangesAllowedValues
        {
            get
            {
                return _changesAllowedValues ?? (_changesAllowedValues = new ObservableCollection<string>
                {
                    Babl.GetString("ChangesAllowed0"),
                    Babl.GetString("ChangesAllowed1"),
                    Babl.GetString("ChangesAllowed2"),
                    Babl.GetString("ChangesAllowed3"),
                    Babl.GetString("ChangesAllowed4")
                });
            }
        }

        /// <summary>
        /// Works in the opposite direction from Write(OutputCommonSimplifiedSettings): the
        /// simplified quality is turned into text and handed to the common settings' SetAttribute
        /// under the name "Jpeg".
        /// </summary>
        public void Read(OutputCommonSimplifiedSettings settings)
        {
            OutputCommonSettings.SetAttribute("Jpeg", settings.JpegQuality.ToString());
        }

        /// <summary>
        /// Copies back the common JpegQualityFactor. UpdateOutputParameters uses the same value for
        /// compression quality whenever JPEG 2000 is off.
        /// </summary>
        public void Write(OutputCommonSimplifiedSettings settings)
        {
            settings.JpegQuality = OutputCommonSettings.JpegQualityFactor;
        }

        /// <summary>
        /// Builds a new instance, so the constructor defaults and Refresh run first, then copies
        /// values in initializer order. Sub-settings objects are cloned; pdfOutputParameters is
        /// assigned as it is. EmbedFont and UseJpeg2000 are read through their getters, so the
        /// clone gets the effective value, forced or not, as its own choice. PdfTypeEx comes after
        /// OutputIhqcSettings, so its Refresh acts on the cloned IHQC settings. CopyBase runs last
        /// for the base-class state.
        /// </summary>
        public override object Clone()
        {
            var result = new OutputPdfSettings
            {
                Version = Version,
                ImageOnly = ImageOnly,
                BookmarksMode = BookmarksMode,
                EmbedFont = EmbedFont,
                EmbedIndexes = EmbedIndexes,
                OutputCommonSettings = (OutputCommonSettings) OutputCommonSettings.Clone(),
                OutputImageSettings = (OutputImageSettings) OutputImageSettings.Clone(),
                OutputIhqcSettings = (OutputIhqcSettings) OutputIhqcSettings.Clone(),
                OutputMetaDatasSettings = (OutputMetaDatasSettings) OutputMetaDatasSettings.Clone(),
                PdfOutputIndexingSettings = (OutputIndexingXmlSettings) PdfOutputIndexingSettings.Clone(),
                UseJpeg2000 = UseJpeg2000,
                J2kCompressionValue = J2kCompressionValue,
                pdfOutputParameters = pdfOutputParameters,
                PdfTypeEx = PdfTypeEx,
                HashAlgorithm = HashAlgorithm,
                OpenPassword = OpenPassword,
                OpenPasswordEnabled = OpenPasswordEnabled,
                EditPassword = EditPassword,
                EditPasswordEnabled = EditPasswordEnabled,
                PrintingAllowed = PrintingAllowed,
                ChangesAllowed = ChangesAllowed,
                EnableCopy = EnableCopy,
                EnableText = EnableText,
                CertificateIssuer = CertificateIssuer,
                CertificateSerial = CertificateSerial,
                BookmarkTitle = BookmarkTitle,
                OutputMetaDatasSettingsValue = (OutputMetaDatasSettingsValue) OutputMetaDatasSettingsValue.Clone()
            };
            result.CopyBase(this);

            return result;
        }

        /// <summary>
        /// Answers only "type" (the PdfTypeEx code) and "version" (the enum member name), matched
        /// case-insensitively after ToLower. Every other name returns null; there is no fallback to
        /// the base class.
        /// </summary>
        public override string GetOption(string name)
        {
            switch (name.ToLower())
            {
                case "type":
                    return PdfTypeEx.Code;
                case "version":
                    return Version.ToString();
            }

            return null;
        }

        /// <summary>
        /// Applies one named option given as text. Names starting with "metadatas." in any case
        /// lose that prefix and go to the metadata settings, whose result is returned. Names not
        /// handled here go to base.SetOption. For names handled here, retValue never changes and
        /// only "output" sets outputChanged, so every other name returns false even when its value
        /// was applied.
        /// </summary>
        public override bool SetOption(string name, string value)
        {
            bool retValue = true;
            bool outputChanged = false;

            if (name.StartsWith("metadatas.", StringComparison.InvariantCultureIgnoreCase))
                return OutputMetaDatasSettings.SetOption(name.Substring("metadatas.".Length), value);

            switch (name.ToLower())
            {
                case "output":
                    Output = value;
                    outputChanged = true;
                    break;
                case "promptforsettings":
                    // An empty value, or one bool.TryParse rejects, leaves PromptForSettings
                    // unchanged.
                    if (OutputCommonSettings != null && !String.IsNullOrEmpty(value))
                    {
                        bool promptforsettings;

                        if (bool.TryParse(value, out promptforsettings))
                            OutputCommonSettings.PromptForSettings = promptforsettings;
                    }

                    break;
                case "jpegqualityfactor":
                    if (OutputCommonSettings != null)
                        OutputCommonSettings.SetAttribute("jpegQualityFactor", value);
                    break;
                case "type":
                    // An unknown code falls back to the current PdfTypeEx. Either way the setter
                    // runs, so Refresh and the notifications fire again.
                    if (!String.IsNullOrEmpty(value))
                        PdfTypeEx = PdfTypeEx.All.FirstOrDefault(x => x.Code.Equals(value, StringComparison.InvariantCultureIgnoreCase)) ?? PdfTypeEx;
                    break;
                case "version":
                    // Starts from the default. An empty value, or one that is neither a known name
                    // nor an integer, therefore resets Version to 1.7 instead of keeping the
                    // current value. Integers are cast directly to PdfVersion.
                    var version = defaultPdfVersion;

                    if (!String.IsNullOrEmpty(value))
                    {
                        switch (value)
                        {
                            case "PDF_1_4":
                                version = PdfVersion.PDF_VERSION_1_4;
                                break;
                            // Each PDF/A-1 level accepts two spellings. Values are matched
                            // case-sensitively, unlike the option name itself.
                            case "PDF_1_4_PDF_A_a":
                            case "PDF_1_4_A1a":
                                version = PdfVersion.PDF_VERSION_1_4_A1a;
                                break;
                            case "PDF_1_4_PDF_A_b":
                            case "PDF_1_4_A1b":
                                version = PdfVersion.PDF_VERSION_1_4_A1b;
                                break;
                            case "PDF_1_5":
                                version = PdfVersion.PDF_VERSION_1_5;
                                break;
                            case "PDF_1_6":
                                version = PdfVersion.PDF_VERSION_1_6;
                                break;
                            case "PDF_1_7":
                                version = PdfVersion.PDF_VERSION_1_7;
                                break;
                            case "PDF_1_7_3":
                                version = PdfVersion.PDF_VERSION_1_7_3;
                                break;
                            case "PDF_1_7_5":
                                version = PdfVersion.PDF_VERSION_1_7_5;
                                break;
                            case "PDF_1_7_8":
                                version = PdfVersion.PDF_VERSION_1_7_8;
                                break;
                            case "PDF_1_7_A2a":
                                version = PdfVersion.PDF_VERSION_1_7_A2a;
                                break;
                            case "PDF_1_7_A2b":
                                version = PdfVersion.PDF_VERSION_1_7_A2b;
                                break;
                            default:
                                int v;
                                if (int.TryParse(value, out v))
                                    version = (PdfVersion) v;
                                break;
                        }
                    }

                    Version = version;
                    break;
                case "imageonly":
                    if (!String.IsNullOrEmpty(value))
                    {
                        bool imgonly;

                        // A value bool.TryParse rejects leaves imgonly false, so any non-empty
                        // text other than "true" in any case turns ImageOnly off. The other
                        // boolean options below, except archiveindexes, behave the same way.
                        bool.TryParse(value, out imgonly);
                        ImageOnly = imgonly;
                    }

                    break;
                case "certificateissuer":
                    // Stored as given, null included. UpdateOutputParameters adds a signature only
                    // when both issuer and serial are non-empty.
                    CertificateIssuer = value;
                    break;
                case "certificateserial":
                    CertificateSerial = value;
                    break;
                case "openpassword":
                    // Takes effect only while OpenPasswordEnabled is also true and the output is
                    // not PDF/A; see UpdateOutputParameters.
                    OpenPassword = value;
                    break;
                case "openpasswordenabled":
                    if (!String.IsNullOrEmpty(value))
                    {
                        bool openpasswordenabled;

                        bool.TryParse(value, out openpasswordenabled);
                        OpenPasswordEnabled = openpasswordenabled;
                    }

                    break;
                case "editpassword":
                    EditPassword = value;
                    break;
                case "editpasswordenabled":
                    if (!String.IsNullOrEmpty(value))
                    {
                        bool editpasswordenabled;

                        bool.TryParse(value, out editpasswordenabled);
                        EditPasswordEnabled = editpasswordenabled;
                    }

                    break;
                case "enablecopy":
                    if (!String.IsNullOrEmpty(value))
                    {
                        bool enablecopy;

                        bool.TryParse(value, out enablecopy);
                        EnableCopy = enablecopy;
                    }

                    break;
                case "enabletext":
                    if (!String.IsNullOrEmpty(value))
                    {
                        bool enabletext;

                        bool.TryParse(value, out enabletext);
                        EnableText = enabletext;
                    }

                    break;
                case "printingallowed":
                    if (!String.IsNullOrEmpty(value))
                    {
                        int printingallowed;

                        // An unparsable number sets 0, which means no printing once an edit
                        // password is applied.
                        int.TryParse(value, out printingallowed);
                        PrintingAllowed = printingallowed;
                    }

                    break;
                case "changesallowed":
                    if (!String.IsNullOrEmpty(value))
                    {
                        int changesallowed;

                        // Falls back to 0 in the same way, which means no editing. Values outside
                        // 1 to 4 also mean no editing.
                        int.TryParse(value, out changesallowed);
                        ChangesAllowed = changesallowed;
                    }

                    break;
                case "archiveindexes":
                    bool archiveindexes;
                    // Unlike the other booleans, ArchiveIndexes changes only when the text parses;
                    // an empty or null value is rejected by TryParse.
                    if (bool.TryParse(value, out archiveindexes))
                    {
                        ArchiveIndexes = archiveindexes;
                    }
                    break;
                default:
                    return base.SetOption(name, value);
            }

            return retValue && outputChanged;
        }

        /// <summary>
        /// Loads settings from the attributes of the element the reader is on, then lets each
        /// sub-settings object read the same element. Missing or unparsable attributes mostly keep
        /// the current value. The exceptions are openPassword, editPassword, certificateIssuer and
        /// certificateSerial, which are always replaced by whatever the lookup returns. It ends by
        /// rebuilding the output parameters and setting IsModified to false after all the setters
        /// have run.
        /// </summary>
        public override void Read(XmlReader xml)
        {
            // Holds only a type found in this element. The IHQC check further down tests this
            // local, not the current PdfTypeEx.
            PdfTypeEx type = null;
            // This lookup is the only one made without a comparison argument.
            var value = xml.GetAttribute("isDisabled");
            bool isDisabled;

            if (!String.IsNullOrEmpty(value))
                if (bool.TryParse(value, out isDisabled))
                    IsDisabled = isDisabled;
            value = xml.GetAttribute("type", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
                type = PdfTypeEx.All.FirstOrDefault(x => x.Code.Equals(value, StringComparison.InvariantCultureIgnoreCase));
            if (type != null)
                PdfTypeEx = type;
            value = xml.GetAttribute("version", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                // Uses the same name table as SetOption, but the fallback differs. Enum.TryParse
                // accepts member names such as those Write produces, and numeric strings. An
                // unrecognised value leaves Version unchanged instead of resetting it.
                switch (value)
                {
                    case "PDF_1_4":
                        Version = PdfVersion.PDF_VERSION_1_4;
                        break;
                    case "PDF_1_4_PDF_A_a":
                    case "PDF_1_4_A1a":
                        Version = PdfVersion.PDF_VERSION_1_4_A1a;
                        break;
                    case "PDF_1_4_PDF_A_b":
                    case "PDF_1_4_A1b":
                        Version = PdfVersion.PDF_VERSION_1_4_A1b;
                        break;
                    case "PDF_1_5":
                        Version = PdfVersion.PDF_VERSION_1_5;
                        break;
                    case "PDF_1_6":
                        Version = PdfVersion.PDF_VERSION_1_6;
                        break;
                    case "PDF_1_7":
                        Version = PdfVersion.PDF_VERSION_1_7;
                        break;
                    case "PDF_1_7_3":
                        Version = PdfVersion.PDF_VERSION_1_7_3;
                        break;
                    case "PDF_1_7_5":
                        Version = PdfVersion.PDF_VERSION_1_7_5;
                        break;
                    case "PDF_1_7_8":
                        Version = PdfVersion.PDF_VERSION_1_7_8;
                        break;
                    case "PDF_1_7_A2a":
                        Version = PdfVersion.PDF_VERSION_1_7_A2a;
                        break;
                    case "PDF_1_7_A2b":
                        Version = PdfVersion.PDF_VERSION_1_7_A2b;
                        break;
                    default:

                        PdfVersion v;

                        if (Enum.TryParse(value, out v))
                            Version = v;
                        break;
                }
            }

            // The language attributes are skipped entirely when SystemVariables.VelvaNia() returns
            // true.
            if (!SystemVariables.VelvaNia())
            {
                value = xml.GetAttribute("language", StringComparison.InvariantCultureIgnoreCase);
                if (!String.IsNullOrEmpty(value))
                {
                    int language;

                    if (int.TryParse(value, out language))
                        PrimaryLanguage = language;
                }

                // Both "language" and "primaryLanguage" feed PrimaryLanguage. When both are
                // present, primaryLanguage is read second and wins.
                value = xml.GetAttribute("primaryLanguage", StringComparison.InvariantCultureIgnoreCase);
                if (!String.IsNullOrEmpty(value))
                {
                    int language;

                    if (int.TryParse(value, out language))
                        PrimaryLanguage = language;
                }

                value = xml.GetAttribute("secondaryLanguage", StringComparison.InvariantCultureIgnoreCase);
                if (!String.IsNullOrEmpty(value))
                {
                    int language;

                    if (int.TryParse(value, out language))
                        SecondaryLanguage = language;
                }

                value = xml.GetAttribute("thirdLanguage", StringComparison.InvariantCultureIgnoreCase);
                if (!String.IsNullOrEmpty(value))
                {
                    int language;

                    if (int.TryParse(value, out language))
                        ThirdLanguage = language;
                }

                value = xml.GetAttribute("fourthLanguage", StringComparison.InvariantCultureIgnoreCase);
                if (!String.IsNullOrEmpty(value))
                {
                    int language;

                    if (int.TryParse(value, out language))
                        FourthLanguage = language;
                }
            }

            value = xml.GetAttribute("bookmarksMode", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                iDRS.eBookmarksMode bookmarksMd = iDRS.eBookmarksMode.None;

                // BookmarksModeEx.Parse fills the ref variable and reports success; on failure the
                // current mode is kept.
                if (BookmarksModeEx.Parse(value, ref bookmarksMd))
                    BookmarksMode = bookmarksMd;
            }

            value = xml.GetAttribute("bookmarkTitle", StringComparison.InvariantCultureIgnoreCase);
            // Relies on BookmarksMode having been read just above. A title is taken only in Title
            // mode, which is also the only mode in which Write emits it.
            if (!String.IsNullOrEmpty(value) && BookmarksMode == iDRS.eBookmarksMode.Title)
                BookmarkTitle = value;
            value = xml.GetAttribute("embedFont", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                bool embedfont;

                if (bool.TryParse(value, out embedfont))
                    EmbedFont = embedfont;
            }

            value = xml.GetAttribute("exportOcr", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                bool exportocr;

                if (bool.TryParse(value, out exportocr))
                    ExportOcr = exportocr;
            }

            value = xml.GetAttribute("embedIndexes", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                bool embedindexes;

                if (bool.TryParse(value, out embedindexes))
                    EmbedIndexes = embedindexes;
            }

            value = xml.GetAttribute("archiveIndexes", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                bool archiveindexes;

                if (bool.TryParse(value, out archiveindexes))
                    ArchiveIndexes = archiveindexes;
            }

            value = xml.GetAttribute("maxDocumentSize", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                int maxdocfsz;

                if (int.TryParse(value, out maxdocfsz))
                    MaxDocumentSize = maxdocfsz;
            }

            value = xml.GetAttribute("imageOnly", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                bool imageonly;

                if (bool.TryParse(value, out imageonly))
                    ImageOnly = imageonly;
            }

            // Replaced even when the attribute is absent. Write omits the password while it is
            // disabled, so loading such an element clears any password held in memory.
            OpenPassword = xml.GetAttribute("openPassword", StringComparison.InvariantCultureIgnoreCase);
            value = xml.GetAttribute("openPasswordEnabled", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                bool openpasswordenabled;

                if (bool.TryParse(value, out openpasswordenabled))
                    OpenPasswordEnabled = openpasswordenabled;
            }

            EditPassword = xml.GetAttribute("editPassword", StringComparison.InvariantCultureIgnoreCase);
            value = xml.GetAttribute("editPasswordEnabled", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                bool editpasswordenabled;

                if (bool.TryParse(value, out editpasswordenabled))
                    EditPasswordEnabled = editpasswordenabled;
            }

            value = xml.GetAttribute("printingAllowed", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                int printingallowed;

                if (int.TryParse(value, out printingallowed))
                    PrintingAllowed = printingallowed;
            }

            value = xml.GetAttribute("changesAllowed", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                int changesallowed;

                if (int.TryParse(value, out changesallowed))
                    ChangesAllowed = changesallowed;
            }

            value = xml.GetAttribute("enableCopy", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                bool enablecopy;

                if (bool.TryParse(value, out enablecopy))
                    EnableCopy = enablecopy;
            }

            value = xml.GetAttribute("enableText", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                bool enabletext;

                if (bool.TryParse(value, out enabletext))
                    EnableText = enabletext;
            }

            // Both are replaced unconditionally. Write omits them when empty, so an element
            // without them clears the certificate choice.
            CertificateIssuer = xml.GetAttribute("certificateIssuer", StringComparison.InvariantCultureIgnoreCase);
            CertificateSerial = xml.GetAttribute("certificateSerial", StringComparison.InvariantCultureIgnoreCase);
            value = xml.GetAttribute("useJpeg2000", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                bool usejpeg2000;

                if (bool.TryParse(value, out usejpeg2000))
                    UseJpeg2000 = usejpeg2000;
            }

            value = xml.GetAttribute("hashAlgorithm", StringComparison.InvariantCultureIgnoreCase);
            if (!String.IsNullOrEmpty(value))
            {
                int hashAlgorithm;

                if (int.TryParse(value, out hashAlgorithm))
                    HashAlgorithm = hashAlgorithm;
            }

            // UseJpeg2000 here is the effective value. Write emits the attribute as
            // "j2KCompressionValue"; the ignore-case comparison passed here is what lets that
            // spelling match.
            if (UseJpeg2000)
            {
                value = xml.GetAttribute("j2kCompressionValue", StringComparison.InvariantCultureIgnoreCase);
                if (!String.IsNullOrEmpty(value))
                {
                    int j2kcompression;

                    if (int.TryParse(value, out j2kcompression))
                        J2kCompressionValue = j2kcompression;
                }
            }

            // Because this tests the local type, an element without a type attribute never reloads
            // IHQC settings, even when the current type is IHQC.
            if (type != null && type.Type == PageDisplay.Ihqc)
                OutputIhqcSettings.Read(xml);

            OutputImageSettings.Read(xml);
            OutputCommonSettings.Read(xml);
            OutputMetaDatasSettings.Read(xml);
            // Walks forward from the current node until Read fails or reaches a node shallower
            // than the start, handing each IndexingSettings element it meets to the indexing
            // settings. This moves the caller's reader. When EmbedIndexes is false the reader
            // stays where it is and any IndexingSettings child is ignored.
            if (EmbedIndexes)
            {
                int level = xml.Depth;

                do
                {
                    if (xml.NodeType == XmlNodeType.Element && String.Equals(xml.Name, "IndexingSettings", StringComparison.InvariantCultureIgnoreCase))
                        PdfOutputIndexingSettings.Read(xml);
                } while (xml.Read() && xml.Depth >= level);
            }

            // Rebuilds the engine parameters from the loaded values. This also recomputes
            // StoreImage and ImageOnly and may raise Version; see UpdateOutputParameters.
            UpdateOutputParameters();
            IsModified = false;
        }

        /// <summary>
        /// Uppercase hex digits indexed by nibble value, used by GetIssuer.
        /// </summary>
        private static string[] hex = new[] {"0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C", "D", "E", "F"};

        /// <summary>
        /// Decodes a hex string into bytes, two characters per byte with the first as the high
        /// nibble: "2C" gives 2*16 + 12 = 44. Letters match in either case. Any other character
        /// that is not a decimal digit counts as 0, because the failed int.TryParse leaves digit at
        /// 0. The output has Length/2 bytes, so the input needs an even number of characters, as
        /// GetIssuer output always has.
        /// </summary>
        private byte[] hexString(string input)
        {
            var output = new byte[input.Length / 2];
            for (int i = 0; i < input.Length; i++)
            {
                int digit;
                if (input[i] == 'a' || input[i] == 'A')
                    digit = 10;
                else if (input[i] == 'b' || input[i] == 'B')
                    digit = 11;
                else if (input[i] == 'c' || input[i] == 'C')
                    digit = 12;
                else if (input[i] == 'd' || input[i] == 'D')
                    digit = 13;
                else if (input[i] == 'e' || input[i] == 'E')
                    digit = 14;
                else if (input[i] == 'f' || input[i] == 'F')
                    digit = 15;
                else
                    int.TryParse(input.Substring(i, 1), out digit);

                if (i % 2 == 0)
                    digit *= 16;
                // Adds into a zero-initialised byte, so the high nibble from the even index and
                // the low nibble from the odd index combine. The sum is at most 15*16 + 15 = 255,
                // which fits in a byte.
                output[i / 2] += (byte) digit;
            }

            return output;
        }

        /// <summary>
        /// Returns the field as it stands and never creates one. It is null until
        /// UpdateOutputParameters or the PdfOutputParameters getter has filled it.
        /// </summary>
        public override COutputParams GetOutputParameters()
        {
            return pdfOutputParameters;
        }

        /// <summary>
        /// Replaced by a new object on every parameterless UpdateOutputParameters call. The
        /// index-file overload adds its attachment to whichever object is current.
        /// </summary>
        private CDocumentMetadata documentMetadata;

        public override CDocumentMetadata GetDocumentMetadata()
        {
            return documentMetadata;
        }

        /// <summary>
        /// Recomputes everything the engine needs from the current settings, in this order: image
        /// flags from the type code, version adjustment, bookmarks, font embedding, fresh metadata,
        /// compression, encryption, signature, IHQC compression, and the document size limit. It
        /// replaces both pdfOutputParameters and documentMetadata. It also writes back to Version,
        /// StoreImage, ImageOnly and possibly the IHQC compression level, and throws for an
        /// unhandled IHQC level.
        /// </summary>
        public void UpdateOutputParameters()
        {
            // For codes beginning "image" (case-sensitive), a code containing "fast" stores the
            // image, and ImageOnly is true unless the code also contains "text". A code
            // "image-text", for example, gives StoreImage false and ImageOnly false. Other
            // non-IHQC types clear both flags; IHQC clears StoreImage and leaves ImageOnly as it
            // was.
            if (PdfTypeEx.Code.StartsWith("image"))
            {
                StoreImage = PdfTypeEx.Code.Contains("fast", StringComparison.InvariantCultureIgnoreCase);
                ImageOnly = !PdfTypeEx.Code.Contains("text", StringComparison.InvariantCultureIgnoreCase);
            }
            else if (PdfTypeEx.Type != PageDisplay.Ihqc)
                StoreImage = ImageOnly = false;
            else
                StoreImage = false;

            // For PDF/A versions the JPEG 2000 filter is set editable with no forced value, so
            // UseJpeg2000 reports the user's own choice.
            if (PdfA)
                SetUseJpeg2000Filter(false, false);

            // IHQC with a LossLess or LossyLossLess level at plain PDF 1.4 is raised to 1.7. The
            // change stays in Version, so a later Write saves 1.7. Other versions, PDF/A-1
            // included, are left alone.
            if (PdfTypeEx.Type == PageDisplay.Ihqc &&
                (OutputIhqcSettings.CompressionLevel == iDRS.eCompressionLevel.LossLess ||
                 OutputIhqcSettings.CompressionLevel == iDRS.eCompressionLevel.LossyLossLess))
            {
                if (Version == PdfVersion.PDF_VERSION_1_4)
                    Version = PdfVersion.PDF_VERSION_1_7;
            }

            // Built from Version after the possible raise above, so the engine sees the adjusted
            // version.
            pdfOutputParameters = new CPdfOutputParams(Version, PdfTypeEx.Type);

            // Only Title mode adds the title bookmark to the existing ones. Every other
            // eBookmarksMode maps to existing bookmarks only.
            pdfOutputParameters.BookmarksOptions = new CBookmarksOptions
            {
                BookmarksMode = BookmarksMode == iDRS.eBookmarksMode.Title
                    ? IDRSNET.BookmarksMode.ExistingBookmarksAndTitle
                    : IDRSNET.BookmarksMode.ExistingBookmarks
            };

            // A local copy, so the PDF/A forcing below does not change the user's setting. The
            // getter has already applied any type-based lock.
            var embedFont = EmbedFont;

            // For Image and Text page types, every PDF/A version forces embedded fonts. The list
            // matches the PdfA property but is tested against pdfOutputParameters.PdfVersion.
            if (PdfTypeEx.Type == PageDisplay.Image || PdfTypeEx.Type == PageDisplay.Text)
            {
                if (pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_4_A1b ||
                    pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_4_A1a ||
                    pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_7_A2a ||
                    pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_7_A2b ||
                    pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_7_A2u ||
                    pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_7_5_PDFA_2a ||
                    pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_7_3_PDFA_2a ||
                    pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_7_3_PDFA_2b ||
                    pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_7_5_A2b
                )
                    embedFont = true;
            }

            // && binds tighter than ||, so this reads embedFont || (PdfA && code starts with
            // "text"). Fonts are therefore also embedded for any PDF/A output whose type code
            // begins with "text", whatever the page type.
            pdfOutputParameters.EmbedFonts = embedFont || PdfA && PdfTypeEx.Code.StartsWith("text");

            // A new metadata object on every call. Creator and Producer come from the metadata
            // settings; title, author, subject and keywords come from the value object.
            documentMetadata = new CDocumentMetadata();
            documentMetadata.MetadataInfo.Title = OutputMetaDatasSettingsValue.TitleValue;
            documentMetadata.MetadataInfo.Author = OutputMetaDatasSettingsValue.AuthorValue;
            documentMetadata.MetadataInfo.Subject = OutputMetaDatasSettingsValue.SubjectValue;
            documentMetadata.MetadataInfo.Creator = OutputMetaDatasSettings.Creator;
            documentMetadata.MetadataInfo.Keywords = OutputMetaDatasSettingsValue.KeywordsValue;
            documentMetadata.MetadataInfo.Producer = OutputMetaDatasSettings.Producer;
            documentMetadata.Bookmarks.Clear();
            // The title bookmark points at page index 0, the first page. It is added only in Title
            // mode with a non-empty title.
            if (BookmarksMode == iDRS.eBookmarksMode.Title && !String.IsNullOrEmpty(BookmarkTitle))
            {
                var bookmark = new CPageBookmark(BookmarkTitle)
                {
                    DestinationPage = 0
                };
                documentMetadata.Bookmarks.Add(bookmark);
            }

            // The IHQC block below adjusts this same object again, overriding its formats and
            // quality.
            var comp = new CPdfCompressionOptions();
            var useJpeg2000 = UseJpeg2000;
            // PDF/A-1 versions never use JPEG 2000 for colour images, whatever UseJpeg2000 says;
            // PDF/A-2 versions keep the setting.
            if (pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_4_A1b ||
                pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_4_A1a)
                useJpeg2000 = false;
            comp.ColorFormat = useJpeg2000 ? ImageFormat.JPEG2000 : ImageFormat.JPEG;
            // The J2K value is cast to byte before conversion, so only its low eight bits count:
            // 300 becomes 44. Without JPEG 2000, the common JPEG quality factor is used instead.
            if (useJpeg2000)
                comp.CompressionQuality = ((byte) J2kCompressionValue).ToCompressionQuality();
            else
                comp.CompressionQuality = OutputCommonSettings.JpegQualityFactor.ToCompressionQuality();

            pdfOutputParameters.PdfCompressionOptions = comp;

            CEncryptionOptions encrypt = null;

            // Encryption is built only for non-PDF/A output. PDF/A output therefore always ends
            // with the nocrypt options below, whatever passwords are set.
            if (OpenPasswordEnabled && !String.IsNullOrEmpty(OpenPassword) && !PdfA)
            {
                // An open password on its own produces 40-bit RC4 options with only the user
                // password set.
                encrypt = new CEncryptionOptions(EncryptionAlgorithm.Standard_RC4_40Bit);
                encrypt.UserPassword = OpenPassword;
            }

            // Permissions and the owner password are applied only when an edit password is enabled
            // and non-empty, so PrintingAllowed, ChangesAllowed, EnableCopy and EnableText have no
            // effect otherwise. When both passwords apply, they share one encryption object.
            if (EditPasswordEnabled && !String.IsNullOrEmpty(EditPassword) && !PdfA)
            {
                if (encrypt == null)
                    encrypt = new CEncryptionOptions(EncryptionAlgorithm.Standard_RC4_40Bit);
                // 1 gives low resolution and 2 high resolution; 0 or any other value, such as 5,
                // gives no printing.
                PrintPermission printingAllowed = PrintPermission.NoPrint;
                if (PrintingAllowed == 1)
                    printingAllowed = PrintPermission.LowResolution;
                if (PrintingAllowed == 2)
                    printingAllowed = PrintPermission.HighResolution;

                // 1 to 4 follow the order of ChangesAllowedValues; 0 or anything else means no
                // editing.
                var changesAllowed = EditPermission.NoEditing;
                if (ChangesAllowed == 1)
                    changesAllowed = EditPermission.Assembling;
                if (ChangesAllowed == 2)
                    changesAllowed = EditPermission.DocumentEditing;
                if (ChangesAllowed == 3)
                    changesAllowed = EditPermission.FormFillIn;
                if (ChangesAllowed == 4)
                    changesAllowed = EditPermission.Annotating;

                encrypt.PrintPermission = printingAllowed;
                encrypt.EditPermission = changesAllowed;
                encrypt.OwnerPassword = EditPassword;
                encrypt.EnableContentCopy = EnableCopy;
                encrypt.EnableTextAccess = EnableText;
            }

            if (encrypt != null)
            {
                pdfOutputParameters.EncryptionOptions = encrypt;
            }
            else
            {
                // When no password applies, the options are set explicitly to no encryption rather
                // than left unset.
                pdfOutputParameters.EncryptionOptions = new CEncryptionOptions(EncryptionAlgorithm.nocrypt);
            }

            // Both stored hex strings are decoded back to bytes; the serial keeps the reversed
            // pair order GetSerial produced. A single signature on page index 0 replaces the
            // metadata's signature list.
            if (!String.IsNullOrEmpty(CertificateIssuer) && !String.IsNullOrEmpty(CertificateSerial))
            {
                var issuer = hexString(CertificateIssuer);
                var serial = hexString(CertificateSerial);
                var signatures = new CIDRSObjArray<CDigitalSignature>();
                signatures.Add(new CDigitalSignature
                {
                    PageIndex = 0,
                    DigitalCertificate = new CDigitalCertificate
                    {
                        IssuerData = issuer,
                        SerialNumberData = serial
                    }
                });
                documentMetadata.DigitalSignatures = signatures;
            }

            // For IHQC types, the compression options are rewritten from the IHQC settings,
            // replacing the colour format and quality chosen above.
            if (PdfTypeEx.Type == PageDisplay.Ihqc)
            {
                // PDF/A-1 forces the IHQC level to Uncompressed. The change is stored in
                // OutputIhqcSettings, so it outlasts this call.
                if (pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_4_A1b ||
                    pdfOutputParameters.PdfVersion == PdfVersion.PDF_VERSION_1_4_A1a)
                {
                    OutputIhqcSettings.CompressionLevel = iDRS.eCompressionLevel.Uncompressed;
                }
                // Called after the possible level change, so it sees the final level.
                OutputIhqcSettings.UpdateOutputParameters();

                // Each of the four handled levels picks a colour and bitonal format pair. Any
                // other level throws ArgumentOutOfRangeException, which leaves this method and,
                // through it, Read.
                switch (OutputIhqcSettings.CompressionLevel)
                {
                    case iDRS.eCompressionLevel.Uncompressed:

                        // Goes through the PdfOutputParameters property, which returns the
                        // pdfOutputParameters built above because that field is no longer null.
                        PdfOutputParameters.PdfCompressionOptions.ColorFormat = ImageFormat.JPEG;
                        PdfOutputParameters.PdfCompressionOptions.BitonalFormat = ImageFormat.Uncompressed;
                        break;
                    case iDRS.eCompressionLevel.LossLess:

                        PdfOutputParameters.PdfCompressionOptions.ColorFormat = ImageFormat.JPEG2000;
                        PdfOutputParameters.PdfCompressionOptions.BitonalFormat = ImageFormat.Uncompressed;
                        break;
                    case iDRS.eCompressionLevel.Lossy:

                        PdfOutputParameters.PdfCompressionOptions.ColorFormat = ImageFormat.JPEG;
                        PdfOutputParameters.PdfCompressionOptions.BitonalFormat = ImageFormat.JBIG2;
                        break;
                    case iDRS.eCompressionLevel.LossyLossLess:

                        PdfOutputParameters.PdfCompressionOptions.ColorFormat = ImageFormat.JPEG2000;
                        PdfOutputParameters.PdfCompressionOptions.BitonalFormat = ImageFormat.JBIG2;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // The IHQC quality factor replaces the JPEG or J2K quality set earlier, and comp
                // is assigned again so the parameters hold it.
                comp.CompressionQuality = OutputIhqcSettings.QualityFactor;
                pdfOutputParameters.PdfCompressionOptions = comp;
            }

            // MaxDocumentSize is widened to ulong before multiplying by 1,000,000, so 3000 gives
            // 3,000,000,000 without overflowing int.
            pdfOutputParameters.DocumentSeparationOptions.MaxDocumentSize = (ulong) MaxDocumentSize * 1000000;
        }

        /// <summary>
        /// Copies only title, author, subject and keywords onto metadata supplied by the caller.
        /// Creator, Producer, bookmarks and attachments are left alone, and a null argument does
        /// nothing.
        /// </summary>
        public void UpdateOutputParameters(CDocumentMetadata documentMetadata)
        {
            if (documentMetadata != null)
            {
                documentMetadata.MetadataInfo.Title = OutputMetaDatasSettingsValue.TitleValue;
                documentMetadata.MetadataInfo.Author = OutputMetaDatasSettingsValue.AuthorValue;
                documentMetadata.MetadataInfo.Subject = OutputMetaDatasSettingsValue.SubjectValue;
                documentMetadata.MetadataInfo.Keywords = OutputMetaDatasSettingsValue.KeywordsValue;
            }
        }

        /// <summary>
        /// Attaches the index file to the current documentMetadata when index embedding is on and
        /// the file exists; otherwise nothing changes. It must run after the parameterless
        /// UpdateOutputParameters, which creates documentMetadata (null before then) and would
        /// discard the attachment if it ran later.
        /// </summary>
        public void UpdateOutputParameters(string indexFile)
        {
            if (EmbedIndexes && !string.IsNullOrEmpty(indexFile) && System.IO.File.Exists(indexFile))
            {
                AttachmentType type;
                // Matched case-sensitively: only "CSV" and "XML" get their own attachment types,
                // and anything else, "csv" included, is attached as generic data.
                switch (PdfOutputIndexingSettings.Format)
                {
                    case "CSV":
                        type = AttachmentType.TabbedTextCSV;
                        break;
                    case "XML":
                        type = AttachmentType.Xml;
                        break;
                    default:
                        type = AttachmentType.DATA;
                        break;
                }
                // Clears earlier attachments, so exactly one index file is attached. The name uses
                // the lower-cased format, so "CSV" gives "indexes.csv".
                documentMetadata.Attachments.Clear();
                documentMetadata.Attachments.Add(new CAttachment(
                    "indexes." + PdfOutputIndexingSettings.Format.ToLower(), type, indexFile, true));
            }
        }

        /// <summary>
        /// Writes this element's attributes, then either the IHQC settings or the JPEG 2000
        /// attributes depending on type, then the sub-settings on the same element, and last an
        /// IndexingSettings child when indexes are embedded. XmlWriter requires attributes before
        /// child content, which is why the child element comes last.
        /// </summary>
        public override void Write(XmlWriter xml)
        {
            // Writes the enum member name, which Read resolves through its Enum.TryParse fallback
            // rather than the short-name table.
            xml.WriteAttributeString("version", Version.ToString());
            xml.WriteAttributeString("type", PdfTypeEx.Code);
            // Languages are always written, even though Read skips them when
            // SystemVariables.VelvaNia() is true.
            xml.WriteAttributeString("primaryLanguage", PrimaryLanguage.ToString());
            xml.WriteAttributeString("secondaryLanguage", SecondaryLanguage.ToString());
            xml.WriteAttributeString("thirdLanguage", ThirdLanguage.ToString());
            xml.WriteAttributeString("fourthLanguage", FourthLanguage.ToString());
            xml.WriteAttributeString("bookmarksMode", BookmarksModeEx.ToString(BookmarksMode));
            xml.WriteAttributeString("embedFont", EmbedFont.ToString());
            xml.WriteAttributeString("exportOcr", ExportOcr.ToString());
            xml.WriteAttributeString("archiveIndexes", ArchiveIndexes.ToString());
            xml.WriteAttributeString("embedIndexes", EmbedIndexes.ToString());
            xml.WriteAttributeString("maxDocumentSize", MaxDocumentSize.ToString());
            // Omitted when false, so reading it back leaves ImageOnly at its current value.
            // UpdateOutputParameters recomputes it for image and non-IHQC types anyway.
            if (ImageOnly)
                xml.WriteAttributeString("imageOnly", ImageOnly.ToString());
            // Passwords are saved only while their flag is enabled; Read then clears any password
            // that is missing.
            if (OpenPasswordEnabled)
                xml.WriteAttributeString("openPassword", OpenPassword);
            xml.WriteAttributeString("openPasswordEnabled", OpenPasswordEnabled.ToString());
            if (EditPasswordEnabled)
                xml.WriteAttributeString("editPassword", EditPassword);
            xml.WriteAttributeString("editPasswordEnabled", EditPasswordEnabled.ToString());
            xml.WriteAttributeString("printingAllowed", PrintingAllowed.ToString());
            xml.WriteAttributeString("changesAllowed", ChangesAllowed.ToString());
            xml.WriteAttributeString("enableCopy", EnableCopy.ToString());
            xml.WriteAttributeString("enableText", EnableText.ToString());
            xml.WriteAttributeString("hashAlgorithm", HashAlgorithm.ToString());
            if (!String.IsNullOrEmpty(CertificateIssuer))
                xml.WriteAttributeString("certificateIssuer", CertificateIssuer);
            if (!String.IsNullOrEmpty(CertificateSerial))
                xml.WriteAttributeString("certificateSerial", CertificateSerial);
            // Tests the backing field, which holds the same value as BookmarksMode.
            if (bookmarksMode == iDRS.eBookmarksMode.Title && !String.IsNullOrEmpty(BookmarkTitle))
                xml.WriteAttributeString("bookmarkTitle", BookmarkTitle);

            // IHQC types save their own settings instead of the JPEG 2000 attributes.
            if (PdfTypeEx.Type == PageDisplay.Ihqc)
            {
                OutputIhqcSettings.Write(xml);
            }
            else
            {
                xml.WriteAttributeString("useJpeg2000", UseJpeg2000.ToString());
                if (UseJpeg2000)
                    xml.WriteAttributeString("j2KCompressionValue", J2kCompressionValue.ToString());
            }

            OutputImageSettings.Write(xml);
            OutputCommonSettings.Write(xml);
            OutputMetaDatasSettings.Write(xml);
            // Written only when EmbedIndexes is true, as the child element that Read's forward
            // walk looks for.
            if (EmbedIndexes)
            {
                xml.WriteStartElement("IndexingSettings");
                PdfOutputIndexingSettings.Write(xml);
                xml.WriteEndElement();
            }
        }

        /// <summary>
        /// Only stores the title. It reaches the output when UpdateOutputParameters next runs with
        /// BookmarksMode set to Title.
        /// </summary>
        public override void WriteBookmarks(string title)
        {
            BookmarkTitle = title;
        }

        /// <summary>
        /// Set to 122 by the constructor; it is cast to byte when converted to compression quality.
        /// </summary>
        private int j2kQualityFactor;

        /// <summary>
        /// Notifies on every set, even when the value is unchanged; BookmarksMode below does the
        /// same.
        /// </summary>
        public int J2kCompressionValue
        {
            get { return j2kQualityFactor; }
            set
            {
                j2kQualityFactor = value;
                OnPropertyChanged("J2kCompressionValue");
            }
        }

        public iDRS.eBookmarksMode BookmarksMode
        {
            get { return bookmarksMode; }
            set
            {
                bookmarksMode = value;
                OnPropertyChanged("BookmarksMode");
            }
        }

        /// <summary>
        /// A plain property with no notification. Read accepts it only in Title mode.
        /// </summary>
        public string BookmarkTitle { get; set; }

        public bool BookHeadFootFilePathIsEnabled
        {
            get { return bookHeadFootFilePathIsEnabled; }
        }

        public string BookHeadFootFilePath { get; set; }

        private bool useHeaderFooter;

        private bool embedFontForcedValue;

        /// <summary>
        /// Returns the forced value while the filter is locked, otherwise the user's choice.
        /// Setting it while locked changes only the hidden choice, which reappears once the filter
        /// is unlocked. The notification fires even if the getter keeps returning the forced value.
        /// </summary>
        public bool EmbedFont
        {
            get { return !EmbedFontIsEnabled ? embedFontForcedValue : embedFont; }
            set
            {
                embedFont = value;
                OnPropertyChanged("EmbedFont");
            }
        }

        public bool EmbedFontIsEnabled
        {
            get { return embedFontIsEnabled; }
        }

        /// <summary>
        /// With isReadOnly true, the forced value is recorded and EmbedFont returns it. With false,
        /// the old forced value is kept but ignored. Both notifications fire so bound controls
        /// re-read the value and its enabled state.
        /// </summary>
        public void SetEmbedFontFilter(bool isReadOnly, bool forcedValue = false)
        {
            embedFontIsEnabled = !isReadOnly;
            if (isReadOnly)
                embedFontForcedValue = forcedValue;
            OnPropertyChanged("EmbedFont");
            OnPropertyChanged("EmbedFontIsEnabled");
        }

        public Visibility J2kRatioLabelVisibility { get; set; }

        public Visibility J2kRatioPanelVisibility { get; set; }

        public Visibility J2kQualityFactorLabelVisibility { get; set; }

        public Visibility J2kQualityFactorPanelVisibility { get; set; }

        public Visibility J2kTargetSizeLabelVisibility { get; set; }

        public Visibility J2kTargetSizeVisibility { get; set; }

        public OutputIhqcSettings OutputIhqcSettings { get; set; }

        public OutputImageSettings OutputImageSettings { get; set; }

        public OutputCommonSettings OutputCommonSettings { get; set; }

        public OutputIndexingXmlSettings PdfOutputIndexingSettings { get; set; }

        public OutputMetaDatasSettings OutputMetaDatasSettings { get; set; }

        public OutputMetaDatasSettingsValue OutputMetaDatasSettingsValue { get; set; }

        /// <summary>
        /// A plain property with no notification. UpdateOutputParameters may raise it from 1.4 to
        /// 1.7 for lossless IHQC.
        /// </summary>
        public PdfVersion Version { get; set; }

        /// <summary>
        /// True for the PDF/A-1 and PDF/A-2 members listed. In UpdateOutputParameters this turns
        /// off encryption, forces embedded fonts for "text" codes and leaves the JPEG 2000 filter
        /// editable; JPEG 2000 is ruled out only for the two 1.4 members.
        /// </summary>
        public bool PdfA
        {
            get
            {
                return Version == PdfVersion.PDF_VERSION_1_4_A1b || Version == PdfVersion.PDF_VERSION_1_4_A1a ||
                       Version == PdfVersion.PDF_VERSION_1_7_A2a || Version == PdfVersion.PDF_VERSION_1_7_A2b ||
                       Version == PdfVersion.PDF_VERSION_1_7_A2u ||
                       Version == PdfVersion.PDF_VERSION_1_7_5_PDFA_2a || Version == PdfVersion.PDF_VERSION_1_7_3_PDFA_2a ||
                       Version == PdfVersion.PDF_VERSION_1_7_3_PDFA_2b ||
                       Version == PdfVersion.PDF_VERSION_1_7_5_A2b;
            }
        }

        /// <summary>
        /// Lazily creates bare parameters from Version and type when nothing has been built yet.
        /// That object is replaced on the next UpdateOutputParameters call.
        /// </summary>
        public CPdfOutputParams PdfOutputParameters
        {
            get { return pdfOutputParameters ?? (pdfOutputParameters = new CPdfOutputParams(Version, PdfTypeEx.Type)); }
            set { pdfOutputParameters = value; }
        }

        private PdfTypeEx pdfTypeEx;

        /// <summary>
        /// Setting a type, even the same one, runs Refresh before the notifications, so embed-font
        /// locking and IHQC enabling always follow the type.
        /// </summary>
        public PdfTypeEx PdfTypeEx
        {
            get { return pdfTypeEx; }
            set
            {
                pdfTypeEx = value;
                Refresh();
                OnPropertyChanged("PdfTypeEx");
                OnPropertyChanged("PdfA");
                OnPropertyChanged("PdfAIsEnabled");
            }
        }

        /// <summary>
        /// Resets to the unlocked state first. It then locks EmbedFont to false for ImageOnly and
        /// Ihqc types and enables the IHQC settings only for Ihqc. A null type leaves everything
        /// unlocked with IHQC disabled. OutputIhqcSettings must already exist when this runs.
        /// </summary>
        private void Refresh()
        {
            SetEmbedFontFilter(false, false);
            OutputIhqcSettings.IhqcIsEnabled = false;

            if (PdfTypeEx == null)
                return;
            switch (PdfTypeEx.Type)
            {
                case PageDisplay.ImageOnly:
                    SetEmbedFontFilter(true);
                    break;
                case PageDisplay.Ihqc:
                    SetEmbedFontFilter(true);
                    OutputIhqcSettings.IhqcIsEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// Set by UpdateOutputParameters from the type code. Among image codes it is true only when
        /// the code contains "fast"; every other type clears it.
        /// </summary>
        public bool StoreImage { get; set; }

        private bool useJpeg2000;

        private bool useJpeg2000ForcedValue;

        /// <summary>
        /// Follows the same locked and unlocked pattern as EmbedFont, governed by
        /// SetUseJpeg2000Filter.
        /// </summary>
        public bool UseJpeg2000
        {
            get { return !UseJpeg2000IsEnabled ? useJpeg2000ForcedValue : useJpeg2000; }
            set
            {
                useJpeg2000 = value;
                OnPropertyChanged("UseJpeg2000");
            }
        }

        public bool UseJpeg2000IsEnabled
        {
            get { return useJpeg2000IsEnabled; }
        }

        /// <summary>
        /// Follows the same contract as SetEmbedFontFilter, for UseJpeg2000.
        /// </summary>
        public void SetUseJpeg2000Filter(bool isReadOnly, bool forcedValue = false)
        {
            useJpeg2000IsEnabled = !isReadOnly;
            if (isReadOnly)
                useJpeg2000ForcedValue = forcedValue;
            OnPropertyChanged("UseJpeg2000");
            OnPropertyChanged("UseJpeg2000IsEnabled");
        }

        public bool IhqcSettingsIsEnabled { get; }
        /// <summary>
        /// Set only through SetOption("output"), which is also the only option that makes SetOption
        /// return true.
        /// </summary>
        public string Output { get; private set; }
        public string OpenPassword { get; set; }
        public bool OpenPasswordEnabled { get; set; }
        public string EditPassword { get; set; }
        public bool EditPasswordEnabled { get; set; }
        /// <summary>
        /// Position in PrintingAllowedValues, 0 to 2.
        /// </summary>
        public int PrintingAllowed { get; set; }
        /// <summary>
        /// Position in ChangesAllowedValues, 0 to 4.
        /// </summary>
        public int ChangesAllowed { get; set; }
        public bool EnableCopy { get; set; }
        public bool EnableText { get; set; }
        /// <summary>
        /// Uppercase hex of the issuer name bytes as GetIssuer builds them, or whatever Read or
        /// SetOption supplied; hexString decodes it.
        /// </summary>
        public string CertificateIssuer { get;  set; }
        /// <summary>
        /// The hex serial with its two-character groups reversed by GetSerial.
        /// </summary>
        public string CertificateSerial { get; set; }
        /// <summary>
        /// Controls the IndexingSettings child in Read and Write, and the attachment added by
        /// UpdateOutputParameters(string).
        /// </summary>
        public bool EmbedIndexes { get; set; }
    }
}
