/*
 * Turns a barcode found by auto-learning into separation rules for the current project. Validate
 * first makes sure there is an image-processing stack with a Binarize element and an extract step.
 * It then adds a zone at the barcode's bounding rectangle and copies the page image into the
 * project's samples folder. If Refactor yields the matching Image.Barcode variable, it adds a
 * field that reads the variable and appends a not-empty test on it to the first batch and/or
 * document definition's condition, creating either one if none exists. The constructor arguments
 * fix which barcode, page and zone these names and copies refer to.
 */
using IDRSNET;
using IPSxCore;
using IPSxCore.Barcodes;
using IPSxCore.Expression;
using DraneTia;
using CyvaTixApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace IPSxDesigner
{
    /// <summary>
    /// Logica di interazione per AutoLearningBarcodeControl.xaml
    /// </summary>
    public partial class AutoLearningBarcodeControl : RenvaVel.WizardPageControl
    {
        #region Private members

        AutoLearningContext context;

        #endregion

        #region Public members
        /// <summary>
        /// These describe the detected barcode: the type picks the zone's primary barcode settings,
        /// detectedPage selects the sample image, detectedZone numbers the names, and boundingRect
        /// places the zone.
        /// </summary>
        IDRSNET.BarcodeType detectedType;
        int detectedPage;
        int detectedZone;
        IpsRect boundingRect;

        /// <param name="detectedPage">The page of the detected barcode</param>
        /// <param name="boundingRect">The boundingRect of the detected barcode</param>
        public AutoLearningBarcodeControl(AutoLearningContext context, IDRSNET.BarcodeType detectedType, int detectedPage, int detectedZone, IpsRect boundingRect)
        {
            this.detectedType = detectedType;
            this.detectedPage = detectedPage;
            this.detectedZone = detectedZone;
            this.boundingRect = boundingRect;
            this.context = context;
            this.DataContext = this;

            this.InitializeComponent();
        }
        #endregion

        #region IWizardPageControl Members

        /// <summary>
        /// The page counts as valid whenever a project is open, and the checks on the chosen
        /// options are left to Validate.
        /// </summary>
        public override bool IsValid()
        {
            if (CyvaTixApi.Project.Current == null)
            {
                return false;
            }

            return true;
        }

        public override bool Validate()
        {
            // Returns false without changing anything unless document or batch separation is
            // chosen and the current project is in auto-learning mode.
            if ((this.btnDocSeparation.IsChecked != true && this.btnBtcSeparation.IsChecked != true) || 
                CyvaTixApi.Project.Current == null || !CyvaTixApi.Project.Current.AutoLearning)
            {
                return false;
            }

            OperationStackSettings stack = null;
            foreach (Settings setting in CyvaTixApi.Project.Current.Operations)
            {
                if (setting is OperationStackSettings)
                {
                    stack = setting as OperationStackSettings;
                    break;
                }
            }

            if (stack == null)
            {
                var factory = PluginManager.GetFactory("ImageProcessing");
                if (factory != null)
                {
                    stack = factory.CreateSettings() as OperationStackSettings;
                    stack.Parent = CyvaTixApi.Project.Current.Operations;
                }
            }

            // The loop runs only when a stack was found or created, and Binarize is added only
            // when no element of that name exists, so validating again adds no duplicate.
            StackElement binarizeElement = null;
            if (stack != null)
            foreach (var el in stack.Stack.Elements)
            {
                if (el.Settings.Name == "Binarize")
                {
                    binarizeElement = el;
                    break;
                }
            }

            if (stack != null && binarizeElement == null)
            {
                stack.Stack.Add("Binarize", true);
            }

            ExtractSettings extract = null;
            foreach (Settings setting in CyvaTixApi.Project.Current.Operations)
            {
                if (setting is ExtractSettings)
                {
                    extract = setting as ExtractSettings;
                    break;
                }
            }

            if (extract == null)
            {
                PluginFactory factory = PluginManager.GetFactory("ExtractData");
                extract = factory.CreateSettings() as ExtractSettings;
                extract.Parent = CyvaTixApi.Project.Current.Operations;
            }

            if (extract != null)
            {
                // Names gain the zone number only when it is above zero: zone 0 gives Barcode and
                // zone 2 gives Barcode2. The same rule builds varBcr and fieldName below, which
                // keeps the three names matched.
                string name = "Barcode";
                if (detectedZone > 0)
                {
                    name += detectedZone;
                }

                var zone = new Zone(name, 3, this.boundingRect, null)
                {
                    BcrSettings = { Primary = AdvancedBarcodeTypes.Find(this.detectedType) }
                };

                zone.IsAnywhere = this.btnFullPage.IsChecked == true;
                zone.IsDefined = true;
                zone.Parent = extract.Zones;

                // GetImage receives a page number one higher than detectedPage, passed by ref so
                // GetImage may adjust it; only the returned node is used here.
                int index = this.detectedPage + 1;
                Node node = this.context.GetImage(ref index);

                if (node != null)
                {
                    string path = node.Item.PathOnDisk;
                    if (File.Exists(path))
                    {
                        string ext = System.IO.Path.GetExtension(path);

                        // The new GUID name keeps the original extension and gives each sample a
                        // distinct name. The copy is made only if FileIO.PrepareCopy returns true,
                        // and the new ImageDefinition registers the file with the project's
                        // images.
                        string name2 = Guid.NewGuid().ToString();
                        name2 += ext;
                        string destPath = System.IO.Path.Combine(CyvaTixApi.Project.Current.Path, "samples", name2);

                        if (FileIO.PrepareCopy(path, destPath, CopyFlags.Overwrite, null, 5))
                        {
                            File.Copy(path, destPath, true);
                            new ImageDefinition(destPath, CyvaTixApi.Project.Current.Images);
                        }
                    }
                }

                string varBcr = "Image.Barcode";
                if (detectedZone > 0)
                {
                    varBcr += detectedZone;
                }

                // FindVariable is checked only after Refactor. If the variable is still missing,
                // Validate returns false, but the zone, the extract and stack changes, and the
                // copied sample already added stay in the project.
                Project.Current.Refactor();
                if (Project.Current.FindVariable(varBcr) == null)
                {
                    return false;
                }

                string fieldName = "Barcode";
                if (detectedZone > 0)
                {
                    fieldName += detectedZone;
                }

                var descriptor = new FieldDescriptor(fieldName, null)
                {
                    DisplayName = fieldName,
                    Formula = new StringExpression()
                }
                ;

                descriptor.Formula.Expression = varBcr;

                // For zone 2 this yields (!IsNullOrEmpty(Image.Barcode2)). An existing condition
                // is kept and the new test is OR-ed onto it, so Page.IsBlank becomes Page.IsBlank
                // || (!IsNullOrEmpty(Image.Barcode2)).
                string condition = "(!IsNullOrEmpty(" + varBcr + "))";
                if (this.btnBtcSeparation.IsChecked == true)
                {
                    BatchDefinition batch = null;
                    // Only the first batch definition is edited, and a new one with a unique
                    // display name is created when the project has none.
                    if (CyvaTixApi.Project.Current.Batches.Count > 0)
                    {
                        batch = CyvaTixApi.Project.Current.Batches[0];
                    }

                    if (batch == null)
                    {
                        batch = new BatchDefinition(null, CyvaTixApi.Project.Current.Batches);
                        batch.DisplayName = CyvaTixApi.Project.Current.GetUniqueBatchDefinitionName(null);
                    }

                    if (batch.Condition == null)
                    {
                        batch.Condition = new BooleanExpression();
                    }

                    if (string.IsNullOrEmpty(batch.Condition.Expression))
                    {
                        batch.Condition.Expression = condition;
                    }
                    else
                    {
                        batch.Condition.Expression += " || " + condition;
                    }

                    batch.Condition.Parse();

                    // DeleteFirstPage is only ever set here and never cleared.
                    if (this.btnDelete.IsChecked == true)
                    {
                        batch.DeleteFirstPage = true;
                    }

                    // When both separations are chosen, the document branch below sets Parent a
                    // second time, to the document's fields.
                    descriptor.Parent = batch.Fields;
                }

                if (this.btnDocSeparation.IsChecked == true)
                {
                    // Mirrors the batch branch for the first document definition, creating one
                    // with a unique display name when none exists.
                    DocumentDefinition doc = null;
                    if (CyvaTixApi.Project.Current.Documents.Count > 0)
                    {
                        doc = CyvaTixApi.Project.Current.Documents[0];
                    }

                    if (doc == null)
                    {
                        doc = new DocumentDefinition(CyvaTixApi.Project.Current.Documents);
                        doc.DisplayName = CyvaTixApi.Project.Current.GetUniqueDocumentDefinitionName(null);
                    }

                    if (doc.Condition == null)
                    {
                        doc.Condition = new BooleanExpression();
                    }

                    if (string.IsNullOrEmpty(doc.Condition.Expression))
                    {
                        doc.Condition.Expression = condition;
                    }
                    else
                    {
                        doc.Condition.Expression += " || " + condition;
                    }

                    doc.Condition.Parse();

                    if (this.btnDelete.IsChecked == true)
                    {
                        doc.DeleteFirstPage = true;
                    }

                    descriptor.Parent = doc.Fields;
                }
            }

            return true;
        }

        #endregion
    }
}
