/*
 * Offers the wizard a list of operations to add, each pairing a code with plugin settings, and
 * attaches the chosen settings to a settings collection. The constructor fills Operations, adding
 * some entries only when feature flags or plugin factories allow, and binds the list. When the
 * page is built with a settings collection, Next steers the wizard into a custom naming,
 * separation or identification flow. Without one, Next may hand off to the target page. Validate
 * stores the selection in the wizard's Settings and applies per-operation setup. It then parents
 * the settings to the supplied collection or to the project's operations, except that with no
 * collection and more than one project page it returns before parenting.
 */
using System.Collections.ObjectModel;
using System.Windows;
using RenvaVel;
using IPSxCore;
using DraneTia;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddOperationControl.xaml
    /// </summary>
    public partial class AddOperationPageControl
    {
        /// <summary>
        /// Filled once in the constructor and exposed through DataContext; the order of the Add
        /// calls is the display order, and index 0 is selected after InitializeComponent.
        /// </summary>
        public ObservableCollection<WizardControlOperation> Operations { get; }

        readonly WizardControl _wizard;
        /// <summary>
        /// Optional target; when non-null the page works in custom-flow mode, where Next, CanNext
        /// and Validate take different paths and the chosen settings are parented here instead of
        /// to the project's operations.
        /// </summary>
        readonly SettingsCollection _settingsCollection;

        public AddOperationPageControl(WizardControl wizard, SettingsCollection settingsCollection = null)
        {
            Operations = new ObservableCollection<WizardControlOperation>();

            _wizard = wizard;
            _settingsCollection = settingsCollection;

            // These entries pass a null name and tooltip, so WizardControlOperation falls back to
            // the settings' localized texts.
            Operations.Add(new WizardControlOperation("ImageProcessing", null, null, null, PluginManager.GetFactory("ImageProcessing").CreateSettings()));

            Operations.Add(new WizardControlOperation("ExtractData", null, null, null, PluginManager.GetFactory("ExtractData").CreateSettings()));

            Operations.Add(new WizardControlOperation("ExtractBlank", null, null, null, PluginManager.GetFactory("ExtractBlank").CreateSettings()));

            // Colour extraction is listed only when colour matching is switched on, and it gets an
            // explicit localized name.
            if (SystemVariables.ColorMatching)
                Operations.Add(new WizardControlOperation("ExtractColor", Babl.GetString("ExtractColor"), null, null, PluginManager.GetFactory("ExtractColor").CreateSettings()));

            // Fingerprint extraction needs both the feature check and the display flag.
            if (IPSxCore.Feature.HasFingerprint() && SystemVariables.ShowFingerPrint)
                Operations.Add(new WizardControlOperation("ExtractFingerprint", null, null, null, PluginManager.GetFactory("ExtractFingerprint").CreateSettings()));

            Operations.Add(new WizardControlOperation("SwapFrontRear", Babl.GetString("SwapSides"), Babl.GetString("SwapSidesTip"), null, PluginManager.GetFactory("SwapFrontRear").CreateSettings()));

            Operations.Add(new WizardControlOperation("Reorder", null, null, null, PluginManager.GetFactory("ReorderPage").CreateSettings()));

            Operations.Add(new WizardControlOperation("BatesStamping", null, null, null, PluginManager.GetFactory("HeaderAndFooters").CreateSettings()));

            // One Delete factory yields four entries that differ only in options: "page" chooses
            // page or image scope, and "expression" adds a blank test. For example,
            // DeleteBlankImage is page=false with Image.IsBlank. The whole group is skipped if no
            // Delete factory exists.
            PluginFactory factory = PluginManager.GetFactory("Delete");
            if (factory != null)
            {
                Settings settings = factory.CreateSettings();
                settings.DisplayName = "ISettingsDeletePage";
                settings.SetOption("page", "false");
                Operations.Add(new WizardControlOperation("DeleteImage", Babl.GetString("ISettingsDeleteImage"), Babl.GetString("ISettingsDeleteImageTip"), null, settings));

                // A fresh CreateSettings call for each variant keeps this entry's options from
                // being set on the previous entry's settings object.
                settings = factory.CreateSettings();
                settings.DisplayName = "ISettingsDeletePage";
                settings.SetOption("page", "true");
                Operations.Add(new WizardControlOperation("DeletePage", Babl.GetString("ISettingsDeletePage"), Babl.GetString("ISettingsDeletePageTip"), null, settings));

                settings = factory.CreateSettings();
                settings.DisplayName = "ISettingsDeletePage";
                settings.SetOption("expression", "Image.IsBlank");
                settings.SetOption("page", "false");
                Operations.Add(new WizardControlOperation("DeleteBlankImage", Babl.GetString("ISettingsDeleteBlankImage"), Babl.GetString("ISettingsDeleteBlankImageTip"), null, settings));

                settings = factory.CreateSettings();
                settings.DisplayName = "ISettingsDeletePage";
                settings.SetOption("expression", "Page.IsBlank");
                settings.SetOption("page", "true");
                Operations.Add(new WizardControlOperation("DeleteBlankPage", Babl.GetString("ISettingsDeleteBlankPage"), Babl.GetString("ISettingsDeleteBlankPageTip"), null, settings));
            }

            // The Attach entry is preset for all pages with a Page.IsBlank expression and has no
            // explicit name, so it shows the settings' localized name.
            factory = PluginManager.GetFactory("Attach");
            if (factory != null)
            {
                Settings settings = factory.CreateSettings();
                settings.DisplayName = "ISettingsAttach";
                settings.SetOption("expression", "Page.IsBlank");
                settings.SetOption("allPages", "true");
                Operations.Add(new WizardControlOperation("ISettingsAttach", null, null, null, settings));
            }

            Operations.Add(new WizardControlOperation("SetVariable", null, null, null, PluginManager.GetFactory("SetVariable").CreateSettings()));

            Operations.Add(new WizardControlOperation("SetCounter", null, null, null, PluginManager.GetFactory("SetCounter").CreateSettings()));

            // The Update factory backs up to six entries that are told apart by the "action"
            // option. Each batch/document pair shares one SystemVariables flag, and every
            // batch-level entry is added before the document-level ones.
            factory = PluginManager.GetFactory("Update");
            if (factory != null)
            {
                if (SystemVariables.CustomNaming)
                {
                    Settings settings = factory.CreateSettings();
                    settings.DisplayName = Babl.GetString("WizardAddBatchNaming");
                    settings.SetOption("action", "BatchNaming");
                    Operations.Add(new WizardControlOperation("BatchNaming", Babl.GetString("WizardAddBatchNaming"), Babl.GetString("WizardAddBatchNaming"), null, settings));
                }

                if (SystemVariables.CustomSeparation)
                {
                    Settings settings = factory.CreateSettings();
                    settings.DisplayName = Babl.GetString("WizardBatchSeparation");
                    settings.SetOption("action", "BatchSeparation");
                    Operations.Add(new WizardControlOperation("BatchSeparation", Babl.GetString("WizardBatchSeparation"), Babl.GetString("WizardBatchSeparation"), null, settings));
                }

                if (SystemVariables.CustomIdentification)
                {
                    Settings settings = factory.CreateSettings();
                    settings.DisplayName = Babl.GetString("BatchIdentification");
                    settings.SetOption("action", "BatchIdentification");
                    Operations.Add(new WizardControlOperation("BatchIdentification", Babl.GetString("BatchIdentification"), Babl.GetString("BatchIdentification"), null, settings));
                }

                if (SystemVariables.CustomNaming)
                {
                    Settings settings = factory.CreateSettings();
                    settings.DisplayName = Babl.GetString("WizardAddDocumentNaming");
                    settings.SetOption("action", "DocumentNaming");
                    Operations.Add(new WizardControlOperation("DocumentNaming", Babl.GetString("WizardAddDocumentNaming"), Babl.GetString("WizardAddDocumentNaming"), null, settings));
                }

                if (SystemVariables.CustomSeparation)
                {
                    Settings settings = factory.CreateSettings();
                    settings.DisplayName = Babl.GetString("WizardDocumentSeparation");
                    settings.SetOption("action", "DocumentSeparation");
                    Operations.Add(new WizardControlOperation("DocumentSeparation", Babl.GetString("WizardDocumentSeparation"), Babl.GetString("WizardDocumentSeparation"), null, settings));
                }

                if (SystemVariables.CustomIdentification)
                {
                    Settings settings = factory.CreateSettings();
                    settings.DisplayName = Babl.GetString("DocumentIdentification");
                    settings.SetOption("action", "DocumentIdentification");
                    Operations.Add(new WizardControlOperation("DocumentIdentification", Babl.GetString("DocumentIdentification"), Babl.GetString("DocumentIdentification"), null, settings));
                }
            }

            // DataContext is set before InitializeComponent so bindings created while loading the
            // markup already see Operations. SelectedIndex is set afterwards, because
            // lstOperations is assigned only during InitializeComponent.
            DataContext = this;
            InitializeComponent();

            lstOperations.SelectedIndex = 0;
        }

        /// <summary>
        /// Double-click forwards to the wizard's OnNext; the null-conditional call does nothing
        /// when no wizard was supplied.
        /// </summary>
        void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e) => _wizard?.OnNext();

        /// <summary>
        /// Naming flows only switch the wizard flow; unlike separation and identification, they
        /// never add a batch or document selection page.
        /// </summary>
        void AddBatchNaming() => _wizard.Flow = WizardFlow.addCustomBatchNaming;

        void AddBatchSeparation() => AddBatchTypeSelection(WizardFlow.addCustomBatchSeparation);

        void AddBatchIdentification() => AddBatchTypeSelection(WizardFlow.addCustomBatchIdentification);

        /// <summary>
        /// Switches the flow, trims the wizard's pages back to the first one, then appends a batch
        /// selection page unless the current project has fewer than two batches. Example: with one
        /// batch the wizard ends with one page, and with three batches a SelectBatchControl page
        /// follows. When no project is open, the selection page is still added.
        /// </summary>
        void AddBatchTypeSelection(WizardFlow flow)
        {
            _wizard.Flow = flow;

            while (_wizard.Pages.Count > 1) _wizard.Pages.RemoveAt(1);
            if (Project.Current != null && Project.Current.Batches.Count < 2) 
                return;
            _wizard.Pages.Add(new WizardPage(new SelectBatchControl(_wizard), "WizardSelectBatch"));
        }

        void AddDocumentNaming() => _wizard.Flow = WizardFlow.addCustomDocumentNaming;

        void AddDocumentSeparation() => AddDocumentTypeSelection(WizardFlow.addCustomDocumentSeparation);

        void AddDocumentIdentification() => AddDocumentTypeSelection(WizardFlow.addCustomDocumentIdentification);

        /// <summary>
        /// Works like AddBatchTypeSelection, but keys on the project's document count and appends a
        /// document selection page.
        /// </summary>
        void AddDocumentTypeSelection(WizardFlow flow)
        {
            _wizard.Flow = flow;

            while (_wizard.Pages.Count > 1)
                _wizard.Pages.RemoveAt(1);

            if (Project.Current != null && Project.Current.Documents.Count < 2)
                return;

            _wizard.Pages.Add(new WizardPage(new SelectDocumentControl(_wizard), "WizardSelectDocument"));
        }

        /// <summary>
        /// In custom-flow mode the selected code picks the flow, and codes with no matching branch
        /// leave the flow unchanged yet still return true. Otherwise the target page is requested
        /// only when the project has at least one page.
        /// </summary>
        public override bool Next()
        {
            if (_settingsCollection != null)
            {
                var operation = lstOperations.SelectedItem as WizardControlOperation;
                if (operation == null)
                    return false;
                // The checks are independent, but the codes are distinct, so at most one branch
                // runs per call.
                if (operation.Code == "BatchNaming")
                    AddBatchNaming();
                if (operation.Code == "BatchSeparation")
                    AddBatchSeparation();
                if (operation.Code == "BatchIdentification")
                    AddBatchIdentification();
                if (operation.Code == "DocumentNaming")
                    AddDocumentNaming();
                if (operation.Code == "DocumentSeparation")
                    AddDocumentSeparation();
                if (operation.Code == "DocumentIdentification")
                    AddDocumentIdentification();
                return true;
            }
            
            if (Project.Current != null && Project.Current.Pages.Count > 0)
                _wizard.AddOperationTarget();
            return true;
        }

        /// <summary>
        /// In custom-flow mode only separation and identification codes can advance, and only when
        /// the current project has more than one batch or document respectively; any other code
        /// returns false. Outside that mode a selection is needed, plus at least one project page
        /// when the flow is addOperation.
        /// </summary>
        public override bool CanNext()
        {
            if (_settingsCollection != null)
            {
                var operation = lstOperations.SelectedItem as WizardControlOperation;
                if (operation == null)
                    return false;
                if (operation.Code == "BatchSeparation" || operation.Code == "BatchIdentification")
                    return Project.Current != null && Project.Current.Batches.Count > 1;
                if (operation.Code == "DocumentSeparation" || operation.Code == "DocumentIdentification")
                    return Project.Current != null && Project.Current.Documents.Count > 1;
                return false;
            }

            if (_wizard.Flow != WizardFlow.addOperation)
                return IsValid();
            return IsValid() && Project.Current != null &&
                Project.Current.Pages != null && Project.Current.Pages.Count > 0;
        }

        /// <summary>
        /// Valid as soon as the list reports a selected value.
        /// </summary>
        public override bool IsValid() => lstOperations.SelectedValue != null;

        public override bool Validate()
        {
            if (Project.Current == null)
                return false;

            var operation = lstOperations.SelectedValue as WizardControlOperation;
            if (operation == null || operation.Settings == null)
                return false;

            // The chosen settings become the wizard's Settings before any flow-specific option is
            // set on them.
            _wizard.Settings = operation.Settings;

            // Custom separation and identification flows set the "type" option to the display name
            // of the default batch or document type.
            if (_wizard.Flow == WizardFlow.addCustomBatchSeparation || _wizard.Flow == WizardFlow.addCustomBatchIdentification)
                _wizard.Settings.SetOption("type", IndexingTypeCollection.DefaultBatchType.DisplayName);
            if (_wizard.Flow == WizardFlow.addCustomDocumentSeparation || _wizard.Flow == WizardFlow.addCustomDocumentIdentification)
                _wizard.Settings.SetOption("type", IndexingTypeCollection.DefaultDocumentType.DisplayName);

            // With no supplied collection and more than one project page, the method succeeds
            // without parenting. With zero or one page it falls through and parents to the
            // project's operations.
            if (_settingsCollection == null && Project.Current.Pages != null && Project.Current.Pages.Count > 1)
                return true;

            var collection = _settingsCollection ?? Project.Current.Operations;
            
            // Blank-deletion variants depend on an ExtractBlank operation. One is created under
            // the target only when neither the project operations nor the target already has one,
            // and the target is then enabled.
            if (operation.Code == "DeleteBlankPage" || operation.Code == "DeleteBlankImage")
            {
                if (!_wizard.CheckExtractBlank(Project.Current.Operations) && !_wizard.CheckExtractBlank(collection))
                    PluginManager.CreateSettings("ExtractBlank").Parent = collection;
                collection.IsEnabled = true;

            }
            if(operation.Code == "BatesStamping")
            {
                // For Bates stamping, a HeaderOrFooter entry is added to the stack and expanded;
                // the cast yields null for other settings types, which skips both steps.
                var optionStack = (_wizard.Settings as BatesStampingStackSettings)?.Stack.Add("HeaderOrFooter", true);
                if(optionStack != null)
                    optionStack.IsExpanded = true;
            }

            _wizard.Settings.Parent = collection;

            // The project tree is updated and the addition recorded for undo only when the wizard
            // was launched from the designer.
            if (_wizard.FromDesigner)
            {
                DesignerHelper.ProjectTree.Tree.ExpandItem(collection);
                DesignerHelper.ProjectTree.Tree.SelectItem(_wizard.Settings);
                UndoManager.Add(new AddHierarchicalChange(_wizard.Settings));
            }
            return true;
        }
    }

    /// <summary>
    /// One list entry; its name, tooltip and icon come either from explicit values or from the
    /// attached settings.
    /// </summary>
    public class WizardControlOperation
    {
        string _name;
        string _tooltip;
        System.Windows.Media.ImageSource _icon;

        public string Code { get; set; }
        public string Name
        {
            // An explicit non-empty name wins; otherwise the settings' localized name is shown.
            // For example, ImageProcessing passes null and so displays Settings.LocalizedName.
            get => Settings != null && string.IsNullOrEmpty(_name) ? Settings.LocalizedName : _name;
            set => _name = value;
        }

        public string Tooltip
        {
            get => Settings != null && string.IsNullOrEmpty(_tooltip) ? Settings.LocalizedTip : _tooltip;
            set => _tooltip = value;
        }
        
        public System.Windows.Media.ImageSource Icon
        {
            // Unlike Name and Tooltip, any non-null Settings overrides the stored icon, so _icon
            // is used only when Settings is null.
            get => Settings == null ? _icon : Settings.Icon;
            set => _icon = value;
        }
        
        public Settings Settings { get; set; }

        /// <summary>
        /// The icon arrives as a BitmapImage but is stored as the broader ImageSource.
        /// </summary>
        public WizardControlOperation(string code, string name, string tooltip, System.Windows.Media.Imaging.BitmapImage icon, Settings settings)
        {
            Code = code;
            _name = name;
            _icon = icon;
            _tooltip = tooltip;
            Settings = settings;
        }
    }
}
