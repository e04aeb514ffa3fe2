/*
 * Builds a blob filter condition for the wizard's zone from the user's choices. The constructor
 * sets default limits, derives an input mask from the zone's captured value, fills the index and
 * position combos and hides the custom index box. Validate joins one clause per active option with
 * && and stores the result as both the zone's Condition and the wizard's ExpressionBase. This
 * replaces any previous condition.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;
using IdrsZone;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using IPSxCore.Expression;

namespace IPSxDesigner
{
	/// <summary>
	/// Interaction logic for BlobFilteringControl.xaml
	/// </summary>
	public partial class BlobFilteringControl : WizardPageControl
	{
		#region Fields

		private readonly WizardControl _wizard;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the BlobFilteringControl class.
		/// </summary>
		public BlobFilteringControl(WizardControl wizard)
			: base()
		{
			_wizard = wizard;

			#region Default values

			// Confidence 100 and zero limits produce no clause in Validate.
			Confidence = 100;
			MaxBlobHeight = 0;
			MinBlobHeight = 0;
			MaxBlobWidth = 0;
			MinBlobWidth = 0;

			#endregion

			#region Set the data context for the control (binding enabled)

			DataContext = this;

			#endregion

			InitializeComponent();

			#region Init mask

			String mask = "";
			// The mask source is the zone's Value, overridden by the last blob from the page zone
			// and then by the last blob from a non-empty barcode zone.
			String value = wizard.Zone.Value;
			if (wizard.Zone.PageZone != null)
			{
				CaptureOptions captures = new CaptureOptions();
				wizard.Zone.PageZone.GetChildren(captures);

				foreach (Blob blob in captures.Blobs)
				{
					value = blob.Value;
				}
			}

			if (wizard.Zone.BarcodeZone != null && wizard.Zone.BarcodeZone.Count > 0)
			{
				CaptureOptions captures = new CaptureOptions();
				wizard.Zone.BarcodeZone.GetChildren(captures);

				foreach (Blob blob in captures.Blobs)
				{
					value = blob.Value;
				}
			}

			if(!String.IsNullOrEmpty(value))
			{
				// Each letter becomes A, each digit 9 and anything else X, so AB-12 gives AAX99.
				// An empty value leaves the mask empty.
				for (Int32 i = 0; i < value.Length; i++)
				{
					if (Char.IsLetter(value[i]))
					{
						mask += "A";
					}
					else if (Char.IsNumber(value[i]))
					{
						mask += "9";
					}
					else
					{
						mask += "X";
					}
				}
			}
			Mask.Mask = mask;

			#endregion

			#region Init indexes combo

			// Item order fixes the indexes Validate tests: 0 None, 1 First, 2 Last, 3 Other.
			Indexes.Add(Babl.GetString("None"));
			Indexes.Add(Babl.GetString("First"));
			Indexes.Add(Babl.GetString("Last"));
			Indexes.Add(Babl.GetString("Other"));
			cbxIndex.ItemsSource = Indexes;
			cbxIndex.SelectedIndex = 0;

			// Validate reads these as 0 None, 1 Top, 2 Left, 3 Right and 4 Bottom.
			Positions.Add(Babl.GetString("None"));
			Positions.Add(Babl.GetString("Top"));
			Positions.Add(Babl.GetString("Left"));
			Positions.Add(Babl.GetString("Right"));
			Positions.Add(Babl.GetString("Bottom"));
			cbxPosition.ItemsSource = Positions;
			cbxPosition.SelectedIndex = 0;

			#endregion

			UpdateControls();
		}

		#endregion

		#region Properties

		public Int32 Confidence { get; set; }

		public Int32 MinBlobWidth { get; set; }

		public Int32 MaxBlobWidth { get; set; }

		public Int32 MinBlobHeight { get; set; }

		public Int32 MaxBlobHeight { get; set; }

		#endregion

		#region Fields

		public ObservableCollection<String> Indexes = new ObservableCollection<String>();

		public ObservableCollection<String> Positions = new ObservableCollection<String>();

		#endregion

		#region Methods

		private void UpdateControls()
		{
			// The explicit index box is shown only for Other, index 3.
			ctlIndex.Visibility = cbxIndex.SelectedIndex == 3 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
		}

		#endregion

		#region Events methods

		private void cbxIndex_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			UpdateControls();
		}

		#endregion

		#region WizardPage members

		/// <summary>
		/// Indicates whether or not the user can finish the wizard from this page.
		/// </summary>
		public override bool  CanFinish()
		{
 			return IsValid();
		}

		/// <summary>
		/// Indicates whether or not the user can navigate to the next page from this one.
		/// </summary>
		public override Boolean CanNext()
		{
			return IsValid();
		}

		/// <summary>
		/// Indicates if the page is valid
		/// </summary>
		public override bool IsValid()
		{
 			// CanNext and CanFinish both depend only on the mask control reporting no error.
 			return !Mask.HasError;
		}

		/// <summary>
		/// Builds the zone condition from the selected options.
		/// Returns false when no project is open.
		/// </summary>
		public override Boolean Validate()
		{
			if (Project.Current == null)
			{
				return false;
			}

			#region Generate expression

			String exp = "";

			if (!String.IsNullOrEmpty(Mask.Mask))
			{
				// Double quotes in the mask become single quotes so they cannot end the quoted
				// literal early.
				String newMask = Mask.Mask.Replace("\"", "'");
				exp = "Blob ^= \"" + newMask + "\"";
			}

			// The comparison is strict, so Confidence 80 keeps only blobs above 80.
			if (Confidence != 100)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Confidence > " + Confidence.ToString();
			}

			if (cbxIndex.SelectedIndex == 1)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Index == 0";
			}

			if (cbxIndex.SelectedIndex == 2)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Index == Blob.Count -1";
			}

			if (cbxIndex.SelectedIndex == 3)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Index == " + ctlIndex.Value.ToString();
			}

			// Each position compares one blob edge with half the image height or width.
			if (cbxPosition.SelectedIndex == 1)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Top < Image.Height / 2";
			}

			if (cbxPosition.SelectedIndex == 2)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Left < Image.Width / 2";
			}

			if (cbxPosition.SelectedIndex == 3)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Right > Image.Width / 2";
			}

			if (cbxPosition.SelectedIndex == 4)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Bottom > Image.Height / 2";
			}

			if (MinBlobWidth > 0)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Width >= " + MinBlobWidth.ToString();
			}

			// A maximum is emitted only when it is above zero and above the matching minimum. For
			// example, min 10 and max 5 yield only Blob.Width >= 10.
			if (MaxBlobWidth > 0 && MaxBlobWidth > MinBlobWidth)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Width <= " + MaxBlobWidth.ToString();
			}

			if (MinBlobHeight > 0)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Height >= " + MinBlobHeight.ToString();
			}

			if (MaxBlobHeight > 0 && MaxBlobHeight > MinBlobHeight)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Height <= " + MaxBlobHeight.ToString();
			}

			#endregion

			// Example: mask A99, Confidence 80 and First give Blob ^= "A99" && Blob.Confidence >
			// 80 && Blob.Index == 0. With no options set, the expression is empty.
			_wizard.ExpressionBase =_wizard.Zone.Condition = new BooleanExpression(exp);

			return true;
		}

		#endregion
	}
}
