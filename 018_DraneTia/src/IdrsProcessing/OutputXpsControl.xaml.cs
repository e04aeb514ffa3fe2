/*
 * Edits XPS output settings. The output type is a display name from a fixed list of four,
 * translated to and from the lower-case codes of XpsType. BeginEdit maps the stored code to a
 * display name, loads the other options and runs Refresh, which enables or forces the bookmark,
 * graphics and text-colour options according to the type. SelectionChanged reruns Refresh on each
 * change. EndEdit maps the name back to a code, looks up the matching XpsType and saves everything
 * before calling UpdateOutputParameters.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using RenvaVel;
using DraneTia;

namespace IdrsProcessing
{
	/// <summary>
	/// Interaction logic for OutputXpsControl.xaml
	/// </summary>
	public partial class OutputXpsControl : EditableControl
	{
		#region Fields
		private string type;
		private bool createBookmarks;
		private bool includeGraphics;
		private bool retainColorText;
		bool exportFullOcr;

		private DraneTia.OutputXpsSettings settings;
		private ObservableCollection<string> types = new ObservableCollection<string>();
		/// <summary>
		/// BeginEdit replaces this initial value with the stored JPEG quality factor.
		/// </summary>
		private int jpegQuality = 128;
		#endregion
     
		#region Properties
		public string Type
		{
			get { return type; }
			set
			{
				type = value;
				OnPropertyChanged("Type");
			}
		}

		public ObservableCollection<string> Types
		{
			get
			{
				return types;
			}
		}

		public bool CreateBookmarks
		{
			get { return createBookmarks; }
			set
			{
				createBookmarks = value;
				OnPropertyChanged("CreateBookmarks");
			}
		}

		public bool IncludeGraphics
		{
			get { return includeGraphics; }
			set
			{
				includeGraphics = value;
				OnPropertyChanged("IncludeGraphics");
			}
		}

		public bool RetainColorText
		{
			get { return retainColorText; }
			set
			{
				retainColorText = value;
				OnPropertyChanged("RetainColorText");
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

		public int JpegQuality
		{
			get { return jpegQuality; }
			set
			{
				jpegQuality = value;
				OnPropertyChanged("JpegQuality");
			}
		}

		#endregion

		#region Construction
		public OutputXpsControl(DraneTia.OutputXpsSettings settings)
		{
			this.settings = settings;
			types.Add("Image");
			types.Add("ImageText");
			types.Add("TextImage");
			types.Add("Text");

			DataContext = this;
			InitializeComponent();
		}
		#endregion

		#region EditableControl
		public override void BeginEdit()
		{
			ctrlLanguages.SetLanguages(new int[] { settings.PrimaryLanguage, settings.SecondaryLanguage, settings.ThirdLanguage, settings.FourthLanguage });
			// Two codes share ImageText: image_fast_text is shown as ImageText, so EndEdit saves
			// it back as imagetext. Any other unlisted code is shown as TextImage.
			if (settings.XpsType.Code == "text") Type = "Text";
			else if (settings.XpsType.Code == "image") Type = "Image";
			else if (settings.XpsType.Code == "imagetext") Type = "ImageText";
		    else if (settings.XpsType.Code == "image_fast_text") Type = "ImageText";
		    else Type = "TextImage";
			CreateBookmarks = settings.CreateBookmark;
			IncludeGraphics = settings.IncludeGraphics;
			RetainColorText = settings.RetainColorText;
			JpegQuality = settings.OutputCommonSettings.JpegQualityFactor;
			ExportFullOCR = settings.ExportOcr;
			Refresh();
		}

		

		public override void EndEdit()
		{
			// This falls back to image when Type matches none of the four names, for example while
			// it is still null.
			string t = "image";
			if (type == "Image") t = "image";
			else if (type == "ImageText") t = "imagetext";
			else if (type == "TextImage") t = "textimage";
			else if (type == "Text") t = "text";
			// FirstOrDefault yields the default value instead of throwing when no XpsType has the
			// code t.
			settings.XpsType = XpsType.All.FirstOrDefault(x => x.Code == t);
			settings.CreateBookmark = CreateBookmarks;
			settings.IncludeGraphics = IncludeGraphics;
			settings.RetainColorText = RetainColorText;
			// The int is narrowed to a byte. In an unchecked context a value above 255 wraps
			// around, so 300 becomes 44.
			settings.OutputCommonSettings.JpegQualityFactor = (byte)JpegQuality;
			settings.PrimaryLanguage = ctrlLanguages.PrimaryLanguage;
			settings.SecondaryLanguage = ctrlLanguages.SecondaryLanguage;
			settings.ThirdLanguage = ctrlLanguages.ThirdLanguage;
			settings.FourthLanguage = ctrlLanguages.FourthLanguage;
			settings.ExportOcr = ExportFullOCR;

			settings.UpdateOutputParameters();
		}
		#endregion

		/// <summary>
		/// Example: TextImage enables bookmarks, disables graphics and text colour, and forces
		/// IncludeGraphics and RetainColorText to true. Text enables all three and changes no
		/// values.
		/// </summary>
		private void Refresh()
		{
			ctlCreateBookmarks.IsEnabled = Type != "Image";
			ctlIncludeGraphics.IsEnabled = Type == "Text";
			ctlRetainColorText.IsEnabled = Type == "Text";

			if (!ctlCreateBookmarks.IsEnabled)
				CreateBookmarks = false;

			// For every type except Text, graphics are always included, whatever the stored flag
			// says.
			if (Type != "Text")
				IncludeGraphics = true;

			if (Type == "Image" || Type == "ImageText")
				RetainColorText = false;

			if (Type == "TextImage")
				RetainColorText = true;
		}

		/// <summary>
		/// This reruns Refresh whenever the event fires, so changing the type re-applies its rules
		/// at once.
		/// </summary>
		private void SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			Refresh();
		}
	}
}
