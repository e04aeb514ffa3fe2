/*
 * Adds a single Rotate step to the project's image-processing stack when the user confirms
 * rotation and every summary page with a positive angle shares that same angle.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using DraneTia;

namespace IPSxDesigner
{
	public partial class AutoLearningRotationControl : WizardPageControl
	{
		#region Fields

		private AutoLearningContext context;

		private Boolean rotationAdded = false;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AutoLearningRotationControl class.
		/// </summary>
		public AutoLearningRotationControl(AutoLearningContext context)
			: base()
		{
			this.context = context;

			#region Set the data context for the control (binding enabled)

			DataContext = this;

			#endregion

			InitializeComponent();
		}

		#endregion

		#region WizardPage members

		public override bool Validate()
		{
			if(btnYes.IsChecked.Value == true && Project.Current != null && Project.Current.AutoLearning)
			{
				Int32 angle = 0;
				Boolean differentAngle = false;

				Summary summary = context.Summary;
				// Pages with angle 0 or less are ignored, angle keeps the last positive value, and
				// differentAngle flags any mismatch. Example: angles 0, 90, 90 give Rotate with
				// Angle 90, while 90, 180 add nothing.
				for (Int32 i = 0; i < summary.Pages.Count; i++)
				{
					Summary.PageSummary page = summary.Pages[i];
					if (page.Angle > 0)
					{
						if (angle > 0 && angle != page.Angle) differentAngle = true;
						angle = page.Angle;
					}
				}

				if(differentAngle == false && angle > 0)
				{
					// First OperationStackSettings in the project, else a new one from the
					// ImageProcessing factory.
					OperationStackSettings settings = null;
					foreach (Settings s in Project.Current.Operations)
					{
						if (s is OperationStackSettings)
						{
							settings = s as OperationStackSettings;
							break;
						}
					}

					if (settings == null)
					{
						PluginFactory factory = PluginManager.GetFactory("ImageProcessing");
						if (factory != null)
						{
							settings = factory.CreateSettings() as OperationStackSettings;
							settings.Parent = Project.Current.Operations;
						}
					}

					if (settings != null && !rotationAdded)
					{
						// Adds a Rotate step only once for this wizard page.
						settings.Stack.Add("Rotate", true).Settings.SetOption("Angle", angle.ToString());
						rotationAdded = true;
					}
				}
			}

			// Returns true in every case, including when rotation is declined or the angles
			// differ.
			return true;
		}

		#endregion
	}
}
