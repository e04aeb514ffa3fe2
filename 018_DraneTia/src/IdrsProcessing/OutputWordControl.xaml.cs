/*
 * Edits Word output settings: page layout, page size, orientation, four recognition languages and
 * the full-OCR export flag. The constructor fills three lists of value-and-label pairs, with
 * labels taken from the localization engine, and then makes this control the binding source.
 * BeginEdit selects, in each list, the pair whose key matches the stored setting. EndEdit copies
 * the selected keys and the language choices back and then calls UpdateOutputParameters with
 * false. This control applies no rules between the three selections.
 */
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using DraneTia;
using RenvaVel;
using FileAccess = System.IO.FileAccess;
using FileMode = System.IO.FileMode;
using FileShare = System.IO.FileShare;
using IDRSNET;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace IdrsProcessing
{
	/// <summary>
	/// Interaction logic for OutputWordControl.xaml
	/// </summary>
	///
	public partial class OutputWordControl : EditableControl
	{
		#region Fields
		private  KeyValuePair<PageLayout, string> _layout;
		private  KeyValuePair<DocumentSize, string> _pageSize;
		private KeyValuePair<DraneTia.Orientation, string> _orientation;
		bool exportFullOcr;
		
		private DraneTia.OutputWordSettings settings;
		/// <summary>
		/// These are the lists offered for selection. Each pair keeps the value written to the
		/// settings together with its localized label, and Layout, PageSize and Orientation each
		/// hold one pair from the matching list.
		/// </summary>
		private ObservableCollection<KeyValuePair<PageLayout,string>> _layouts = new ObservableCollection<KeyValuePair<PageLayout, string>>();
		private ObservableCollection<KeyValuePair<DocumentSize, string>> _pageSizes = new ObservableCollection<KeyValuePair<DocumentSize, string>>();
		private ObservableCollection<KeyValuePair<DraneTia.Orientation, string>> _orientations = new ObservableCollection<KeyValuePair<DraneTia.Orientation, string>>();
        private bool _landscape;
		#endregion
     
		#region Properties
		public KeyValuePair<PageLayout, string> Layout
		{
			get { return _layout; }
			set
			{
				_layout = value;
				OnPropertyChanged("Layout");
			}
		}

        public KeyValuePair<DocumentSize, string> PageSize
		{
			get { return _pageSize; }
			set
			{
				_pageSize = value;
				OnPropertyChanged("PageSize");
			}
		}

        public KeyValuePair<DraneTia.Orientation, string> Orientation
        {
            get { return _orientation; }
            set
            {
                _orientation = value;
                OnPropertyChanged("Orientation");
            }
        }

        public ObservableCollection<KeyValuePair<PageLayout, string>> Layouts
		{
			get
			{
				return _layouts;
			}
		}

        public ObservableCollection<KeyValuePair<DocumentSize, string>> PageSizes
		{
			get
			{
                return _pageSizes;
			}
		}

        public ObservableCollection<KeyValuePair<DraneTia.Orientation, string>> Orientations
        {
            get
            {
                return _orientations;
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

        public bool Landscape
        {
            get { return _landscape; }
            set
            {
                _landscape = value;
                OnPropertyChanged("Landscape");
            }
        }

        #endregion
     
		#region Construction
		public OutputWordControl(DraneTia.OutputWordSettings settings)
		{
			this.settings = settings;
            // The order of the Add calls sets the order of each collection. Because BeginEdit
            // searches these lists, a value left out here cannot be loaded.
            Layouts.Add(new KeyValuePair<PageLayout, string>(IDRSNET.PageLayout.DocumentStructureNone, WPFLocalizeExtension.Engine.Babl.GetString("DocumentStructureNone")));
            Layouts.Add(new KeyValuePair<PageLayout, string>(PageLayout.DocumentStructureFlowing, WPFLocalizeExtension.Engine.Babl.GetString("DocumentStructureFlowing")));
			Layouts.Add(new KeyValuePair<PageLayout, string>(PageLayout.DocumentStructureEditable, WPFLocalizeExtension.Engine.Babl.GetString("DocumentStructureEditable")));
			Layouts.Add(new KeyValuePair<PageLayout, string>(PageLayout.DocumentStructureExact, WPFLocalizeExtension.Engine.Babl.GetString("DocumentStructureExact")));
			// There are eleven sizes, with Automatic first. A stored page size outside these
			// eleven makes BeginEdit throw.
			PageSizes.Add(new KeyValuePair<DocumentSize, string>(DocumentSize.Automatic, WPFLocalizeExtension.Engine.Babl.GetString("Automatic")));
			PageSizes.Add(new KeyValuePair<DocumentSize, string>(DocumentSize.A4, WPFLocalizeExtension.Engine.Babl.GetString("A4")));
			PageSizes.Add(new KeyValuePair<DocumentSize, string>(DocumentSize.A3, WPFLocalizeExtension.Engine.Babl.GetString("A3")));
			PageSizes.Add(new KeyValuePair<DocumentSize, string>(DocumentSize.A5, WPFLocalizeExtension.Engine.Babl.GetString("A5")));
			PageSizes.Add(new KeyValuePair<DocumentSize, string>(DocumentSize.A6, WPFLocalizeExtension.Engine.Babl.GetString("A6")));
			PageSizes.Add(new KeyValuePair<DocumentSize, string>(DocumentSize.B4, WPFLocalizeExtension.Engine.Babl.GetString("B4")));
			PageSizes.Add(new KeyValuePair<DocumentSize, string>(DocumentSize.B5, WPFLocalizeExtension.Engine.Babl.GetString("B5")));
			PageSizes.Add(new KeyValuePair<DocumentSize, string>(DocumentSize.Executive, WPFLocalizeExtension.Engine.Babl.GetString("Executive")));
			PageSizes.Add(new KeyValuePair<DocumentSize, string>(DocumentSize.Legal, WPFLocalizeExtension.Engine.Babl.GetString("Legal")));
			PageSizes.Add(new KeyValuePair<DocumentSize, string>(DocumentSize.Letter, WPFLocalizeExtension.Engine.Babl.GetString("Letter")));
			PageSizes.Add(new KeyValuePair<DocumentSize, string>(DocumentSize.Tabloid, WPFLocalizeExtension.Engine.Babl.GetString("Tabloid")));
			Orientations.Add(new KeyValuePair<DraneTia.Orientation, string>(DraneTia.Orientation.Both, WPFLocalizeExtension.Engine.Babl.GetString("Both")));
            Orientations.Add(new KeyValuePair<DraneTia.Orientation, string>(DraneTia.Orientation.Portrait, WPFLocalizeExtension.Engine.Babl.GetString("Portrait")));
            Orientations.Add(new KeyValuePair<DraneTia.Orientation, string>(DraneTia.Orientation.Landscape, WPFLocalizeExtension.Engine.Babl.GetString("Landscape")));


			// This is set before InitializeComponent so that bindings created by the markup
			// resolve against this control's properties.
			DataContext = this;
			InitializeComponent();
		}


		#endregion

		#region EditableControl
		public override void BeginEdit()
		{
			// The languages are passed in order from primary to fourth, matching the order in
			// which EndEdit reads them back.
			ctrlLanguages.SetLanguages(new int[] { settings.PrimaryLanguage, settings.SecondaryLanguage, settings.ThirdLanguage, settings.FourthLanguage });
			// Each First call throws InvalidOperationException when the stored value has no
			// matching pair, for example a layout value other than the four added in the
			// constructor.
			Layout = Layouts.First(l => l.Key == settings.Layout);
			PageSize = PageSizes.First(l => l.Key == settings.PageSize);
		    Orientation = Orientations.First(l => l.Key == settings.Orientation);
			ExportFullOCR = settings.ExportOcr;
		}

		public override void EndEdit()
		{
			// Only the keys are saved; the labels exist only in the lists.
			settings.Layout = Layout.Key;
			settings.PageSize = PageSize.Key;
		    settings.Orientation = Orientation.Key;
			settings.PrimaryLanguage = ctrlLanguages.PrimaryLanguage;
			settings.SecondaryLanguage = ctrlLanguages.SecondaryLanguage;
			settings.ThirdLanguage = ctrlLanguages.ThirdLanguage;
			settings.FourthLanguage = ctrlLanguages.FourthLanguage;
			settings.ExportOcr = ExportFullOCR;

			// This is called with false, while the Excel, RTF and XPS controls call
			// UpdateOutputParameters with no argument.
			settings.UpdateOutputParameters(false);
		}
		#endregion
	}
}
