/*
 * Provides a dialog for test-running a project function and three wizard pages for adding batch
 * types, batch split conditions and data sources. The test dialog builds the call text
 * `Function.<Name>(<parameters>)` and parses it with the expression class that matches the
 * function's declared type. It then evaluates the call against every project variable set to an
 * empty string and shows the text through the bound `Result` property. The two batch pages turn
 * their checked options into a `BooleanExpression` condition and separation steps on the shared
 * `WizardControl`. The data-source page rebuilds the wizard's later pages, flow and plugin
 * settings each time the selected plugin changes, and all pages read the static `Project.Current`.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    /// Description for FunctionTypeDialog.
    /// </summary>
    [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
    public partial class FunctionTypeDialog : EditableControl, IComponentConnector
    {
        /// <summary>
        /// Holds the window opened by the latest `ShowDialog` call and is replaced on each call.
        /// </summary>
        private static ContentDialog dlg;

        public FunctionTypeDialog(FunctionType functionType)
        {
            // Starts as an empty string so `TestButton_Click` can call `Trim` on it before
            // anything has been typed.
            Parameters = "";
            FunctionType = functionType;

            // Set before `InitializeComponent` so that XAML bindings to `FunctionType`,
            // `Parameters` and `Result` resolve against this instance.
            DataContext = this;

            InitializeComponent();
        }

        public FunctionType FunctionType { get; set; }
        public string Parameters { get; set; }

        /// <summary>
        /// The setter raises `PropertyChanged`, so every assignment in `TestButton_Click` refreshes
        /// the bound output at once.
        /// </summary>
        public string Result
        {
            get => result;
            set
            {
                result = value;
                OnPropertyChanged("Result");
            }
        }
        private string result = "";
        /// <summary>
        /// Assigned in `ShowDialog` before the modal window opens, so it points to the control
        /// being shown while the dialog is up.
        /// </summary>
        public static FunctionTypeDialog Current { get; private set; }

        /// <summary>
        /// Blocks until the window closes and returns its dialog result; a null `owner` falls back
        /// to the application's main window.
        /// </summary>
        public static bool? ShowDialog(FunctionType functionType, Window owner = null)
        {
            var cntrl = new FunctionTypeDialog(functionType);
            Current = cntrl;
            
            dlg = new ContentDialog(cntrl,Babl.GetString("TestFunction"))
            {
                Owner = owner == null ? Application.Current.MainWindow : owner,
                ResizeMode = ResizeMode.NoResize,
                Width = 480,
                Height = 320,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
            };

            var dialogResult = dlg.ShowDialog();
            return dialogResult;
        }

        /// <summary>
        /// For a function named `Max` and parameters " 3, 4 ", the trimmed text "3, 4" gets both
        /// brackets added, giving `Function.Max(3, 4)`. Input "(3,4)" is used unchanged, and empty
        /// input gives `Function.Max()`.
        /// </summary>
        private void TestButton_Click(object sender, RoutedEventArgs e)
        {
            var project = Project.Current;

            var vars = new VariableCollection();
            // Each variable is entered once under its short name with an empty value. The key
            // check keeps only the first of any repeated short name.
            foreach (var variable in project.GetVariables())
            {
                if (!vars.ContainsKey(variable.ShortName))
                {
                    vars.Add(variable.ShortName, "");
                }
            }

            var expr = "Function." + FunctionType.Name;
            var par = Parameters.Trim();
            if (!par.StartsWith("("))
            {
                expr += "(";
            }
            expr += par;
            if (!par.EndsWith(")"))
            {
                expr += ")";
            }
            try
            {
                // Type names are compared without regard to case. A type other than the four
                // handled here leaves `Result` empty.
                if (FunctionType.Type.Equals("boolean", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    var bexpr = new BooleanExpression { Expression = expr };
                    // When parsing fails, a localized message replaces the result and the method
                    // returns early. The setter has already raised the change notification by
                    // then.
                    if (!bexpr.Parse())
                    {
                        Result = Babl.GetString("InvalidBooleanExpression");
                        return;
                    }
                    Result = bexpr.Evaluate(vars, false).ToString();
                }
                else if (FunctionType.Type.Equals("integer", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    var iexpr = new IntegerExpression { Expression = expr };
                    if (!iexpr.Parse())
                    {
                        Result = Babl.GetString("InvalidIntExpression");
                        return;
                    }
                    Result = iexpr.Evaluate(vars, false).ToString();
                }
                else if (FunctionType.Type.Equals("datetime", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    var dexpr = new DateTimeExpression { Expression = expr };
                    if (!dexpr.Parse())
                    {
                        Result = Babl.GetString("InvalidDateExpression");
                        return;
                    }
                    Result = dexpr.Evaluate(vars, false).ToString();
                }
                else if (FunctionType.Type.Equals("string", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    var sexpr = new StringExpression { Expression = expr };
                    if (!sexpr.Parse())
                    {
                        Result = Babl.GetString("InvalidStringExpression");
                        return;
                    }
                    // String expressions are cast directly rather than formatted with `ToString`,
                    // as the other branches do.
                    Result = (string)sexpr.Evaluate(vars, false);
                }
                else
                {
                    Result = "";
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from parsing or evaluation is shown in full text, including its
                // stack trace, as the result.
                Result = ex.ToString();
            }

            // The `Result` setter has already raised this notification, so this call raises it a
            // second time.
            OnPropertyChanged("Result");
        }
    }

    /// <summary>
    /// Description for AddBatchTypeConditionControl.
    /// </summary>
    public partial class AddBatchTypeConditionControl : WizardPageControl
    {
        /// <summary>
        /// The wizard receives the separation steps and the condition chosen on this page.
        /// </summary>
        private readonly WizardControl _wizard;

        public AddBatchTypeConditionControl(WizardControl wizard)
        {
            _wizard = wizard;

            DataContext = this;
            InitializeComponent();

            // The list starts empty, so `pages.Count` is 0 and the page-type option stays hidden
            // when there is no current project.
            var pages = new System.Collections.Generic.List<PageDefinition>();
            if (Project.Current != null)
            {
                Project.Current.GetPages(ref pages);
            }
            PageType.Visibility = Helper.GetVisibility(pages.Count > 0);
            // Extract-data separation is offered only when the project's operations yield at least
            // one variable.
            ExtractData.Visibility = Helper.GetVisibility(Project.Current != null && Project.Current.GetVariablesFromOperations().Count > 0);
            EveryPage.IsChecked = true;

            UpdateControls();
        }

        private void UpdateControls()
        {
            // Folder and file options apply only when scanning from files. The count box is shown
            // only while `Counter` is checked.
            var scanFiles = Project.Current != null && Project.Current.ScanFromFiles;
            EveryFile.Visibility = EveryFolder.Visibility = Helper.GetVisibility(scanFiles);
            Count.Visibility = Helper.GetVisibility(Counter.IsChecked == true);
        }

        /// <summary>
        /// Both separations can be added, each with `false` as the delete-first-page argument.
        /// </summary>
        public override bool Next()
        {
            if (PageType.IsChecked == true)
            {
                _wizard.AddSeparationBasedOnPageType(false);
            }
            if (ExtractData.IsChecked == true)
            {
                _wizard.AddSeparationBasedOnExtractData(false);
            }
            return true;
        }

        /// <summary>
        /// Moving on to further wizard pages is allowed only when page-type or extract-data
        /// separation is chosen.
        /// </summary>
        public override bool CanNext()
        {
            return PageType.IsChecked == true || ExtractData.IsChecked == true;
        }

        public override bool IsValid()
        {
            if (Project.Current == null)
                return false;
            // Any single checked option makes the page valid, as long as a project is open.
            if (Counter.IsChecked == true ||
                PageType.IsChecked == true || BlankPage.IsChecked == true || EveryFile.IsChecked == true ||
                EveryPage.IsChecked == true || EveryFolder.IsChecked == true || ExtractData.IsChecked == true)
                return true;
            return false;
        }

        public override bool Validate()
        {
            if (Project.Current == null) return false;

            // Cleared first so that a condition set earlier does not remain when none of the
            // options below is checked.
            _wizard.Condition = null;
            if (EveryPage.IsChecked == true)
            {
                _wizard.SetCondition("Page.Index > 0");
            }
            if (EveryFile.IsChecked == true)
            {
                _wizard.SetCondition("Input.PageIndex == 1");
            }
            if (EveryFolder.IsChecked == true)
            {
                _wizard.SetCondition("Input.Folder != Input.Folder.LastValue");
            }
            if (Counter.IsChecked == true)
            {
                // With a count of 10 this gives `Document.Count > 10`.
                _wizard.SetCondition("Document.Count > " + Count.Value);
            }
            if (BlankPage.IsChecked == true)
            {
                // Blank-page extraction is added only when no `Page.IsBlank` variable exists yet,
                // so the condition refers to a variable that is produced.
                if (Project.Current.FindVariable("Page.IsBlank") == null)
                {
                    _wizard.AddExtractBlank();
                }
                _wizard.SetCondition("Page.IsBlank");
            }
            return true;
        }

        private void Counter_Click(object sender, RoutedEventArgs e)
        {
            UpdateControls();
        }
    }

    /// <summary>
    /// Description for AddBatchTypeControl.
    /// </summary>
    [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
    [SuppressMessage("ReSharper", "SpecifyACultureInStringConversionExplicitly")]
    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    public partial class AddBatchTypeControl : WizardPageControl
    {
        private readonly WizardControl _wizard;
        /// <summary>
        /// False until the constructor finishes. `UpdateControls` and `CanDeleteFirstPage` do
        /// nothing before then, since handlers can run during `InitializeComponent`.
        /// </summary>
        private readonly bool _initialized;

        public BatchDefinition BatchDefinition => _wizard.BatchDefinition;

        public AddBatchTypeControl(WizardControl wizard)
        {
            _wizard = wizard;

            DataContext = this;
            InitializeComponent();

            // Binds the name editor to the wizard's batch definition, and `IsValid` checks its
            // error state.
            txtName.Object = BatchDefinition;

            // The page-type option needs more than one page in the project.
            PageType.Visibility = Helper.GetVisibility(Project.Current != null && Project.Current.Pages.Count > 1);
            ExtractData.Visibility = Helper.GetVisibility(Project.Current != null && Project.Current.GetVariablesFromOperations().Count > 0);

            _initialized = true;

            UpdateControls();
        }

        /// <summary>
        /// Deleting the separator page is possible only when a split option other than `None` is
        /// chosen.
        /// </summary>
        private bool CanDeleteFirstPage()
        {
            if (!_initialized)
                return false;
            return None.IsChecked != true;
        }

        /// <summary>
        /// Returns true only when deletion is allowed and `DeleteSeparator` is checked.
        /// </summary>
        private bool DeleteFirstPage()
        {
            if (CanDeleteFirstPage())
            {
                return DeleteSeparator.IsChecked == true;
            }
            return false;
        }

        private void UpdateControls()
        {
            if (!_initialized)
                return;

            var scanFiles = Project.Current != null && Project.Current.ScanFromFiles;
            EveryFile.Visibility = EveryFolder.Visibility = Helper.GetVisibility(scanFiles);
            Count.IsEnabled = Counter.IsChecked == true;
            DeleteSeparator.IsEnabled = CanDeleteFirstPage();
        }

        /// <summary>
        /// This overload matches the routed-event signature so it can serve as a handler for the
        /// option controls.
        /// </summary>
        private void UpdateControls(object sender, RoutedEventArgs e)
        {
            UpdateControls();
        }

        public override bool Next()
        {
            if (PageType.IsChecked == true)
            {
                // Both separations receive the same delete-first-page flag.
                _wizard.AddSeparationBasedOnPageType(DeleteFirstPage());
            }
            if (ExtractData.IsChecked == true)
            {
                _wizard.AddSeparationBasedOnExtractData(DeleteFirstPage());
            }
            return true;
        }

        public override bool IsValid()
        {
            // The name must pass the editor's validation and must not be empty.
            if (txtName.HasError)
                return false;
            return !string.IsNullOrEmpty(BatchDefinition.DisplayName);
        }
        
        public override bool Validate()
        {
            if (Project.Current == null) return false;

            // Each later checked option overwrites `Condition`. For example, if both `EveryFolder`
            // and `Counter` are checked, the counter condition wins, and `BlankPage` takes
            // precedence over all of them.
            _wizard.Condition = null;
            if (EveryFolder.IsChecked == true)
            {
                _wizard.Condition = new BooleanExpression("Input.Folder != Input.Folder.LastValue");
            }
            if (EveryFile.IsChecked == true)
            {
                _wizard.Condition = new BooleanExpression("Input.PageIndex == 1");
            }
            if (EveryPage.IsChecked == true)
            {
                _wizard.Condition = new BooleanExpression("Page.Index > 0");
            }
            if (Counter.IsChecked == true)
            {
                // The count is cast to `int`, so a value of 5.7 becomes `Document.Count > 5`.
                _wizard.Condition = new BooleanExpression("Document.Count > " + (int)Count.Value);
            }
            if (BlankPage.IsChecked == true)
            {
                // An `ExtractBlank` operation is added to the project only when the wizard finds
                // none among the existing operations.
                if (!_wizard.CheckExtractBlank(Project.Current.Operations))
                {
                    Project.Current.AddOperation("ExtractBlank");
                }
                _wizard.Condition = new BooleanExpression("Page.IsBlank");
            }

            // Without a batch definition, the condition set above is the only change made.
            if (BatchDefinition == null) return true;
            if (DeleteFirstPage())
            {
                BatchDefinition.DeleteFirstPage = true;
            }

            if (SetAsDefault.IsChecked == true)
            {
                // The loop runs over a copied array. Each existing batch is detached from its
                // parent, has `IsDefault` cleared, and is reattached, and only then is the new
                // definition marked as default.
                foreach (var batchType in Project.Current.Batches.ToArray())
                {
                    batchType.Parent = null;
                    batchType.IsDefault = false;
                    batchType.Parent = Project.Current.Batches;
                }
                BatchDefinition.IsDefault = true;
            }
            return true;
        }
    }

    /// <summary>
    /// Description for AddDataSourceTypeControl.
    /// </summary>
    [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
    public partial class AddDataSourceTypeControl : WizardPageControl
    {
        public System.Collections.ObjectModel.ObservableCollection<DataSourceTypePlugin> Plugins { get; set; }
        public DataSourceType DataSourceType { get; set; }
        /// <summary>
        /// The wizard whose pages, flow and data source the selection handler changes.
        /// </summary>
        private WizardControl wizard;

        /// <summary>
        /// The order of additions fixes the indices the selection handler relies on: 0 List, 1
        /// ODBC, 2 Excel, 3 text files (also `EXCEL`), 4 Folders and, only when the feature is
        /// active, 5 M-Files.
        /// </summary>
        public AddDataSourceTypeControl(WizardControl wizard)
        {
            Plugins = new System.Collections.ObjectModel.ObservableCollection<DataSourceTypePlugin>();
            this.wizard = wizard;

            DataSourceType = wizard.DataSourceType;
            // The data source gets a unique name before binding, so the name editor starts with a
            // valid value.
            DataSourceType.DisplayName = Project.Current.GetUniqueDataSourceName();
            Plugins.Add(new DataSourceTypePlugin("List", "LIST"));
            Plugins.Add(new DataSourceTypePlugin("ODBC", "ODBC"));
            Plugins.Add(new DataSourceTypePlugin("Excel", "EXCEL"));
            Plugins.Add(new DataSourceTypePlugin(Babl.GetString("TextFiles"), "EXCEL"));
            Plugins.Add(new DataSourceTypePlugin(Babl.GetString("Folders"), "FOLDERS"));
            if (Feature.IsActivated("IPS_10X_MFiles"))
            {
                Plugins.Add(new DataSourceTypePlugin("M-Files", "MFILES"));
            }
            
            DataContext = this;
            InitializeComponent();

            txtName.Object = DataSourceType;

            // Selects the first plugin. If `CbxPlugins_OnSelectionChanged` is attached to
            // `cbxPlugins`, this runs it and fills in settings for the List plugin.
            cbxPlugins.SelectedIndex = 0;
        }

        public override bool IsValid()
        {
            if (txtName.HasError)
                return false;
            return !string.IsNullOrEmpty(DataSourceType.DisplayName);
        }

        public override bool Validate()
        {
            return (Project.Current != null);
        }

        public override bool CanNext()
        {
            // Always returns false.
            return false;
        }
        #region event handler cbxPlugins_SelectionChanged

        private void CbxPlugins_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Drops every page after the current step, so pages queued for an earlier choice are
            // discarded. With `Step` 1 and 5 pages, indices 4, 3 and 2 are removed, leaving pages
            // 0 and 1.
            var i = wizard.Pages.Count;
            if (i > wizard.Step + 1)
            {
                for (int j = i - 1; j > wizard.Step; j--)
                {
                    wizard.Pages.RemoveAt(j);
                }
            }
            // These defaults apply if no branch below matches, for example when `SelectedIndex` is
            // -1.
            wizard.Flow = WizardFlow.addDataSourceType;
            var factory = PluginManager.GetFactory("DataSourceOdbc");
            if (cbxPlugins.SelectedIndex == 0)
            {
                wizard.Flow = WizardFlow.addDataSourceList;
                factory = PluginManager.GetFactory("DataSourceList");
            }
            else if (cbxPlugins.SelectedIndex == 1)
            {
                wizard.Flow = WizardFlow.addDataSourceOdbc;
                factory = PluginManager.GetFactory("DataSourceOdbc");
            }
            else if (cbxPlugins.SelectedIndex == 2 || cbxPlugins.SelectedIndex == 3) // Excel or "text files"
            {
                wizard.Flow = WizardFlow.addDataSourceExcel;
                factory = PluginManager.GetFactory("DataSourceExcel");
            }
            else if (cbxPlugins.SelectedIndex == 4) // Folders
            {
                wizard.Flow = WizardFlow.addDataSourceFolders;
                factory = PluginManager.GetFactory("DataSourceFolders");
            }
            else if (cbxPlugins.SelectedIndex >= 5) // IRIS Connect
            {
                wizard.Flow = WizardFlow.addDataSourceDrareNo;
                factory = PluginManager.GetFactory("DataSourceDrareNo");
            }
            if (factory != null)
            {
                // Settings are recreated on every selection. The name is copied from the current
                // display name, and `textfile` becomes "True" only for index 3.
                DataSourceType.Settings = factory.CreateSettings();
                DataSourceType.Settings.SetOption("name", DataSourceType.DisplayName);
                DataSourceType.Settings.SetOption("textfile", (cbxPlugins.SelectedIndex == 3).ToString());

                // For index 5, the target option is set and the data source is added to the wizard
                // directly from this handler.
                if (cbxPlugins.SelectedIndex == 5)
                {
                    // Add the data source now
                    DataSourceType.Settings.SetOption("target", "drareno.mfiles.dll");
                    wizard.AddDataSource(DataSourceType);
                }

            }
        }

        #endregion event handler cbxPlugins_SelectionChanged
    }
}
