/*
 * Backs a wizard page that edits a zone's text-finder settings: the regex lists for data, keywords
 * and ending keywords, the positions searched relative to a keyword, the delimiter and the
 * extractor. The constructor clones the caller's zone twice. All edits from bound properties and
 * regex commands go into the working clone. The second clone is refilled in Load and read as an
 * OCR zone. The caller's zone changes only in Validate, which hands it the working settings and
 * rereads it, so Cancel has nothing to undo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using IPSx.Api;
using IPSxCore;
using IPSxCore.Zones;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    /// <summary>
    /// Interaction logic for TextFinderProperties.xaml
    /// </summary>
    public partial class TextFinderProperties
    {
        /// <summary>
        /// Created in the constructor before InitializeComponent and filled afterwards by
        /// InitBuildInRegexs; each entry holds a name, a sample text and a pattern.
        /// </summary>
        public ObservableCollectionEx<BuildInRegex> BuildInRegexes { get; set; }
        /// <summary>
        /// Pairs of stored delimiter (Key) and display label (Value), replaced wholesale by
        /// InitDelimiters; this auto-property raises no change notification, so it must be assigned
        /// before DataContext is set.
        /// </summary>
        public ObservableCollectionEx<KeyValuePair<string, string>> Delimiters { get; set; }
        /// <summary>
        /// Pairs of extractor type and display label built by InitExtractors; it raises no
        /// notification either, so the same ordering rule as Delimiters applies.
        /// </summary>
        public ObservableCollectionEx<KeyValuePair<ExtractorType, string>> Extractors { get; set; }


        private KeyValuePair<string, string> _delimiter;
        /// <summary>
        /// Selected delimiter entry; the setter writes only its Key into the working zone's
        /// settings, e.g. picking the (";", ";") entry stores ";". There is no equality guard, so
        /// every assignment writes through and notifies.
        /// </summary>
        public KeyValuePair<string, string> Delimiter
        {
            get { return _delimiter; }
            set
            {
                _delimiter = value;
                _workingZone.TextFinderSettings.Delimiter = value.Key;
                OnPropertyChanged("Delimiter");
            }
        }

        private KeyValuePair<ExtractorType, string> _extractor;
        /// <summary>
        /// Selected extractor entry; as with Delimiter, only the Key, an ExtractorType, reaches the
        /// working settings, and every assignment writes through without an equality guard.
        /// </summary>
        public KeyValuePair<ExtractorType, string> Extractor
        {
            get { return _extractor; }
            set
            {
                _extractor = value;
                _workingZone.TextFinderSettings.ExtractorType = value.Key;
                OnPropertyChanged("Extractor");
            }
        }

        private bool _isLeftSelected;
        /// <summary>
        /// Each Is...Selected property mirrors one TextFinderPosition toggle: setting it true adds
        /// that position to the working settings and setting it false removes it, both through
        /// SetPosition.
        /// </summary>
        public bool IsLeftSelected
        {
            get { return _isLeftSelected; }
            set
            {
                // Returning on an unchanged value keeps a repeated binding write from adding or
                // removing the same position again and from raising a redundant notification.
                if (value == _isLeftSelected) return;
                _isLeftSelected = value;
                SetPosition(TextFinderPosition.Left, value);
                OnPropertyChanged("IsLeftSelected");
            }
        }

        private bool _isRightSelected;
        public bool IsRightSelected
        {
            get { return _isRightSelected; }
            set
            {
                if (value == _isRightSelected) return;
                _isRightSelected = value;
                SetPosition(TextFinderPosition.Right, value);
                OnPropertyChanged("IsRightSelected");
            }
        }

        private bool _isAboveSelected;
        public bool IsAboveSelected
        {
            get { return _isAboveSelected; }
            set
            {
                if (value == _isAboveSelected) return;
                _isAboveSelected = value;
                SetPosition(TextFinderPosition.Above, value);
                OnPropertyChanged("IsAboveSelected");
            }
        }

        private bool _isAboveLeftSelected;
        public bool IsAboveLeftSelected
        {
            get { return _isAboveLeftSelected; }
            set
            {
                if (value == _isAboveLeftSelected) return;
                _isAboveLeftSelected = value;
                SetPosition(TextFinderPosition.AboveLeft, value);
                OnPropertyChanged("IsAboveLeftSelected");
            }
        }

        private bool _isAboveAllignedLeftSelected;
        public bool IsAboveAllignedLeftSelected
        {
            get { return _isAboveAllignedLeftSelected; }
            set
            {
                if (value == _isAboveAllignedLeftSelected) return;
                _isAboveAllignedLeftSelected = value;
                SetPosition(TextFinderPosition.AboveAllignedLeft, value);
                OnPropertyChanged("IsAboveAllignedLeftSelected");
            }
        }

        private bool _isAboveAllignedRightSelected;
        public bool IsAboveAllignedRightSelected
        {
            get { return _isAboveAllignedRightSelected; }
            set
            {
                if (value == _isAboveAllignedRightSelected) return;
                _isAboveAllignedRightSelected = value;
                SetPosition(TextFinderPosition.AboveAlignedRight, value);
                OnPropertyChanged("IsAboveAllignedRightSelected");
            }
        }

        private bool _isAboveRightSelected;
        public bool IsAboveRightSelected
        {
            get { return _isAboveRightSelected; }
            set
            {
                if (value == _isAboveRightSelected) return;
                _isAboveRightSelected = value;
                SetPosition(TextFinderPosition.AboveRight, value);
                OnPropertyChanged("IsAboveRightSelected");
            }
        }

        private bool _isSameLineLeftSelected;
        public bool IsSameLineLeftSelected
        {
            get { return _isSameLineLeftSelected; }
            set
            {
                if (value == _isSameLineLeftSelected) return;
                _isSameLineLeftSelected = value;
                SetPosition(TextFinderPosition.SameLineLeft, value);
                OnPropertyChanged("IsSameLineLeftSelected");
            }
        }

        private bool _isSameLineRightSelected;
        public bool IsSameLineRightSelected
        {
            get { return _isSameLineRightSelected; }
            set
            {
                if (value == _isSameLineRightSelected) return;
                _isSameLineRightSelected = value;
                SetPosition(TextFinderPosition.SameLineRight, value);
                OnPropertyChanged("IsSameLineRightSelected");
            }
        }

        private bool _isBelowLeftSelect;
        public bool IsBelowLeftSelected
        {
            get { return _isBelowLeftSelect; }
            set
            {
                if (value == _isBelowLeftSelect) return;
                _isBelowLeftSelect = value;
                SetPosition(TextFinderPosition.BelowLeft, value);
                OnPropertyChanged("IsBelowLeftSelected");
            }
        }

        private bool _isBelowAllignedLeftSelected;
        public bool IsBelowAllignedLeftSelected
        {
            get { return _isBelowAllignedLeftSelected; }
            set
            {
                if (value == _isBelowAllignedLeftSelected) return;
                _isBelowAllignedLeftSelected = value;
                SetPosition(TextFinderPosition.BelowAllignedLeft, value);
                OnPropertyChanged("IsBelowAllignedLeftSelected");
            }
        }

        private bool _isBelowAllignedRightSelected;
        public bool IsBelowAllignedRightSelected
        {
            get { return _isBelowAllignedRightSelected; }
            set
            {
                if (value == _isBelowAllignedRightSelected) return;
                _isBelowAllignedRightSelected = value;
                SetPosition(TextFinderPosition.BelowAlignedRight, value);
                OnPropertyChanged("IsBelowAllignedRightSelected");
            }
        }

        private bool _isBelowRightSelected;
        public bool IsBelowRightSelected
        {
            get { return _isBelowRightSelected; }
            set
            {
                if (value == _isBelowRightSelected) return;
                _isBelowRightSelected = value;
                SetPosition(TextFinderPosition.BelowRight, value);
                OnPropertyChanged("IsBelowRightSelected");
            }
        }

        private bool _isBelowSelected;
        public bool IsBelowSelected
        {
            get { return _isBelowSelected; }
            set
            {
                if (value == _isBelowSelected) return;
                _isBelowSelected = value;
                SetPosition(TextFinderPosition.Below, value);
                OnPropertyChanged("IsBelowSelected");
            }
        }

        /// <summary>
        /// Second clone of the caller's zone, refreshed from it in Load and read as an OCR zone by
        /// InitTextField; this class never copies the edited settings into it.
        /// </summary>
        public Zone ZoneText { get; private set; }

        private Zone _workingZone;
        /// <summary>
        /// Clone that receives the edits made on this page: the position setters, Delimiter,
        /// Extractor and the regex commands all write into its TextFinderSettings, so it must be
        /// set before any of them run.
        /// </summary>
        public Zone WorkingZone
        {
            get { return _workingZone; }
            set
            {
                if (_workingZone == value) return;
                _workingZone = value;
                OnPropertyChanged("WorkingZone");
            }
        }

        /// <summary>
        /// The caller's zone itself; it is read in Load and written only in Validate, which is why
        /// Cancel can leave it untouched.
        /// </summary>
        private readonly Zone _zone;

        /// <summary>
        /// Steps run in a fixed order: commands, then the clones, then default seeding and toggle
        /// state, then the XAML, the lists and DataContext, and finally the selections that need
        /// the lists and the tab control.
        /// </summary>
        public TextFinderProperties(Zone zone)
        {
            // Each construction replaces these command slots with handlers bound to this
            // instance's working zone; the final true is MvvmLight's keepTargetAlive flag, so the
            // command keeps strong references to the handler delegates.
            Commands.AddRegexCommand = new GalaSoft.MvvmLight.Command.RelayCommand<TextFinderRegexProperty>(AddRegex, CanAddRegex, true);
            Commands.RemoveRegexCommand = new GalaSoft.MvvmLight.Command.RelayCommand<TextFinderRegexProperty>(RemoveRegex, CanRemoveRegex, true);
            Commands.GenerateRegexCommand = new GalaSoft.MvvmLight.Command.RelayCommand<TextFinderRegexProperty>(GenerateRegex, CanGenerateRegex, true);

            // Editing a clone rather than the caller's zone means nothing changes for the caller
            // until Validate hands the settings back.
            WorkingZone = zone.Clone() as Zone;
            ZoneText = zone.Clone() as Zone;

            _zone = zone;

            BuildInRegexes = new ObservableCollectionEx<BuildInRegex>();

            // Seed each empty list so the page has a first row to show; CanAddRegex and
            // CanRemoveRegex treat that first row specially.
            if (!_workingZone.TextFinderSettings.DataRegexs.Any())
                _workingZone.TextFinderSettings.AddDataRegex(".+");

            // True when at least one data regex is neither empty nor the default ".+". Example:
            // [".+"] makes All true, so the value is false; [".+", "\d{5}"] gives true. Because it
            // runs after the seeding above, an empty list counts as [".+"].
            var isDataRegexEmpty = !_workingZone.TextFinderSettings.DataRegexs.All(
                r => string.IsNullOrEmpty(r.Regex) || r.Regex.Equals(".+")
            );

            if (!_workingZone.TextFinderSettings.KeywordRegexs.Any())
                _workingZone?.TextFinderSettings.AddKeywordRegex("");

            if (!_workingZone.TextFinderSettings.EndingKeywordRegexs.Any())
                _workingZone?.TextFinderSettings.AddEndingKeywordRegex("");

            // With no saved position, same line to the right becomes the single default position.
            if (!_workingZone.TextFinderSettings.Positions.Any())
                _workingZone?.TextFinderSettings.Positions.Add(TextFinderPosition.SameLineRight);

            // Must follow the seeding, so the default SameLineRight turns its toggle on, and must
            // follow setting WorkingZone, because each setter it triggers writes into _workingZone
            // through SetPosition.
            InitiToggleButtons(WorkingZone);

            // Builds the XAML controls; tabKeyDataPosition, used at the end of the constructor,
            // exists only after this call.
            InitializeComponent();
            InitBuildInRegexs();
            InitDelimiters();
            InitExtractors();

            // Set only after Delimiters and Extractors are created, since those properties raise
            // no change notification and bindings made earlier would not see the new lists.
            DataContext = this;

            // Selects the entry matching the saved delimiter. If none matches, FirstOrDefault
            // yields a default pair whose Key is null, and the setter writes that null into the
            // settings.
            Delimiter = Delimiters.FirstOrDefault(d => d.Key == _workingZone.TextFinderSettings.Delimiter);
            // Same lookup for the extractor; with no match the default pair carries the enum's
            // zero value, which the setter writes back into the settings.
            Extractor = Extractors.FirstOrDefault(e => e.Key == _workingZone.TextFinderSettings.ExtractorType);

            // Opens the tab at index 1 when a data regex other than ".+" exists and the
            // keyword-regex flag is off; otherwise the tab control keeps its initial selection.
            if (isDataRegexEmpty && _workingZone?.TextFinderSettings.IsKeywordRegexs == false)
                tabKeyDataPosition.SelectedIndex = 1;
        }

        /// <summary>
        /// Prepares the preview clone: space and format removal are turned off, the zone is
        /// evaluated and read while its Type is Ocr, and Type is then restored to TextFinder.
        /// </summary>
        private void InitTextField(Zone zone)
        {
            zone.OcrSettings.IsRemovingSpaces = false;
            zone.OcrSettings.IsRemovingFormat = false;
            // Type stays Ocr while EvaluateCombinedCondition and ReadZone run; the reset below
            // happens as soon as ReadZone returns, after BeginAutoUpdate has been called.
            zone.Type = (byte)CaptureType.Ocr;
            zone.EvaluateCombinedCondition();
            ReadZone(zone);
            zone.Type = (byte)CaptureType.TextFinder;
        }

        /// <summary>
        /// Adds the fixed catalog in display order as name, sample, pattern. Two entries share the
        /// name Date: one puts the year last, as in 11/9/2017, the other first, as in 2017/11/9.
        /// </summary>
        private void InitBuildInRegexs() 
        {
            this.BuildInRegexes.Add(new BuildInRegex("Email", "my.mail@mydomain.example", "([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,3})+)"));
            this.BuildInRegexes.Add(new BuildInRegex("BelgianIBAN", @"BE30 4569 8547 9522", @"BE\d{2}\s?\d{4}\s?\d{4}\s?\d{4}"));
            this.BuildInRegexes.Add(new BuildInRegex("FrenchIBAN", @"FR14 2004 1010 0505 0001 3M02 606", @"FR\d{2}\s?\d{4}\s?\d{4}\s?\d{2}[0-9A-Z]{2}\s?[0-9A-Z]{4}\s?[0-9A-Z]{4}\s?[0-9A-Z]{1}\d{2}"));
            this.BuildInRegexes.Add(new BuildInRegex("GermanIBAN", @"DE89 3704 0044 0532 0130 00", @"DE\d{2}\s?\d{4}\s?\d{4}\s?\d{4}\s?\d{4}\s?\d{2}"));
            this.BuildInRegexes.Add(new BuildInRegex("NorthAmericanPhoneNumber", "+1 555-010-0123", "(([+]?)|(00))\\d{1,2}[.\\-\\s]?\\)?(\\d{3}[.-]?){2}\\d{4}"));
            this.BuildInRegexes.Add(new BuildInRegex("USSocialSecurity", "123-45-6789", "\\d{3}-?\\d{2}-?\\d{4}"));
            this.BuildInRegexes.Add(new BuildInRegex("Date", "11/9/2017", "\\d{1,2}[-\\/]\\d{1,2}[-\\/]\\d{4}"));
            this.BuildInRegexes.Add(new BuildInRegex("Date", "2017/11/9", "\\d{4}[-\\/]\\d{1,2}[-\\/]\\d{1,2}"));
            this.BuildInRegexes.Add(new BuildInRegex("BelgianLicensePlate", "1-DGU-857", "\\d-\\w{3}-\\d{3}"));
            this.BuildInRegexes.Add(new BuildInRegex("FrenchLicensePlate", "HX-269-WD", "\\w{2}-\\d{3}-\\w{2}"));
            // These patterns carry no ^ or $ anchors, so a regex search with \d{5} also finds
            // 12345 inside the longer text 1234567.
            this.BuildInRegexes.Add(new BuildInRegex("FiveLetters", "ABCDE", "\\w{5}"));
            this.BuildInRegexes.Add(new BuildInRegex("FiveDigits", "12345", "\\d{5}"));
            this.BuildInRegexes.Add(new BuildInRegex("DigitsHyphenSpace5to8", "123-45 67", "[0-9\\s\\-]{5,8}"));
            this.BuildInRegexes.Add(new BuildInRegex("ExactText", "Northwind Holdings", "Northwind Holdings"));
            this.BuildInRegexes.Add(new BuildInRegex("ExactTextWithOptionalPrefix", "L'INFRACTION", "(L')?INFRACTION"));
            // AllCharacters is the same ".+" pattern the constructor seeds into an empty data
            // list.
            this.BuildInRegexes.Add(new BuildInRegex("AllCharacters", "AB4/123.567-Z", ".+"));
        }

        /// <summary>
        /// Delimiter Types
        /// </summary>
        private void InitDelimiters()
        {
            // Key is the character stored in the settings and Value the label shown; only the
            // space gets a localized label from Babl, the other entries display themselves.
            Delimiters = new ObservableCollectionEx<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(" ", Babl.GetString("Space")),
                    new KeyValuePair<string, string>(";", ";"),
                    new KeyValuePair<string, string>(",", ","),
                    new KeyValuePair<string, string>("|", "|")
                };
        }

        /// <summary>
        /// Extractor Types
        /// </summary>
        private void InitExtractors()
        {
            // The Regex entry's label is empty; the other four labels are localized through Babl.
            Extractors = new ObservableCollectionEx<KeyValuePair<ExtractorType, string>>
                {
                    new KeyValuePair<ExtractorType, string>(ExtractorType.Regex, string.Empty),
                    new KeyValuePair<ExtractorType, string>(ExtractorType.Longuest, Babl.GetString("LonguestValue")),
                    new KeyValuePair<ExtractorType, string>(ExtractorType.Largest, Babl.GetString("LargestNumber")),
                    new KeyValuePair<ExtractorType, string>(ExtractorType.Shortest, Babl.GetString("ShortestValue")),
                    new KeyValuePair<ExtractorType, string>(ExtractorType.Smallest, Babl.GetString("SmallestNumber"))
                };
        }

        /// <summary>
        /// Init the toggle buttons.
        /// </summary>
        private void InitiToggleButtons(Zone zone)
        {
            // Turns on the toggle for each saved position; each toggle setter then calls
            // SetPosition(position, true) for a position already in the list. Example: the default
            // [SameLineRight] sets IsSameLineRightSelected to true.
            foreach (var position in zone.TextFinderSettings.Positions)
            {
                switch (position)
                {
                    case TextFinderPosition.Above:
                        IsAboveSelected = true;
                        break;
                    case TextFinderPosition.AboveLeft:
                        IsAboveLeftSelected = true;
                        break;
                    case TextFinderPosition.AboveAllignedLeft:
                        IsAboveAllignedLeftSelected = true;
                        break;
                    case TextFinderPosition.AboveAlignedRight:
                        IsAboveAllignedRightSelected = true;
                        break;
                    case TextFinderPosition.AboveRight:
                        IsAboveRightSelected = true;
                        break;
                    case TextFinderPosition.SameLineLeft:
                        IsSameLineLeftSelected = true;
                        break;
                    case TextFinderPosition.SameLineRight:
                        IsSameLineRightSelected = true;
                        break;
                    case TextFinderPosition.BelowLeft:
                        IsBelowLeftSelected = true;
                        break;
                    case TextFinderPosition.BelowAllignedLeft:
                        IsBelowAllignedLeftSelected = true;
                        break;
                    case TextFinderPosition.BelowAlignedRight:
                        IsBelowAllignedRightSelected = true;
                        break;
                    case TextFinderPosition.BelowRight:
                        IsBelowRightSelected = true;
                        break;
                    case TextFinderPosition.Below:
                        IsBelowSelected = true;
                        break;
                    case TextFinderPosition.Left:
                        IsLeftSelected = true;
                        break;
                    case TextFinderPosition.Right:
                        IsRightSelected = true;
                        break;
                    default:
                        // A position value outside these fourteen cases aborts construction with
                        // an exception.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Add a new Regex field
        /// </summary>
        /// <param name="parameter"></param>
        private void AddRegex(TextFinderRegexProperty parameter)
        {
            // Appends an empty entry to the list matching the row's Type; any type other than Data
            // or Keyword is treated as an ending keyword.
            if(parameter.Type == TextFinderRegexType.Data)
                _workingZone.TextFinderSettings.AddDataRegex("");
            else if (parameter.Type == TextFinderRegexType.Keyword)
                _workingZone.TextFinderSettings.AddKeywordRegex("");
            else
                _workingZone.TextFinderSettings.AddEndingKeywordRegex("");
        }

        /// <summary>
        /// can add a new regex field
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private bool CanAddRegex(TextFinderRegexProperty parameter)
        {
            // Add is enabled only on the first row of each list. Example: with keyword rows [k1,
            // k2], Add is enabled for k1 and disabled for k2.
            if (parameter.Type == TextFinderRegexType.Data)
                return _workingZone.TextFinderSettings.DataRegexs.FirstOrDefault() == parameter;

            if (parameter.Type == TextFinderRegexType.Keyword)
                return _workingZone.TextFinderSettings.KeywordRegexs.FirstOrDefault() == parameter;

            return _workingZone.TextFinderSettings.EndingKeywordRegexs.FirstOrDefault() == parameter;
        }

        /// <summary>
        /// Remove a regex
        /// </summary>
        /// <param name="parameter"></param>
        private void RemoveRegex(TextFinderRegexProperty parameter)
        {
            if (parameter.Type == TextFinderRegexType.Data)
                _workingZone.TextFinderSettings.RemoveDataRegex(parameter);
            else if (parameter.Type == TextFinderRegexType.Keyword)
                _workingZone.TextFinderSettings.RemoveKeywrodRegex(parameter);
            else
                _workingZone.TextFinderSettings.RemoveEndingKeywordRegex(parameter);
        }

        /// <summary>
        /// Check if regex can be removed.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private bool CanRemoveRegex(TextFinderRegexProperty parameter)
        {
            // Exact inverse of CanAddRegex: this command never removes the first row of a list, so
            // the row seeded by the constructor stays in place.
            if (parameter.Type == TextFinderRegexType.Data)
                return _workingZone.TextFinderSettings.DataRegexs.FirstOrDefault() != parameter;

            if (parameter.Type == TextFinderRegexType.Keyword)
                return _workingZone.TextFinderSettings.KeywordRegexs.FirstOrDefault() != parameter;

            return _workingZone.TextFinderSettings.EndingKeywordRegexs.FirstOrDefault() != parameter;
        }

        /// <summary>
        /// Generate the Regex.
        /// </summary>
        /// <param name="parameter"></param>
        private void GenerateRegex(TextFinderRegexProperty parameter)
        {
            // Replaces the row's pattern in place with the text IPSxGlobal.ToTrueRegex returns for
            // it.
            parameter.Regex = IPSxGlobal.ToTrueRegex(parameter.Regex);
        }

        /// <summary>
        /// Check if the Regex can be generated.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private bool CanGenerateRegex(TextFinderRegexProperty parameter)
        {
            // Generation is enabled for every row, whatever its type or content.
            return true;
        }

        /// <summary>
        /// Set the position of the working zone based on if the toggle button is checked or not.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="isSelected"></param>
        private void SetPosition(TextFinderPosition position, bool isSelected)
        {
            // Shared by all the position toggle setters: true adds the position to the working
            // settings, false removes it.
            if (isSelected) _workingZone.TextFinderSettings.AddPosition(position);
            else _workingZone.TextFinderSettings.RemovePosition(position);
        }

        /// <summary>
        /// Can't go to the next page (in the Wizard controls)
        /// </summary>
        /// <returns></returns>
        public override bool CanNext()
        {
            // This page is the final wizard step: Next stays disabled while Finish is allowed, and
            // Cancel needs no work because edits live only in the working clone.
            return false;
        }

        /// <summary>
        /// Can finish
        /// </summary>
        /// <returns></returns>
        public override bool CanFinish()
        {
            return true;
        }

        /// <summary>
        /// On cancel
        /// </summary>
        public override void Cancel()
        { }

        /// <summary>
        /// Refreshes the preview clone from the caller's zone each time the page loads, then reads
        /// it as OCR text through InitTextField; the result is always true.
        /// </summary>
        public override bool Load()
        {
            ZoneText.Copy(_zone);
            InitTextField(ZoneText);
            return true;
        }

        public override bool Validate()
        {
            // Hands the edited settings to the caller's zone, then marks it changed and rereads it
            // with them; validation always reports success.
            _zone.TextFinderSettings = _workingZone.TextFinderSettings;
            ReadZone(_zone);
            return true;
        }

        private void ReadZone(Zone zone)
        {
            // Marks the zone Changed before BeginAutoUpdate passes it to the shared PageReader
            // instance together with this control's Dispatcher.
            zone.Status = ZoneStatus.Changed;
            PageReader.Instance.BeginAutoUpdate(zone, Dispatcher);
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
