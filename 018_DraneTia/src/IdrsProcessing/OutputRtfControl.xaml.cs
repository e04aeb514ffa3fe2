/*
 * Edits RTF output settings by binding the UI to this control's flag properties, loading them from
 * the settings object in BeginEdit and writing them back in EndEdit. Refresh keeps the flags
 * consistent: it enables or disables the check boxes according to the current flags and clears any
 * flag whose box becomes disabled. BeginEdit ends with Refresh, so a stored combination that
 * Refresh disallows is corrected before it is shown, and EndEdit then saves the corrected values.
 * The Checked handler reruns Refresh on each change.
 */
using System.Windows.Controls;
using RenvaVel;
using DraneTia;
using System.Windows;

namespace IdrsProcessing
{
	/// <summary>
	/// Interaction logic for OutputRtfControl.xaml
	/// </summary>
	public partial class OutputRtfControl : EditableControl
	{
		#region Fields
		private bool _createBodyText;
		private bool _keepFormatting;
		private bool _recreateSource;
		private bool _addImage;
		private bool _mergeLines;
		private bool _includeGraphics;
		private bool _retainColorText;
		private bool _retainColorBack;
		bool exportFullOcr;

		private DraneTia.OutputRtfSettings settings;
		#endregion
     
		#region Properties
		public bool CreateBodyText
		{
			get { return _createBodyText; }
			set
			{
				_createBodyText = value;
				OnPropertyChanged("CreateBodyText");
			}
		}

		public bool KeepFormatting
		{
			get { return _keepFormatting; }
			set
			{
				_keepFormatting = value;
				OnPropertyChanged("KeepFormatting");
			}
		}

		public bool RecreateSource
		{
			get { return _recreateSource; }
			set
			{
				_recreateSource = value;
				OnPropertyChanged("RecreateSource");
			}
		}

		public bool AddImage
		{
			get { return _addImage; }
			set
			{
				_addImage = value;
				OnPropertyChanged("AddImage");
			}
		}

		public bool MergeLines
		{
			get { return _mergeLines; }
			set
			{
				_mergeLines = value;
				OnPropertyChanged("MergeLines");
			}
		}

		public bool IncludeGraphics
		{
			get { return _includeGraphics; }
			set
			{
				_includeGraphics = value;
				OnPropertyChanged("IncludeGraphics");
			}
		}

		public bool RetainColorText
		{
			get { return _retainColorText; }
			set
			{
				_retainColorText = value;
				OnPropertyChanged("RetainColorText");
			}
		}

		public bool RetainColorBack
		{
			get { return _retainColorBack; }
			set
			{
				_retainColorBack = value;
				OnPropertyChanged("RetainColorBack");
			}
		}

		public bool ExportFullOCR
		{
			get { return exportFullOcr; }
			set
			{
				exportFullOcr = value;
				OnPropertyChanged("ExportFullOCR");
			}
		}
		#endregion

		#region Construction
		public OutputRtfControl(DraneTia.OutputRtfSettings settings)
		{
			this.settings = settings;
			DataContext = this;
			InitializeComponent();
		}


		#endregion

		#region EditableControl
		public override void BeginEdit()
		{
			// The four languages are passed in order from primary to fourth, which is the order in
			// which EndEdit reads them back from ctrlLanguages.
			ctrlLanguages.SetLanguages(new int[] { settings.PrimaryLanguage, settings.SecondaryLanguage, settings.ThirdLanguage, settings.FourthLanguage });
			AddImage = settings.OutputCommonSettings.AddImageAsPageBackground;
			// The RTF settings hold no layout choice: the output recreates the source document, the
			// layout on which the page image can be its background.
			RecreateSource = true;
			MergeLines = settings.MergeLines;
			IncludeGraphics = settings.IncludeGraphics;
			RetainColorText = settings.RetainColorText;
			RetainColorBack = settings.RetainColorBack;
			ExportFullOCR = settings.ExportOcr;
			// Example: the stored AddImage is true and IncludeGraphics is true. RecreateSource is
			// true, so Refresh disables graphics and clears IncludeGraphics, and EndEdit later
			// saves false.
			Refresh();
		}

		public override void EndEdit()
		{
			// Of the filter's flags only AddImage comes from the user; the other two are always
			// passed as true and false.
			settings.OutputCommonSettings.SetAddImageFilter(true, AddImage, false);
			settings.MergeLines = MergeLines;
			settings.IncludeGraphics = IncludeGraphics;
			settings.RetainColorText = RetainColorText;
			settings.RetainColorBack = RetainColorBack;
			settings.PrimaryLanguage = ctrlLanguages.PrimaryLanguage;
			settings.SecondaryLanguage = ctrlLanguages.SecondaryLanguage;
			settings.ThirdLanguage = ctrlLanguages.ThirdLanguage;
			settings.FourthLanguage = ctrlLanguages.FourthLanguage;
			settings.ExportOcr = ExportFullOCR;

			settings.UpdateOutputParameters();
		}
		#endregion

		/// <summary>
		/// Worked case: CreateBodyText false, RecreateSource true and AddImage true give enable
		/// true, so graphics and both colour options are disabled and set to false. With AddImage
		/// false they stay enabled, and RetainColorBack additionally needs RetainColorText.
		/// </summary>
		private void Refresh()
		{
			bool enable = AddImage && RecreateSource;
			ctlAddImage.IsEnabled = RecreateSource;
			// AddImage can only stay on while RecreateSource is on.
			if (!ctlAddImage.IsEnabled)
				AddImage = false;

			ctlIncludeGraphics.IsEnabled = !CreateBodyText && !enable;
			ctlRetainColorText.IsEnabled = !CreateBodyText && !enable;
			// When RetainColorText is false, the background colour option is disabled. When
			// RetainColorText is cleared below, the same conditions have already disabled this box
			// in this pass.
			ctlRetainColorBack.IsEnabled = !CreateBodyText && !enable && RetainColorText;

			// Disabled options are also switched off, so a flag cannot stay on behind a disabled
			// box.
			if (!ctlIncludeGraphics.IsEnabled)
				IncludeGraphics = false;

			if (!ctlRetainColorText.IsEnabled)
				RetainColorText = false;

			if (!ctlRetainColorBack.IsEnabled)
				RetainColorBack = false;
		}

		/// <summary>
		/// This event handler reruns Refresh whenever it fires, so toggling a box re-applies the
		/// dependencies immediately.
		/// </summary>
		private void Checked(object sender, RoutedEventArgs e)
		{
			Refresh();
		}
	}
}
