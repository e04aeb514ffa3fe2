/*
 * Edits spreadsheet output settings through bindings to this control's own properties. The
 * constructor fills the layout choices, BeginEdit copies the settings object into the properties
 * and the languages control, and EndEdit writes them back and calls UpdateOutputParameters.
 * BeginEdit is expected to run before EndEdit, because until then Layout holds the default pair.
 */
using IDRSNET;
using RenvaVel;
using DraneTia;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace IdrsProcessing
{
	/// <summary>
	/// Interaction logic for OutputExcelControl.xaml
	/// </summary>
	public partial class OutputExcelControl : EditableControl
	{
		#region Fields
		private   KeyValuePair<SpreadsheetLayout,string> _layout;
		bool exportFullOcr;
        
		private DraneTia.OutputExcelSettings settings;
		/// <summary>
		/// Each entry pairs the layout value that is written to the settings with a localized label
		/// for display; Layout holds whichever pair is selected.
		/// </summary>
		private ObservableCollection<KeyValuePair<SpreadsheetLayout,string>> _layouts = new ObservableCollection< KeyValuePair<SpreadsheetLayout, string>>();

		#endregion
     
		#region Properties
		public KeyValuePair<SpreadsheetLayout,string> Layout
		{
			get { return _layout; }
			set
			{
				_layout = value;
				OnPropertyChanged("Layout");
			}
		}

		public ObservableCollection<KeyValuePair<SpreadsheetLayout,string>> Layouts
		{
			get
			{
				return _layouts;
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
		public OutputExcelControl(DraneTia.OutputExcelSettings settings)
		{
			this.settings = settings;

			Layouts.Add(new KeyValuePair<SpreadsheetLayout, string>(SpreadsheetLayout.RecreateSourceDocument, WPFLocalizeExtension.Engine.Babl.GetString("RecreateSourceDocument")));
			Layouts.Add(new KeyValuePair<SpreadsheetLayout, string>(SpreadsheetLayout.TablesAndText, WPFLocalizeExtension.Engine.Babl.GetString("TablesAndText")));
			Layouts.Add(new KeyValuePair<SpreadsheetLayout, string>(SpreadsheetLayout.TablesOnly, WPFLocalizeExtension.Engine.Babl.GetString("TablesOnly")));

			// This is set before InitializeComponent so that bindings created by the markup
			// resolve against this control's properties.
			DataContext = this;
			InitializeComponent();
		}


		#endregion

		#region EditableControl
		public override void BeginEdit()
		{
			ctrlLanguages.SetLanguages(new int[] { settings.PrimaryLanguage, settings.SecondaryLanguage, settings.ThirdLanguage, settings.FourthLanguage });
			// First throws InvalidOperationException when settings.Layout is not one of the three
			// values added in the constructor.
			Layout = Layouts.First(l => l.Key == settings.Layout);
			ExportFullOCR = settings.ExportOcr;
		}

		public override void EndEdit()
		{
			// Only the key reaches the settings; the label exists only in the Layouts list.
			settings.Layout = Layout.Key;
			settings.PrimaryLanguage = ctrlLanguages.PrimaryLanguage;
			settings.SecondaryLanguage = ctrlLanguages.SecondaryLanguage;
			settings.ThirdLanguage = ctrlLanguages.ThirdLanguage;
			settings.FourthLanguage = ctrlLanguages.FourthLanguage;
			settings.ExportOcr = ExportFullOCR;

			settings.UpdateOutputParameters();
		}
		#endregion
	}
}
