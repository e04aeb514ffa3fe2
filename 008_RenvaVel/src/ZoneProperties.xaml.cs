/*
 * Provides a wizard page that edits one zone's OCR, barcode, patch, anchor and check-mark
 * settings. A zone arrives through the Zone setter, Set or the data context. Each path detaches
 * the previous zone and loads the new one into the controls (BeginEdit). It then subscribes to the
 * zone's change events and starts PageReader auto-update (AddCallback), and shows only the
 * controls that fit the zone kind (UpdateControls). A clone of the zone in _backup and a copy of
 * the global capture options in _options let CancelEdit undo edits. EndEdit keeps the edits, and
 * both end in Close, which drops the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using IPSxCore;
using IPSxCore.Barcodes;
using WPFLocalizeExtension.Engine;
using IPSxCore.Expression;

namespace RenvaVel
{
    public partial class ZoneProperties : WizardPageControl
    {
        /// <summary>
        /// Assigning a zone runs the whole attach sequence. Assigning null only detaches the old
        /// zone and returns before the controls are refreshed or a change is raised.
        /// </summary>
        public Zone Zone
        {
            get => _zone;
            set
            {
                // The zone left is detached first, so it no longer keeps this page's change
                // handlers and auto-update.
                RemoveCallback();
                // RemoveCallback works through the Zone getter, so _zone may change only after it;
                // otherwise the new zone would be detached instead of the old one.
                _zone = value;
                if (_zone == null)
                    return;
                AddCallback(_zone);
                BeginEdit(_zone);
                UpdateControls();
                OnPropertyChanged("Zone");
            }
        }

        /// <summary>
        /// True when the page edits a newly created zone. CancelEdit then marks the zone deleted
        /// instead of restoring it, and UpdateControls hides the text finder button.
        /// </summary>
        private bool _create;
        /// <summary>
        /// Clone of the edited zone, taken when the zone is attached. Restore copies it back on
        /// cancel; it is disposed when replaced and in Close.
        /// </summary>
        private Zone _backup;
        /// <summary>
        /// Snapshot of the global capture options taken at construction. CancelEdit copies it back,
        /// so global changes made while the page was open are undone too.
        /// </summary>
        private readonly CaptureOptions _options;
        /// <summary>
        /// Caches the LanguagesChanged delegate, created once through ??=.
        /// </summary>
        private readonly EventHandler _languagesChanged;

        /// <summary>
        /// Runs the full constructor without a zone, then wires the scroll viewer and the threshold
        /// change handlers. The zone is supplied later through Zone, Set or the data context.
        /// </summary>
        public ZoneProperties() : this(null, false)
        {
            FrameworkElementExtensions.PropagateMouseWheel(scv);
            ctrlLanguages.LanguagesChanged += _languagesChanged ??= LanguagesChanged;
            ctlMinThreshold.ValueChanged += OnValueChanged;
            ctlMaxThreshold.ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Flags both threshold controls as errors when min exceeds max, e.g. min 60 and max 40;
        /// equal values such as 50 and 50 pass. Each tooltip states the other control's value as
        /// the bound. SaveCheckMarkThresholds skips a control in error, so an inverted pair leaves
        /// the zone's thresholds unchanged.
        /// </summary>
        private void OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ctlMinThreshold.OnError = ctlMinThreshold.Value > ctlMaxThreshold.Value;
            ctlMinThreshold.ToolTip = Babl.GetString("MinThresholdTip") + "\n" + string.Format(Babl.GetString("MaximumValue"), ctlMaxThreshold.Value);
            ctlMaxThreshold.OnError = ctlMinThreshold.Value > ctlMaxThreshold.Value;
            ctlMaxThreshold.ToolTip = Babl.GetString("MaxThresholdTip") + "\n" + string.Format(Babl.GetString("MinimumValue"), ctlMinThreshold.Value);
        }

        /// <summary>
        /// Localized names shown in ctlOcrTextType. A name's position equals the TextType value for
        /// Normal and FalseOcr zones, and the value minus ten for RelativeOcr zones.
        /// </summary>
        private readonly List<string> _textTypes = new List<string>();
        private Zone _zone;
        /// <summary>
        /// Defaults used until BeginEdit loads the zone's own thresholds.
        /// </summary>
        private double _checkMarkMinThreshold = 25;
        private double _checkMarkMaxThreshold = 80;

        /// <summary>
        /// The options snapshot and the global subscription are made before any zone is attached.
        /// DataContext is set to the page before DataContextChanged is subscribed, so that
        /// assignment does not reach OnDataContextChanged.
        /// </summary>
        public ZoneProperties(Zone zone, bool create = false)
        {
            _create = create;

            _options = new CaptureOptions(Capture.Options);
            Capture.Options.PropertyChanged += OnUpdateGlobal;

            SetCommandBindings();
            DataContext = this;
            InitializeComponent();
            if (zone != null) {
                txtName.Visibility = zone.IsTemporary ? Visibility.Collapsed : Visibility.Visible;
            }

            DataContextChanged += OnDataContextChanged;
            if (zone != null) {
                // The handler is called by hand with the zone as its new value. Zone is still null
                // at this point, so its BeginEdit call loads nothing; the full setup runs again
                // when Zone is assigned at the end.
                OnDataContextChanged(this, new DependencyPropertyChangedEventArgs(DataContextProperty, null, zone));
            }

            ctrlLanguages.LanguagesChanged += _languagesChanged ??= LanguagesChanged;

            // The combo box positions 0, 1 and 2 are what OnDirectionsChanged and UpdateControls
            // map to and from the direction flags.
            cbxDirections.ItemsSource = ScanDirectionHelper.Names; 
            cbxPatchCodes.ItemsSource = IdrsPatch.Extension.All;

            Zone = zone;
        }

        /// <summary>
        /// Rebinds an existing page to another zone. The Zone setter takes no backup, so one is
        /// made here before the zone is attached.
        /// </summary>
        public void Set(Zone zone, bool create)
        {
            _create = create;
            // The backup follows the zone, so a cancel restores this zone, not the one set before.
            _backup?.Dispose();
            _backup = zone?.Clone() as Zone;
            Zone = zone;
        }

        /// <summary>
        /// Copies all four language slots from the selector into the zone's OCR settings. With no
        /// zone the change is ignored.
        /// </summary>
        private void LanguagesChanged(object sender, EventArgs e)
        {
            if (Zone == null) {
                return;
            }

            Zone.OcrSettings.PrimaryLanguage = ctrlLanguages.PrimaryLanguage;
            Zone.OcrSettings.SecondaryLanguage = ctrlLanguages.SecondaryLanguage;
            Zone.OcrSettings.ThirdLanguage = ctrlLanguages.ThirdLanguage;
            Zone.OcrSettings.FourthLanguage = ctrlLanguages.FourthLanguage;
        }

        /// <summary>
        /// Shared end of both CancelEdit and EndEdit. It stops listening to global options,
        /// detaches the zone and stops its auto-update, and releases the backup.
        /// </summary>
        private void Close()
        {
            Capture.Options.PropertyChanged -= OnUpdateGlobal;
            RemoveCallback();
            _backup?.Dispose();
        }

        /// <summary>
        /// Loads a zone into the controls. The thresholds are written to the backing fields
        /// directly, so the property setters, and their UpdateCheckMarkThreshold calls, are
        /// bypassed.
        /// </summary>
        private void BeginEdit(Zone zone)
        {
            if (zone == null) {
                return;
            }

            txtName.Object = zone;

            // Only an existing but empty type list gets the first advanced barcode type as
            // primary; null settings or a null list are left alone.
            if (zone.BcrSettings != null && zone.BcrSettings.Types != null && zone.BcrSettings.Types.Count < 1) {
                zone.BcrSettings.Primary = AdvancedBarcodeTypes.Types[0];
            }

            ctlBarCodes.BarcodeSettings = zone.BcrSettings;

            Condition.WizardObject = zone;
            Condition.Expression = zone.Condition;

            ctlMinThreshold.Value = _checkMarkMinThreshold = zone.CheckMarkMinThreshold;
            ctlMaxThreshold.Value = _checkMarkMaxThreshold = zone.CheckMarkMaxThreshold;

            // Clearing the samples first makes AddExpressions start from null instead of adding to
            // samples left from an earlier zone.
            Condition.Samples = null;
            Condition.Samples = Condition.Samples.AddExpressions(false, true, true, false, false);

            // Only Normal, RelativeOcr and FalseOcr zones go on to build the text type list. Other
            // zones keep whatever list and selection the combo box already had.
            if (zone.Type != ZoneTypes.Normal && zone.Type != ZoneTypes.RelativeOcr && zone.Type != ZoneTypes.FalseOcr) {
                return;
            }

            _textTypes.Clear();
            // Zone without OCR settings starts at index 0.
            var index = zone.OcrSettings == null ? 0 : (int)zone.OcrSettings.TextType;
            // Normal and FalseOcr zones get ten entries at positions 0 to 9, plus extra condition
            // sample expressions.
            if (zone.Type == ZoneTypes.Normal || zone.Type == ZoneTypes.FalseOcr) {
                _textTypes.Add(Babl.GetString("Normal"));
                _textTypes.Add(Babl.GetString("CMC7"));
                _textTypes.Add(Babl.GetString("E13B"));
                _textTypes.Add(Babl.GetString("OCRA1Numeric"));
                _textTypes.Add(Babl.GetString("OCRA1EuroBanking"));
                _textTypes.Add(Babl.GetString("OCRA1Alphanumeric"));
                _textTypes.Add(Babl.GetString("OCRB1Numeric"));
                _textTypes.Add(Babl.GetString("OCRB1EuroBanking"));
                _textTypes.Add(Babl.GetString("OCRB1Alphanumeric"));
                _textTypes.Add(Babl.GetString("DotMatrix"));
                Condition.Samples = Condition.Samples.AddExpressions(true, false, false, false, false);
            }

            // RelativeOcr zones list only the two hand-print entries. TextType 11 becomes index 1,
            // "HandPrintBox". TextType 3 becomes -7, which is out of range and falls back to 0.
            if (zone.Type == ZoneTypes.RelativeOcr) {
                _textTypes.Add(Babl.GetString("HandPrintFree"));
                _textTypes.Add(Babl.GetString("HandPrintBox"));
                index -= 10;
            }

            // Same list instance is reassigned, so ItemsSource is cleared first; otherwise the
            // combo box would not see the changed contents.
            ctlOcrTextType.ItemsSource = null;
            ctlOcrTextType.ItemsSource = _textTypes;
            ctlOcrTextType.SelectedIndex = index > -1 && index < _textTypes.Count ? index : 0;
        }

        /// <summary>
        /// Wizard entry point; it reloads the current zone into the controls, raises the change and
        /// refreshes visibility.
        /// </summary>
        public override void BeginEdit()
        {
            BeginEdit(Zone);
            OnPropertyChanged("Zone");
            UpdateControls();
        }

        /// <summary>
        /// A new zone is marked deleted and not restored. An existing zone gets its backup back and
        /// is re-read asynchronously, so its shown value matches the restored settings. Global
        /// options are reset in both cases.
        /// </summary>
        public override void CancelEdit()
        {
            if (Zone != null && _create) {
                Zone.MarkAsDeleted();
            }
            Capture.Options.Copy(_options);
            if (!_create) {
                Restore();
                if (Zone != null) {
                    PageReader.Instance.UpdateAsync(Zone, Dispatcher, true);
                }
            }

            Close();
        }

        /// <summary>
        /// ForceSave commits text still pending in the name box before Close detaches the zone.
        /// Edits are kept because nothing is restored.
        /// </summary>
        public override void EndEdit()
        {
            txtName.ForceSave();
            SaveCheckMarkThresholds();
            Close();
        }

        /// <summary>
        /// Acts only for check-mark zones. Each threshold is written unless its control is in
        /// error, truncated to int, e.g. 37.8 becomes 37.
        /// </summary>
        private void SaveCheckMarkThresholds()
        {
            if (Zone == null || !Zone.IsCheckMark) {
                return;
            }

            if (!ctlMinThreshold.OnError) {
                Zone.CheckMarkMinThreshold = (int)ctlMinThreshold.Value; 
            }

            if (!ctlMaxThreshold.OnError) {
                Zone.CheckMarkMaxThreshold = (int)ctlMaxThreshold.Value;
            }
        }

        /// <summary>
        /// Copies the backup into the same zone object, so everything that references that zone
        /// sees the restored settings.
        /// </summary>
        private void Restore()
        {
            if (Zone != null && _backup != null) {
                Zone.Copy(_backup);
            }
        }
        /// <summary>
        /// Detaches and deselects the zone that was the data context. A new value that is not a
        /// zone, such as the page itself, stops here.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is Zone oldZone) {
                RemoveCallback();
                oldZone.IsSelected = false;
            }

            if (e.NewValue is not Zone newZone) {
                return;
            }

            BeginEdit();

            if (newZone.OcrSettings != null) {
                ctrlLanguages.SetLanguages(
                    newZone.OcrSettings.PrimaryLanguage,
                    newZone.OcrSettings.SecondaryLanguage,
                    newZone.OcrSettings.ThirdLanguage,
                    newZone.OcrSettings.FourthLanguage
                );
            }

            // A fresh backup is taken for each newly attached zone and the previous one is
            // disposed, so a cancel restores this zone.
            _backup?.Dispose();
            _backup = newZone.Clone() as Zone;
            newZone.IsSelected = true;
            AddCallback(newZone);
            UpdateControls();
        }

        /// <summary>
        /// Undoes AddCallback for the current zone; without a zone it does nothing.
        /// </summary>
        private void RemoveCallback()
        {
            if (Zone == null) {
                return;
            }            
            
            PageReader.Instance.EndAutoUpdate(Zone);
            Zone.PropertyChanged -= OnUpdate;
            if (Zone.OcrSettings != null) {
                Zone.OcrSettings.PropertyChanged -= OnUpdateOcrSettings;
            }
            if (Zone.BcrSettings != null) {
                Zone.BcrSettings.PropertyChanged -= OnUpdateBcrSettings;
            }
        }

        /// <summary>
        /// Hosted in a ContentDialog, the page subscribes to nothing and starts no auto-update. The
        /// -= before each += keeps a single subscription when the same zone is attached twice, as
        /// the constructor does.
        /// </summary>
        private void AddCallback(Zone zone)
        {
            if (Parent is ContentDialog) {
                return;
            }
            zone.PropertyChanged -= OnUpdate;
            zone.PropertyChanged += OnUpdate;
            if (zone.OcrSettings != null) {
                zone.OcrSettings.PropertyChanged -= OnUpdateOcrSettings;
                zone.OcrSettings.PropertyChanged += OnUpdateOcrSettings;
            }
            if (zone.BcrSettings != null) {
                zone.BcrSettings.PropertyChanged -= OnUpdateBcrSettings;
                zone.BcrSettings.PropertyChanged += OnUpdateBcrSettings;
            }

            // Status is reset before auto-update starts on the zone.
            zone.Status = ZoneStatus.None;
            PageReader.Instance.BeginAutoUpdate(zone, Dispatcher);

        }

        /// <summary>
        /// Mirrors a language change made on the zone into the selector, replacing only the changed
        /// slot and keeping the other three as the selector shows them.
        /// </summary>
        private void OnUpdateOcrSettings(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(OcrSettings.PrimaryLanguage):
                    ctrlLanguages.SetLanguages(
                        OcrSettings.PrimaryLanguage,
                        ctrlLanguages.SecondaryLanguage,
                        ctrlLanguages.ThirdLanguage,
                        ctrlLanguages.FourthLanguage
                    );
                    break;

                case nameof(OcrSettings.SecondaryLanguage):
                    ctrlLanguages.SetLanguages(
                        ctrlLanguages.PrimaryLanguage,
                        OcrSettings.SecondaryLanguage,
                        ctrlLanguages.ThirdLanguage,
                        ctrlLanguages.FourthLanguage
                    );
                    break;

                case nameof(OcrSettings.ThirdLanguage):
                    ctrlLanguages.SetLanguages(
                        ctrlLanguages.PrimaryLanguage,
                        ctrlLanguages.SecondaryLanguage,
                        OcrSettings.ThirdLanguage,
                        ctrlLanguages.FourthLanguage
                    );
                    break;

                case nameof(OcrSettings.FourthLanguage):
                    ctrlLanguages.SetLanguages(
                        ctrlLanguages.PrimaryLanguage,
                        ctrlLanguages.SecondaryLanguage,
                        ctrlLanguages.ThirdLanguage,
                        OcrSettings.FourthLanguage
                    );
                    break;

                case nameof(OcrSettings.TextType):
                    // A text type change reselects the matching entry (shifted down by ten for a
                    // RelativeOcr zone, as in BeginEdit), with out-of-range values falling back to the first one.
                    var index = Zone.OcrSettings == null ? 0 : (int)Zone.OcrSettings.TextType - (Zone.Type == ZoneTypes.RelativeOcr ? 10 : 0);
                    ctlOcrTextType.ItemsSource = _textTypes;
                    ctlOcrTextType.SelectedIndex = index > -1 && index < _textTypes.Count ? index : 0;
                    break;
            }
        }

        /// <summary>
        /// A type change rebinds ctlBarCodes through null so the control reloads the same settings
        /// object. Threshold and direction changes refresh the controls, which also resyncs the
        /// direction combo box.
        /// </summary>
        private void OnUpdateBcrSettings(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName) {
                case "Type":
                case "Primary":
                    if (Zone?.BcrSettings != null) {
                        ctlBarCodes.BarcodeSettings = null;
                        ctlBarCodes.BarcodeSettings = Zone.BcrSettings;
                    }
                    break;

                case "Threshold":
                case "Directions":
                    UpdateControls();
                    break;
            }
        }

        /// <summary>
        /// Any change to the global capture options re-reads the current zone asynchronously.
        /// </summary>
        private void OnUpdateGlobal(object sender, PropertyChangedEventArgs e)
        {
            var zone = Zone;
            if (zone != null) {
                PageReader.Instance.UpdateAsync(zone, Dispatcher, true);
            }
        }

        /// <summary>
        /// Visibility is recomputed only for Type or AnchorShape changes, or a null name, which by
        /// PropertyChanged convention means every property changed.
        /// </summary>
        private void OnUpdate(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null || e.PropertyName.Equals("Type") || e.PropertyName.Equals("AnchorShape")) {
                UpdateControls();
            }
        }
        
        /// <summary>
        /// Opens the charset dialog on the zone's OCR settings, owned by the window that holds this
        /// page.
        /// </summary>
        private void OnDefineCharset(object sender, RoutedEventArgs e)
        {
            if (OcrSettings == null) {
                return;
            }
            CharsetControl.ShowDialog(OcrSettings, Babl.GetString("CharSet"), Helper.GetOwner(this));
        }
        
        /// <summary>
        /// Index 1 maps to RightToLeft and 2 to RightToLeft2Way; 0 and any other index, including
        /// -1 for no selection, map to All.
        /// </summary>
        private void OnDirectionsChanged(object sender, SelectionChangedEventArgs e)
        {
            if (BcrSettings == null) {
                return;
            }

            var index = cbxDirections.SelectedIndex;
            var type = index == 1 ? ScanDirection.RightToLeft : index == 2 ? ScanDirection.RightToLeft2Way : ScanDirection.All;
            BcrSettings.Directions = (byte)type;
        }
        
        /// <summary>
        /// Called from event handlers that may run off the UI thread. Such calls are re-queued on
        /// the dispatcher and run later instead of touching controls directly.
        /// </summary>
        private void UpdateControls()
        {
            if (!Dispatcher.CheckAccess()) {
                Dispatcher.BeginInvoke(new Action(UpdateControls));
                return;
            }

            var visible = Zone != null && !Zone.IsTemporary ? Visibility.Visible : Visibility.Collapsed;
            lblName.Visibility = visible;
            ctlName.Visibility = visible;

            // Position controls are always hidden on this page.
            lblPosition.Visibility = Visibility.Collapsed;
            ctlPosition.Visibility = Visibility.Collapsed;

            // The condition editor is shown only for text, barcode and text finder zones.
            var condition = Zone != null && (Zone.IsText || Zone.IsBarcode || Zone.IsTextFinder) ? Visibility.Visible : Visibility.Collapsed;
            Condition.Blob = true;
            Condition.Visibility = condition;
            lblCondition.Visibility = condition;

            var anchorText = Zone != null && Zone.IsAnchorText;
            var text = Zone != null && (Zone.IsText || Zone.IsTextFinder);
            // Language, work depth, minimum height and charset controls serve text, text finder
            // and anchor text zones. OCR options serve text zones only, and the text type also
            // needs SystemVariables.ShowTextTypes.
            Helper.SetVisibility(text || anchorText, lblLanguages, ctrlLanguages, lblOcrWorkDepth, ctlOcrWorkDepth, lblOcrMinHeight, ctlOcrMinHeight, lblOcrCharset, ctlOcrCharset);
            Helper.SetVisibility(text, lblOcrOptions, ctlOcrOptions);
            Helper.SetVisibility(text && SystemVariables.ShowTextTypes, lblOcrTextType, ctlOcrTextType);
            Helper.SetVisibility(anchorText, lblAnchorText, ctlAnchorText);

            Helper.SetVisibility(Zone != null && Zone.IsBarcode, lblBarCodes, ctlBarCodes, lblBarcodeWorkDepth, ctlBarcodeWorkDepth, lblBarcodeThreshold, ctlBarcodeThreshold, lblDirections, cbxDirections, lblBarcodeLength, ctlBarcodeLength, lblBarcodeHeight, ctlBarcodeHeight, lblBarcodeOptions, ctlBarcodeOptions);
            Helper.SetVisibility(Zone != null && Zone.IsPatch, lblPatchCodes, cbxPatchCodes, lblPatchCodeWorkDepth, ctlPatchCodeWorkDepth, lblPatchCodeOptions, ctlPatchCodeOptions);
            
            var anchorShape = Zone != null && Zone.IsAnchorShape;
            Helper.SetVisibility(anchorShape, lblAnchorLineLength, ctlAnchorLineLength, lblAnchorMaxLineThickness, ctlAnchorMaxLineThickness, lblAnchorMinAnchorDistanceToImageBoundary, ctlAnchorMinAnchorDistanceToImageBoundary);
            Helper.SetVisibility(anchorShape && SystemVariables.AnchorShapeSelection, lblAnchorShape, grdAnchorShape, ctlAnchorShapeAny);
            // The text finder button is hidden while a zone is being created.
            Helper.SetVisibility(!_create && Zone != null && Zone.IsTextFinder, lblTextFinder, btnTextFinder);

            // Each radio button is set from the zone on every refresh, so exactly one matches
            // AnchorShape when it is -1 or 0 to 8, and none otherwise.
            ctlAnchorShape0.IsChecked = Zone != null && Zone.AnchorShape == 0;
            ctlAnchorShape1.IsChecked = Zone != null && Zone.AnchorShape == 1;
            ctlAnchorShape2.IsChecked = Zone != null && Zone.AnchorShape == 2;
            ctlAnchorShape3.IsChecked = Zone != null && Zone.AnchorShape == 3;
            ctlAnchorShape4.IsChecked = Zone != null && Zone.AnchorShape == 4;
            ctlAnchorShape5.IsChecked = Zone != null && Zone.AnchorShape == 5;
            ctlAnchorShape6.IsChecked = Zone != null && Zone.AnchorShape == 6;
            ctlAnchorShape7.IsChecked = Zone != null && Zone.AnchorShape == 7;
            ctlAnchorShape8.IsChecked = Zone != null && Zone.AnchorShape == 8;
            ctlAnchorShapeAny.IsChecked = Zone != null && Zone.AnchorShape == -1;

            Helper.SetVisibility(Zone != null && Zone.IsCheckMark, lblCheckMarkOptions, lblCheckMarkMinThreshold, grdCheckMarkMinThreshold, lblCheckMarkMaxThreshold, grdCheckMarkMaxThreshold, ctlCheckMarkNoiseRemoval, ctlCheckMarkSample, btnApplyToAll);

            if ((text || anchorText) && Zone?.OcrSettings != null) {
                ctrlLanguages.SetLanguages(
                    Zone.OcrSettings.PrimaryLanguage,
                    Zone.OcrSettings.SecondaryLanguage,
                    Zone.OcrSettings.ThirdLanguage,
                    Zone.OcrSettings.FourthLanguage
                );
            }

            // Syncs the direction combo box from the flag byte. A value equal to All selects 0,
            // any value carrying the RightToLeft bit selects 1, and the rest select 2.
            if (BcrSettings == null) {
                return;
            }

            var value = BcrSettings.Directions;
            cbxDirections.SelectedIndex = value == (byte)ScanDirection.All ? 0 :
                (value & (byte)ScanDirection.RightToLeft) != 0 ? 1 : 2;
        }

        /// <summary>
        /// Maps the clicked radio button to its AnchorShape value, with -1 for Any. UpdateControls
        /// then re-checks every button from the zone.
        /// </summary>
        private void Shape_Click(object sender, RoutedEventArgs e)
        {
            if (ReferenceEquals(sender, ctlAnchorShape0)) {
                Zone.AnchorShape = 0;
            }

            if (ReferenceEquals(sender, ctlAnchorShape1)) {
                Zone.AnchorShape = 1;
            }

            if (ReferenceEquals(sender, ctlAnchorShape2)) {
                Zone.AnchorShape = 2;
            }

            if (ReferenceEquals(sender, ctlAnchorShape3)) {
                Zone.AnchorShape = 3;
            }

            if (ReferenceEquals(sender, ctlAnchorShape4)) {
                Zone.AnchorShape = 4;
            }

            if (ReferenceEquals(sender, ctlAnchorShape5)) {
                Zone.AnchorShape = 5;
            }

            if (ReferenceEquals(sender, ctlAnchorShape6)) {
                Zone.AnchorShape = 6;
            }

            if (ReferenceEquals(sender, ctlAnchorShape7)) {
                Zone.AnchorShape = 7;
            }

            if (ReferenceEquals(sender, ctlAnchorShape8)) {
                Zone.AnchorShape = 8;
            }

            if (ReferenceEquals(sender, ctlAnchorShapeAny)) {
                Zone.AnchorShape = -1;
            }

            UpdateControls();
        }

        /// <summary>
        /// Puts the zone on the clipboard as Unicode text through PageReader.
        /// </summary>
        private void OnCopy(object sender, RoutedEventArgs e)
        {
            TextDataFormat format = TextDataFormat.UnicodeText;
            PageReader.SetToClipboard(Zone, format, true);
        }

        /// <summary>
        /// Copies settings from the PageReader clipboard zone into this zone, passing a fixed
        /// selection constant to CopySettings. It does nothing when the clipboard is empty.
        /// </summary>
        private void OnPaste(object sender, RoutedEventArgs e)
        {
            var clipboard = PageReader.Clipboard;
            if (clipboard == null) {
                return;
            }
            Zone.CopySettings(clipboard, 4161536u);
        }

        /// <summary>
        /// Paste is enabled only while PageReader holds a clipboard zone; WPF re-queries CanExecute
        /// to update that.
        /// </summary>
        private void SetCommandBindings()
        {
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, OnCopy));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, OnPaste, (o, e) => { e.CanExecute = PageReader.Clipboard != null; }));
        }

        public static bool Edit(Zone zone, string title = "", Window owner = null) =>
            Edit(zone, null, false, title, owner);

        public static void ShowValue(Zone zone, string title = "", Window owner = null) =>
            ShowValue(zone, null, title, owner);
        
        /// <summary>
        /// The zone is cloned before the wizard opens. Any result other than true, including null,
        /// copies the clone back and returns false. A confirmed new zone triggers
        /// Core.Context.Refactor.
        /// </summary>
        public static bool Edit(Zone zone, FieldDescriptorCollection fields = null, bool create = false, string title = "", Window owner = null)
        {
            owner ??= Application.Current.MainWindow;
            var backup = zone.Clone() as Zone;
            var result = ShowDialog(zone, fields, create, title, owner);
            if (result != true) {
                zone.Copy(backup); 
                return false;
            }
            if (create) {
                Core.Context.Refactor();
            }
            return true;
        }

        /// <summary>
        /// Runs the non-creating Edit and discards its result.
        /// </summary>
        public static void ShowValue(Zone zone, FieldDescriptorCollection fields = null, string title = "", Window owner = null) =>
            Edit(zone, fields, false, title, null);
      
        /// <summary>
        /// Shows the "Zone" wizard page for the zone through Core.Wizard and converts its result to
        /// bool.
        /// </summary>
        public static bool? ShowDialog(Zone zone, FieldDescriptorCollection fields = null, bool create = false, string title = "", Window owner = null)
        {
            return (bool)Core.Wizard.Show(zone, "Zone", create);
        }

        /// <summary>
        /// Only a valid FalseOcr zone can move to a next page; every other case returns false.
        /// </summary>
        public override bool CanNext()
        {
            if (Zone?.Type == ZoneTypes.FalseOcr && IsValid()) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finishing and validation use the same rule as IsValid.
        /// </summary>
        public override bool CanFinish() => IsValid();
        public override bool Validate() => IsValid();

        /// <summary>
        /// A missing zone counts as valid. A condition error fails. A barcode or patch code zone
        /// with settings but an empty type list fails too.
        /// </summary>
        public override bool IsValid()
        {
            if (Zone == null) {
                return true;
            }

            if (Zone.Condition.HasError) {
                return false;
            }

            if ((Zone.Type == ZoneTypes.Barcode || Zone.Type == ZoneTypes.PatchCode) && 
                Zone.BcrSettings != null && Zone.BcrSettings.Types.Count < 1) {
                return false;
            }

            return true;
        }

        private void OnHideVariables(object sender, MouseButtonEventArgs e) => popVariables.IsOpen = false;

        /// <summary>
        /// The variables popup gets the page's data context so its bindings resolve against the
        /// same object.
        /// </summary>
        private void OnShowVariables(object sender, MouseButtonEventArgs e)
        {
            popVariables.DataContext = DataContext;
            popVariables.IsOpen = true;
        }

        /// <summary>
        /// Creation of the check-mark sample for the zone is left to PageReader.
        /// </summary>
        private void BtnCreateSample_OnClick(object sender, RoutedEventArgs e)
        {
            PageReader.Instance.CreateCheckMarkSample(Zone);
        }

        /// <summary>
        /// Deletion of the check-mark sample for the zone is left to PageReader.
        /// </summary>
        private void BtnDeleteSample_OnClick(object sender, RoutedEventArgs e)
        {
            PageReader.Instance.DeleteCheckMarkSample(Zone);
        }

        /// <summary>
        /// Writes the chosen text type back to the zone, e.g. index 1 on a RelativeOcr zone gives
        /// TextType 11. A non-custom charset is then reset to the default for the new type.
        /// </summary>
        private void OnTextTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Zone?.OcrSettings == null) {
                return;
            }

            // A RelativeOcr zone lists the hand-print types only: its index is shifted back up by ten.
            Zone.OcrSettings.TextType = (IdrsZone.TextTypeEx)(ctlOcrTextType.SelectedIndex + (Zone.Type == ZoneTypes.RelativeOcr ? 10 : 0));
            // A custom charset is kept; only a non-custom one follows the text type's default.
            if (!Zone.OcrSettings.IsCustomCharset) {
                Zone.OcrSettings.Charset = Zone.OcrSettings.DefaultCharset;
            }
        }

        /// <summary>
        /// The page keeps its own copy of the threshold and asks the zone to recompute. The zone's
        /// stored CheckMarkMinThreshold changes only in SaveCheckMarkThresholds.
        /// </summary>
        public double CheckMarkMinThreshold
        {
            get => _checkMarkMinThreshold;
            set
            {
                _checkMarkMinThreshold = value;
                Zone.UpdateCheckMarkThreshold();
                OnPropertyChanged(nameof(CheckMarkMinThreshold));
            }
        }

        /// <summary>
        /// Same as the minimum: the page keeps the value and the zone recomputes. The zone's
        /// CheckMarkMaxThreshold is written only by SaveCheckMarkThresholds.
        /// </summary>
        public double CheckMarkMaxThreshold
        {
            get => _checkMarkMaxThreshold;
            set
            {
                _checkMarkMaxThreshold = value;
                Zone.UpdateCheckMarkThreshold();
                OnPropertyChanged(nameof(CheckMarkMaxThreshold));
            }
        }

        /// <summary>
        /// Thresholds are saved first, so the settings copied to the other zones include the values
        /// in the controls. The copy happens only when the zone's parent is a ZoneCollection.
        /// </summary>
        private void BtnApplyToAll(object sender, RoutedEventArgs e)
        {
            SaveCheckMarkThresholds();
            if (Zone.Parent is not ZoneCollection zoneCollection) {
                return;
            }
            zoneCollection.CopyCheckmarkSettings(Zone);
        }

        /// <summary>
        /// Cancels the zone's pending value read before opening the TextFinder wizard page for the
        /// same zone.
        /// </summary>
        private void BtnTextFinder_OnClick(object sender, RoutedEventArgs e)
        {
            Zone.TryCancelGetValue();
            Core.Wizard.Show(Zone, "TextFinder", true);
        }

        /// <summary>
        /// Shorthands that are null without a zone; the handlers that use them return early on
        /// null.
        /// </summary>
        private OcrSettings OcrSettings => Zone?.OcrSettings;
        private BcrSettings BcrSettings => Zone?.BcrSettings;
    }
}
