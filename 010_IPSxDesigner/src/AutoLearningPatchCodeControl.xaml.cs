/*
 * Turns a detected patch code into project settings when the user picks document or batch
 * separation during auto-learning. The constructor only stores the detection results and the
 * shared AutoLearningContext. Validate does all the work: it ensures the image-processing stack
 * has a Binarize step and that extract-data settings exist, then adds a barcode zone over the
 * detected rectangle and copies a sample page into the project. Finally it ORs a non-empty test on
 * that zone into the first batch and/or document definition's condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using IDRSNET;
using RenvaVel;
using IPSxCore;
using IPSxCore.Barcodes;
using CyvaTixApi;
using DraneTia;

namespace IPSxDesigner
{
	public partial class AutoLearningPatchCodeControl : WizardPageControl
	{
		#region Fields

		private AutoLearningContext context;

		/// <summary>
		/// Detection results used only by Validate: detectedType picks the patch kind, detectedPage
		/// the sample image, detectedZone the zone name suffix and boundingRect the zone area.
		/// </summary>
		private Int32 detectedType;
		private Int32 detectedPage;
		private Int32 detectedZone;
		private IpsRect boundingRect;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AutoLearningPatchCodeControl class.
		/// </summary>
		public AutoLearningPatchCodeControl(AutoLearningContext context, Int32 detectedType, Int32 detectedPage, Int32 detectedZone, IpsRect boundingRect)
			: base()
		{
			this.detectedType = detectedType;
			this.detectedPage = detectedPage;
			this.detectedZone = detectedZone;
			this.boundingRect = boundingRect;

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
			// Nothing changes and false is returned unless a separation option is checked, a
			// project is open and its AutoLearning flag is set.
			if ((btnDocSeparation.IsChecked == true || btnBtcSeparation.IsChecked == true) && Project.Current != null && Project.Current.AutoLearning)
			{
				#region Get operation stack and add binarize

				OperationStackSettings operationStack = null;
				// The first OperationStackSettings in the project's operations is reused, and a
				// new one comes from the ImageProcessing factory only when none exists. Binarize
				// is added only if no element of that name is already present.
				foreach (Settings settings in Project.Current.Operations)
				{
					if (settings is OperationStackSettings)
					{
						operationStack = settings as OperationStackSettings;
						break;
					}
				}

				if (operationStack == null)
				{
					PluginFactory factory = PluginManager.GetFactory("ImageProcessing");
					if (factory != null)
					{
						operationStack = factory.CreateSettings() as OperationStackSettings;
						operationStack.Parent = Project.Current.Operations;
					}
				}

				StackElement binarize = null;
				foreach (StackElement element in operationStack.Stack.Elements)
				{
					if (element.Settings.Name == "Binarize")
					{
						binarize = element;
						break;
					}
				}

				if (binarize == null)
				{
					binarize = operationStack.Stack.Add("Binarize", true);
				}

				#endregion

				#region Get extract data and add zone

				ExtractSettings extractSettings = null;
				foreach (Settings settings in Project.Current.Operations)
				{
					if (settings is ExtractSettings)
					{
						extractSettings = settings as ExtractSettings;
						break;
					}
				}

				if (extractSettings == null)
				{
					PluginFactory factory = PluginManager.GetFactory("ExtractData");
					extractSettings = factory.CreateSettings() as ExtractSettings;
					extractSettings.Parent = Project.Current.Operations;
				}

				#endregion

				if (extractSettings != null)
				{
					String zoneName = "PatchCode";
					// Example: detectedZone 2 gives PatchCode2, while 0 or a negative value leaves
					// PatchCode.
					if (detectedZone > 0)
					{
						zoneName += detectedZone.ToString();
					}

					Zone zone = new Zone(zoneName, 3, boundingRect, null);
					zone.BcrSettings.Primary = AdvancedBarcodeTypes.Find(IDRSNET.BarcodeType.CODE128);
					// Types 1 to 6 map to the patches listed; any other value, such as 0 or 7,
					// falls through to IPSx_PATCH_SORTIE_VLIASSE.
					if (detectedType == 1)
						zone.BcrSettings.Patch = IdrsPatch.Patch.IPSx_PATCH_ENTREE_DOCUMENT;
					else if (detectedType == 2)
						zone.BcrSettings.Patch = IdrsPatch.Patch.IPSx_PATCH_ENTREE_LOT;
					else if (detectedType == 3)
						zone.BcrSettings.Patch = IdrsPatch.Patch.IPSx_PATCH_SORTIE_DOCUMENT;
					else if (detectedType == 4)
						zone.BcrSettings.Patch = IdrsPatch.Patch.IPSx_PATCH_SORTIE_LOT;
					else if (detectedType == 5)
						zone.BcrSettings.Patch = IdrsPatch.Patch.IPSx_PATCH_ENTREE_VLIASSE;
					else if (detectedType == 6)
						zone.BcrSettings.Patch = IdrsPatch.Patch.IPSx_PATCH_UNUSED;
					else
						zone.BcrSettings.Patch = IdrsPatch.Patch.IPSx_PATCH_SORTIE_VLIASSE;
					zone.IsAnywhere = false;
					zone.IsDefined = true;

					zone.Parent = extractSettings.Zones;

					#region Save sample

					// The detected page number plus one is passed by reference to GetImage. The
					// page file is copied into the project's samples folder under a new GUID name
					// with its original extension, with overwrite enabled.
					Int32 index = detectedPage + 1;
					Node node = context.GetImage(ref index);
					if (node != null)
					{
						String extension = Path.GetExtension(node.Item.PathOnDisk);
						String name = Guid.NewGuid().ToString();
						name += extension;
						String destPath = Path.Combine(Project.Current.Path, "samples", name);
						File.Copy(node.Item.PathOnDisk, destPath, true);

						new ImageDefinition(destPath, Project.Current.Images);
					}

					#endregion

					#region Set the expression variable

					String zonePath = "Image." + zoneName;
					// Refactor runs after the zone is attached and before the lookup. If no
					// Image.<zone> variable is found, false is returned even though the zone and
					// sample have already been added.
					Project.Current.Refactor();
					if(Project.Current.FindVariable(zonePath) == null)
					{
						return false;
					}

					// For zone PatchCode2 this yields (!IsNullOrEmpty(Image.PatchCode2)).
					String expression = "(!IsNullOrEmpty(" + zonePath + "))";

					#endregion

					#region Create batch and/or document definitions

					// The first batch definition is reused, or a new uniquely named one is
					// created. The zone test is ORed onto any existing condition, so a second
					// Validate appends the same test again, and Parse runs after each change.
					if (btnBtcSeparation.IsChecked == true)
					{
						BatchDefinition batch = null;
						if (Project.Current.Batches.Count > 0)
						{
							batch = Project.Current.Batches[0];
						}

						if (batch == null)
						{
							batch = new BatchDefinition(null, Project.Current.Batches);
							batch.DisplayName = Project.Current.GetUniqueBatchDefinitionName(null);
						}

						if (batch.Condition == null)
						{
							batch.Condition = new IPSxCore.Expression.BooleanExpression();
						}

						if (String.IsNullOrEmpty(batch.Condition.Expression))
						{
							batch.Condition.Expression = expression;
						}
						else
						{
							batch.Condition.Expression += " || " + expression;
						}
						batch.Condition.Parse();

						// DeleteFirstPage is only ever set to true here; an unchecked option
						// leaves an earlier true in place.
						if (btnDelete.IsChecked == true)
						{
							batch.DeleteFirstPage = true;
						}
					}

					// Same steps as the batch branch, applied to the first document definition.
					if (btnDocSeparation.IsChecked == true)
					{
						DocumentDefinition document = null;
						if (Project.Current.Documents.Count > 0)
						{
							document = Project.Current.Documents[0];
						}

						if (document == null)
						{
							document = new DocumentDefinition(Project.Current.Documents);
							document.DisplayName = Project.Current.GetUniqueDocumentDefinitionName(null);
						}

						if (document.Condition == null)
						{
							document.Condition = new IPSxCore.Expression.BooleanExpression();
						}

						if (String.IsNullOrEmpty(document.Condition.Expression))
						{
							document.Condition.Expression = expression;
						}
						else
						{
							document.Condition.Expression += " || " + expression;
						}
						document.Condition.Parse();

						if (btnDelete.IsChecked == true)
						{
							document.DeleteFirstPage = true;
						}
					}

					#endregion
				}

				return true;
			}

			return false;
		}

		#endregion
	}
}
