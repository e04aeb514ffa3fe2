/*
 * Wizard page that turns color-mode and side checkboxes into an image condition on
 * wizard.Settings. CanNext always returns false, IsValid requires at least one color mode, and
 * Validate builds the expression.
 */
using System.Windows.Controls;

namespace IPSxDesigner
{
	/// <summary>
	/// Interaction logic for AddSettingsConditionControl.xaml
	/// </summary>
	public partial class AddSettingsConditionControl : RenvaVel.WizardPageControl
	{
		WizardControl wizard;

		public AddSettingsConditionControl(WizardControl wizard)
		{
			this.wizard = wizard;
			this.DataContext = this;
			InitializeComponent();
		}

		public override bool CanNext()
		{
			return false;
		}

		public override bool IsValid()
		{
			if (!Color.IsChecked.Value && !Grayscale.IsChecked.Value && !BlackAndWhite.IsChecked.Value)
				return false;

			return true;
		}

		public override bool Validate()
		{
            if (CyvaTixApi.Project.Current != null && wizard.Settings != null)
			{
				// Checked modes are joined with || in the order bitonal, grayscale, color.
				int count = 0;
				string condition = "";
				if (BlackAndWhite.IsChecked.Value)
				{
					if (condition.Length > 0)
						condition += " || ";

					condition += "Image.IsBitonal";
					count++;
				}

				if (Grayscale.IsChecked.Value)
				{
					if (condition.Length > 0)
						condition += " || ";

					condition += "Image.IsGrayscale";
					count++;
				}

				if (Color.IsChecked.Value)
				{
					if (condition.Length > 0)
						condition += " || ";

					condition += "Image.IsColor";
					count++;
				}

				// All three modes together match every image, so the mode test is dropped.
				if (count > 2)
					condition = "";

				// A side test is added only when exactly one side is checked; both or neither
				// leave it out. For example, Grayscale and Color with Front only give
				// (Image.IsGrayscale || Image.IsColor) && Image.Front.
				string frontRear = "";
				if (Front.IsChecked.Value && !Rear.IsChecked.Value)
					frontRear = "Image.Front";
				else if (!Front.IsChecked.Value && Rear.IsChecked.Value)
					frontRear = "Image.Rear";
				if(!string.IsNullOrEmpty(frontRear))
					condition = string.IsNullOrEmpty(condition) ? frontRear : "(" + condition + ") && " + frontRear;

				wizard.Settings.Condition.Expression = condition;
			}

			return true;
		}
	}
}
