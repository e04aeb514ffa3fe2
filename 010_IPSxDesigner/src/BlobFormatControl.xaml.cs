/*
 * Extends the wizard zone's existing condition with font-style tests and an optional anchor label.
 * The constructor offers captured blob values as label choices and four positions, with Bottom
 * preselected. Validate starts from the current Condition expression, so clauses set earlier, for
 * instance by BlobFilteringControl, are kept. It appends one && clause per checked style and a
 * position-plus-text test for a non-empty label, then stores the result as both Zone.Condition and
 * ExpressionBase.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using WPFLocalizeExtension.Engine;
using IdrsZone;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using IPSxCore.Expression;

namespace IPSxDesigner
{
	/// <summary>
	/// Interaction logic for BlobFormatControl.xaml
	/// </summary>
	public partial class BlobFormatControl : WizardPageControl
	{
		#region Fields

		private readonly WizardControl _wizard;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the BlobFormatControl class.
		/// </summary>
		public BlobFormatControl(WizardControl wizard)
			: base()
		{
			_wizard = wizard;

			#region Default values

			Bold = false;
			Italic = false;
			Subscript = false;
			Supscript = false;
			Underlined = false;
			Label = "";

			#endregion

			#region Set the data context for the control (binding enabled)

			DataContext = this;

			#endregion

			InitializeComponent();

			#region Init labels

			// Label choices list every captured blob value. When both a page zone and a barcode
			// zone exist, the barcode list replaces the page list.
			if (wizard.Zone.PageZone != null)
			{
				CaptureOptions captures = new CaptureOptions();
				wizard.Zone.PageZone.GetChildren(captures);

				List<String> items = new List<String>();

				foreach (Blob blob in captures.Blobs)
				{
					items.Add(blob.Value);
				}

				cbxLabel.ItemsSource = items;
			}

			if (wizard.Zone.BarcodeZone != null)
			{
				CaptureOptions captures = new CaptureOptions();
				wizard.Zone.BarcodeZone.GetChildren(captures);

				List<String> items = new List<String>();

				foreach (Blob blob in captures.Blobs)
				{
					items.Add(blob.Value);
				}

				cbxLabel.ItemsSource = items;
			}

			#endregion

			#region Init positions

			Positions.Add(Babl.GetString("Top"));
			Positions.Add(Babl.GetString("Left"));
			Positions.Add(Babl.GetString("Right"));
			Positions.Add(Babl.GetString("Bottom"));
			cbxPosition.ItemsSource = Positions;
			// Indexes here are 0 Top, 1 Left, 2 Right and 3 Bottom, without the None entry used in
			// BlobFilteringControl.
			cbxPosition.SelectedIndex = 3;

			#endregion
		}

		#endregion

		#region Properties

		public Boolean Bold { get; set; }

		public Boolean Italic { get; set; }

		public Boolean Subscript { get; set; }

		public Boolean Supscript { get; set; }

		public Boolean Underlined { get; set; }

		public String Label { get; set; }

		#endregion

		#region Fields

		public ObservableCollection<String> Positions = new ObservableCollection<String>();

		#endregion

		#region WizardPage members

		/// <summary>
		/// Adds the selected formatting and label options to the zone condition.
		/// Returns false when no project is open.
		/// </summary>
		public override Boolean Validate()
		{
			if (Project.Current == null)
			{
				return false;
			}

			#region Generate expression

			String exp = _wizard.Zone.Condition.Expression;

			if (Bold)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Bold";
			}

			if (Italic)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Italic";
			}

			if (Subscript)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Subscript";
			}

			if (Supscript)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				// The Supscript property emits the Blob.Superscript test.
				exp += "Blob.Superscript";
			}

			if (Underlined)
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				exp += "Blob.Underlined";
			}

			// Double quotes in the label become single quotes so the quoted literal stays intact;
			// an empty label adds no clause.
			String newLabel = Label.Replace("\"", "'");
			if (!String.IsNullOrEmpty(newLabel))
			{
				if (!String.IsNullOrEmpty(exp))
				{
					exp += " && ";
				}
				// The reference is Label plus the zone's display name. For zone Total, label
				// "Total:" and Bottom, this appends Blob.Top > Blob(LabelTotal.Bottom) &&
				// Blob(LabelTotal) == "Total:".
				String value = String.Format("Label{0}", _wizard.Zone.DisplayName);

				// Each choice compares opposite edges of the blob and the label; for example, Top
				// compares the blob's Bottom with the label's Top.
				if (cbxPosition.SelectedIndex == 0)
				{
					exp += "Blob.Bottom < Blob(" + value + ".Top)";
				}

				if (cbxPosition.SelectedIndex == 1)
				{
					exp += "Blob.Right < Blob(" + value + ".Left)";
				}

				if (cbxPosition.SelectedIndex == 2)
				{
					exp += "Blob.Left > Blob(" + value + ".Right)";
				}

				if (cbxPosition.SelectedIndex == 3)
				{
					exp += "Blob.Top > Blob(" + value + ".Bottom)";
				}

				exp += " && Blob(" + value + ") == \"" + newLabel + "\"";
			}

			#endregion

			_wizard.ExpressionBase = _wizard.Zone.Condition = new BooleanExpression(exp);

			return true;
		}
		#endregion
	}
}
