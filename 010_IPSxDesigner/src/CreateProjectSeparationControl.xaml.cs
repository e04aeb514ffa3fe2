/*
 * Builds one wizard page that chooses how scanned pages are split into batches or documents,
 * depending on the onBatch flag. The constructor restores the last choice from the wizard's
 * options by key. It then shows or hides controls to match the choice and whether the project
 * scans from files. Next stores the choice and writes a localized line into the wizard's summary
 * item of the same key. Validate turns the choice into a BooleanExpression condition on the
 * wizard's batch or document definition. For barcode and patchcode choices it first adds an
 * image-processing stack, an extraction zone and an optional field to the project.
 */
using System;
using System.Text;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using IPSxCore.Barcodes;
using DraneTia;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for CreateProjectSeparationControl.xaml
    /// </summary>
    public partial class CreateProjectSeparationControl : WizardPageControl
    {   // ------------------------------------------------------------------------------
        #region Fields

        /// <summary>
        /// Shared wizard that holds the saved options, the summary items and the batch and document
        /// definitions this page edits.
        /// </summary>
        private readonly WizardControl _wizard;
        /// <summary>
        /// Chosen once in the constructor; selects batch versus document separation for every key,
        /// label, expression and definition used below.
        /// </summary>
        private readonly bool _onBatch;

        #endregion
        // ------------------------------------------------------------------------------
        #region Properties

        public AdvancedBarcodeType BarCodeType { get; set; } = AdvancedBarcodeTypes.Types[0];

        public Project Project { get; set; }

        /// <summary>
        /// One string serves as the option key, the radio group name and the summary item code, so
        /// all three stay in step with the mode.
        /// </summary>
        private string Key => _onBatch ? "BatchSeparation" : "DocumentSeparation";

        #endregion
        // ------------------------------------------------------------------------------
        #region CreateProjectSeparationControl

        public CreateProjectSeparationControl(WizardControl wizard, bool onBatch)
        {   Project = wizard.Project;
            _wizard = wizard;
            _onBatch = onBatch;
            // Bindings in the page resolve against this control, so the public BarCodeType and
            // Project properties are reachable from the markup.
            DataContext = this;

            InitializeComponent();

            Title.Content = onBatch ? WPFLocalizeExtension.Engine.Babl.GetString("WizardBatchSeparation") : WPFLocalizeExtension.Engine.Babl.GetString("WizardDocumentSeparation");
            // The group name depends on the mode, so a batch separation page and a document
            // separation page keep their radio buttons in separate groups.
            string grpName = Key;
            None.GroupName                  = grpName;
            EveryPage.GroupName             = grpName;
            EveryFile.GroupName             = grpName;
            EveryFolder.GroupName           = grpName;
            BasedOnCounter.GroupName        = grpName;
            BasedOnBarcode.GroupName        = grpName;
            BasedOnBlankPage.GroupName      = grpName;
            BasedOnPatchcode.GroupName      = grpName;
            // In batch mode the counter counts documents, in document mode it counts pages,
            // matching the expressions built in Validate.
            BasedOnCounter.Content          = onBatch ? WPFLocalizeExtension.Engine.Babl.GetString("BasedOnDocumentCountMasc") : WPFLocalizeExtension.Engine.Babl.GetString("BasedOnPageCountMasc");

            BarCodeTypes.ItemsSource = AdvancedBarcodeTypes.Types;

            // Update the controls with the current options
            LoadOptions();
            // LoadOptions runs first so that the visibility computed here reflects the restored
            // selection.
            UpdateControls();
        }

        #endregion
        // ------------------------------------------------------------------------------
        #region LoadOptions/SaveOptions

        private void LoadOptions()
        {   if (_wizard == null) return;

            string key = Key;
            string option = _wizard.GetOption(key) ?? "";

            // None is checked first so it stays selected when the stored option is empty or
            // matches no button; setting a matching button to true unchecks None through the
            // shared group.
            None.IsChecked                  = true;
            EveryPage.IsChecked             = option == "EveryPage";
            EveryFile.IsChecked             = option == "EveryFile";
            EveryFolder.IsChecked           = option == "EveryFolder";
            BasedOnCounter.IsChecked        = option == "Counter";
            BasedOnBarcode.IsChecked        = option == "Barcode";
            BasedOnPatchcode.IsChecked      = option == "Patchcode";
            BasedOnBlankPage.IsChecked      = option == "BlankPage";
        }

        // ------------------------------------------------------------------------------
        // SaveOptions
        // ------------------------------------------------------------------------------
        private void SaveOptions()
        {   string option = "";
            // The checks run in a fixed order and a later match overwrites an earlier one; with
            // only None checked the stored value is the empty string, which LoadOptions maps back
            // to None.
            if (EveryPage.IsChecked == true)        option = "EveryPage";
            if (EveryFile.IsChecked == true)        option = "EveryFile";
            if (EveryFolder.IsChecked == true)      option = "EveryFolder";
            if (BasedOnCounter.IsChecked == true)   option = "Counter";
            if (BasedOnBarcode.IsChecked == true)   option = "Barcode";
            if (BasedOnPatchcode.IsChecked == true) option = "Patchcode";
            if (BasedOnBlankPage.IsChecked == true) option = "BlankPage";

            _wizard.Options[Key] = option;
        }

        #endregion
        // ------------------------------------------------------------------------------
        #region Event Handlers

        // ------------------------------------------------------------------------------
        // UpdateControls
        // ------------------------------------------------------------------------------
        private void UpdateControls()
        {   Project project = _wizard.Project ?? Project.Current;
            if (project == null) return;
            bool fromFiles = project.ScanFromFiles;
            // The file and folder choices only make sense when pages come from files, so both are
            // hidden for other input.
            EveryFile.Visibility = EveryFolder.Visibility = fromFiles.GetVisibility();

            // The counter and barcode settings grids are shown only while their own choice is
            // checked.
            grdCounter.Visibility = (BasedOnCounter.IsChecked == true).GetVisibility();
            grdBarCode.Visibility = (BasedOnBarcode.IsChecked == true).GetVisibility();
        }

        // ------------------------------------------------------------------------------
        // OnUpdate
        // ------------------------------------------------------------------------------
        private void OnUpdate(object sender, RoutedEventArgs e)
        {   UpdateControls();
        }

        // ------------------------------------------------------------------------------
        // AddSeparationBasedOnZone
        // ------------------------------------------------------------------------------
        private void AddSeparationBasedOnZone(string name, AdvancedBarcodeType barcodeType, bool addField)
        {   if (barcodeType == null) barcodeType = AdvancedBarcodeTypes.Find(IDRSNET.BarcodeType.TwoDimensional_Datamatrix);

            // Prepares the project for separation on a found code: a null barcode type falls back
            // to DataMatrix. The project's operation stack must contain a Binarize element, which
            // is added disabled if absent. The extract settings get a new zone with a unique name.
            // The target definition gets the condition that the zone's image value is not empty.
            Project project = _wizard.Project ?? Project.Current;
            if (project == null) return;

            PluginFactory factory;
            OperationStackSettings operation = null;
            foreach (Settings item in project.Operations)
            {   if (item is OperationStackSettings)
                {   operation = item as OperationStackSettings;
                    break;
                }
            }
            // When the project has no operation stack yet, one is created from the
            // image-processing factory and attached by setting its Parent.
            if (operation == null)
            {   factory = PluginManager.GetFactory("ImageProcessing");
                if (factory != null)
                {   operation = factory.CreateSettings() as OperationStackSettings;
                    if (operation != null) operation.Parent = project.Operations;
                }
            }

            StackElement searchElement = null;
            foreach (StackElement item in operation.Stack.Elements)
            {   if (item.Settings.Name == "Binarize")
                {   searchElement = item;
                    break;
                }
            }
            // A new Binarize element is added switched off, so its presence does not change the
            // image by default.
            if (searchElement == null)
            {   searchElement = operation.Stack.Add("Binarize", true);
                searchElement.Settings.IsEnabled = false;
            }

            ExtractSettings extract = null;
            foreach (Settings item in project.Operations)
            {   if (item is ExtractSettings)
                {   extract = item as ExtractSettings;
                    break;
                }
            }
            // The extract settings are looked up and, if missing, created the same way as the
            // operation stack above.
            if (extract == null)
            {   factory = PluginManager.GetFactory("ExtractData");
                extract = factory.CreateSettings() as ExtractSettings;
                if (extract != null) extract.Parent = project.Operations;
            }

            if (extract != null)
            {   IpsRect rect = new IpsRect(100, 100, 200, 300);

                string backupname = name;

                try
                {
                    // The localized text is used with spaces removed because the name later
                    // becomes part of the expression Image.<name>; if the lookup throws, the
                    // untranslated key is kept.
                    name = WPFLocalizeExtension.Engine.Babl.GetString(name).Replace(" ", "");
                }
                catch
                {
                    name = backupname;
                }

                // Names always get a numeric suffix starting at 1; for example, if zones Barcode1
                // and Barcode2 exist, the loop tries Barcode2 and settles on Barcode3.
                int index = 1;
                string namebackup = name;
                name += index.ToString();
                index++;

                while (extract.Zones.Any(z => z.DisplayName == name))
                {
                    name = namebackup + index.ToString();
                    index++;
                }

                // The new zone reads the chosen barcode type as its primary type and is attached
                // to the extraction's zones through Parent.
                Zone zone = new Zone(name, 3, rect)
                                        {   BcrSettings =
                                            {
                                                Primary = barcodeType
                                            }, IsAnywhere = true
                                        };
                zone.Parent = extract.Zones;
            }

            // A new batch or document starts whenever the zone named above yields a non-empty
            // value.
            BooleanExpression condition = new BooleanExpression("(!IsNullOrEmpty(Image." + name + "))");
            FieldDescriptor fieldDescriptor = null;
            // Only the barcode choice asks for a field, whose formula copies the zone's value into
            // the definition's fields.
            if (addField)
            {   fieldDescriptor = new FieldDescriptor(name)
                    {   DisplayName = name,
                        Label = name.Equals("Barcode", StringComparison.InvariantCultureIgnoreCase)||name.Equals("Patchcode", StringComparison.InvariantCultureIgnoreCase) ? "ToBablWizardAutoDetection" + name : name,
                        Formula = new StringExpression("Image." + name)
                    };
            }

            // Both the condition and the optional field go to the batch definition in batch mode
            // and to the document definition otherwise.
            if (_onBatch)
            {   BatchDefinition batchDefinition = _wizard.GetBatchDefinition();
                batchDefinition.Condition = condition;
                if (fieldDescriptor != null) fieldDescriptor.Parent = batchDefinition.Fields;
            }
            else
            {   DocumentDefinition documentDefinition = _wizard.GetDocumentDefinition();
                documentDefinition.Condition = condition;
                if (fieldDescriptor != null) fieldDescriptor.Parent = documentDefinition.Fields;
            }
        }

        #endregion
        // ------------------------------------------------------------------------------
        #region WizardPageControl Overrides

        // ------------------------------------------------------------------------------
        // Load
        // ------------------------------------------------------------------------------
        public override bool Load()
        {   // Update controls after switching page because an Batch Scan can be changed
            // UpdateControls touches UI elements, so a call from another thread is marshalled to
            // the dispatcher's thread.
            if (!Dispatcher.CheckAccess())
            {   Dispatcher.Invoke(new Action(UpdateControls));
            }
            else
            {   UpdateControls();
            }
            return true;
        }

        // ------------------------------------------------------------------------------
        // Next
        // ------------------------------------------------------------------------------
        public override bool Next()
        {   Project project = _wizard.Project ?? Project.Current;
            // Without a project the page refuses to move on.
            if (project == null) return false;

            // Save the current separation options
            SaveOptions();

            // Retrieve items
            string itemName = Key;
            // If the wizard has no summary item for this key, the choice is saved but nothing is
            // shown in the summary.
            if (_wizard.FindSummaryItem(itemName) == null) return true;

            string value = WPFLocalizeExtension.Engine.Babl.GetString("NoneMasc");
            if (EveryPage.IsChecked == true)        value = WPFLocalizeExtension.Engine.Babl.GetString("OnEveryPage");
            if (EveryFile.IsChecked == true)        value = WPFLocalizeExtension.Engine.Babl.GetString("OnEveryFile");
            if (EveryFolder.IsChecked == true)      value = WPFLocalizeExtension.Engine.Babl.GetString("OnEveryFolder");
            // As in SaveOptions, the last checked choice in this order decides the text; None
            // keeps the default NoneMasc text.
            if (BasedOnCounter.IsChecked == true)   value = _onBatch ? WPFLocalizeExtension.Engine.Babl.GetString("BasedOnDocumentCount") : WPFLocalizeExtension.Engine.Babl.GetString("BasedOnPageCount");
            if (BasedOnBarcode.IsChecked == true)   value = WPFLocalizeExtension.Engine.Babl.GetString("BasedOnBarcode");
            if (BasedOnPatchcode.IsChecked == true) value = WPFLocalizeExtension.Engine.Babl.GetString("BasedOnPatchcode");
            if (BasedOnBlankPage.IsChecked == true) value = WPFLocalizeExtension.Engine.Babl.GetString("BasedOnBlankPages");

            // The item's values are replaced, so revisiting the page leaves one summary line
            // rather than appending another.
            _wizard.FindSummaryItem(itemName).Values.Clear();
            _wizard.FindSummaryItem(itemName).Values.Add(value);
            return true;
        }

        // ------------------------------------------------------------------------------
        // Validate
        // ------------------------------------------------------------------------------
        public override bool Validate()
        {   Project project = _wizard.Project ?? Project.Current;
            // Without a project nothing is written and validation fails.
            if (project == null) return false;

            // Save the current separation options
            SaveOptions();

            // Retrieve items
            BooleanExpression condition = null;
            // Each choice maps to one expression; for example, a counter value of 5 in batch mode
            // gives the condition Document.Count > 5.
            if (EveryPage.IsChecked == true)
            {   condition = new BooleanExpression("Page.Index > 0");
            }
            if (EveryFile.IsChecked == true)
            {   condition = new BooleanExpression("Input.PageIndex == 1");
            }
            if (EveryFolder.IsChecked == true)
            {   condition = new BooleanExpression("Input.Folder != Input.Folder.LastValue");
            }
            if (BasedOnCounter.IsChecked == true)
            {   condition = _onBatch ? new BooleanExpression("Document.Count > " + ((int)Counter.Value).ToString()) : new BooleanExpression("Page.Count > " + ((int)Counter.Value).ToString());
            }
            // Blank-page separation needs the ExtractBlank operation in the project so that
            // Page.IsBlank can be evaluated.
            if (BasedOnBlankPage.IsChecked == true)
            {   Settings operation = PluginManager.CreateSettings("ExtractBlank");
                operation.Parent = project.Operations;
                condition = new BooleanExpression("Page.IsBlank");
            }
            // The else belongs to the inner if, so when no expression was built here (None,
            // Barcode, Patchcode) the definition's existing condition is left untouched.
            if (condition != null)
            if (_onBatch)
                 _wizard.GetBatchDefinition().Condition = condition;
            else _wizard.GetDocumentDefinition().Condition = condition;
            // Barcode and patchcode separation set their condition inside AddSeparationBasedOnZone
            // instead of above.
            if (BasedOnBarcode.IsChecked == true)
            {   AddSeparationBasedOnZone("Barcode", BarCodeType, true);
            }
            if (BasedOnPatchcode.IsChecked == true)
            {
                // Patchcode passes no barcode type, so the DataMatrix default applies, and no
                // field is added.
                AddSeparationBasedOnZone("Patchcode", null, false);
            }
            // The DeleteFirstPage flag is set in addition to whichever condition was chosen.
            if (DeleteSeparator.IsChecked == true)
            {   if (_onBatch)
                     _wizard.GetBatchDefinition().DeleteFirstPage = true;
                else _wizard.GetDocumentDefinition().DeleteFirstPage = true;
            }

            // Once a project exists, every path reports success.
            return true;
        }

        #endregion
    }
}
