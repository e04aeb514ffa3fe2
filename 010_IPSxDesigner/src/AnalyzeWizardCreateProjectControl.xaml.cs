/*
 * A wizard page where the user names a new project and picks its input source and culture, with a
 * country list kept for invoice templates. The constructor sets the starting selections from the
 * user's default culture and preferred input source, copies existing invoice input settings and
 * registers the summary rows. UpdateControls re-checks the name against the managed project list
 * whenever the name changes. Next writes the summary values and registers the input settings, and
 * Validate pushes the culture into field descriptors and stores the chosen input type.
 * InvoiceCountries builds the country list by matching each entry against the project template's
 * file name.
 */
namespace IPSxDesigner
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using CyvaTixApi;
    using IPSxCore;
    using RenvaVel;

    using Expression = IPSxCore.Expression.ExpressionBase;
    using StringExpression = IPSxCore.Expression.StringExpression;
    using WPFLocalizeExtension.Engine;

    // Interaktionslogik für CreateProjectControl.xaml
    public partial class CreateProjectControl : WizardPageControl
    {
        // Fields

        private readonly WizardControl _wizard;
        /// <summary>
        /// Result of the last name check. IsValid returns it, so whether the wizard can move on
        /// depends on the most recent CheckName outcome.
        /// </summary>
        private bool _isValid;
        /// <summary>
        /// Id of the managed project whose name matches the current, non-wizard-based project, or
        /// empty when none matches. CheckName skips it so the project's own name is not reported as
        /// taken, and Validate sends it with the rename event.
        /// </summary>
        private readonly string _guid;
        /// <summary>
        /// Lazily filled by the Cultures getter and reused afterwards.
        /// </summary>
        private Culture[] _cultures;
        private System.Collections.ObjectModel.ObservableCollection<InvoiceCountry> _countries;
        /// <summary>
        /// True when an existing invoice project's input settings were cloned into the matching
        /// input type. In that case, neither the constructor nor Next redirects FilePath to
        /// System.InputDirectory.
        /// </summary>
        private readonly bool _asInput;
        /// <summary>
        /// Name seen at the last UpdateControls call, so an unchanged name is not validated again.
        /// </summary>
        private string _displayName;
        /// <summary>
        /// First name UpdateControls saw. Validate compares it with _displayName to decide whether
        /// the project was renamed.
        /// </summary>
        private string _initialName;
        /// <summary>
        /// Managed project list, loaded on the first name check and reused. If the service returns
        /// null, it stays null and the load is retried on the next check.
        /// </summary>
        private List<ManagedProjectTO> _projects;

        // Properties

        public Project Project => _wizard.Project;

        public string DisplayName
        {
            // Setting the name validates it at once, so the error icon follows typing without
            // waiting for LostFocus.
            get => Project.DisplayName;
            set
            {
                Project.DisplayName = value;
                UpdateControls();
            }
        }

        public Culture Culture { get; set; }

        /// <summary>
        /// Built once: installed specific cultures with neutral ones removed, sorted by English
        /// name, each wrapped with its culture name as code.
        /// </summary>
        public IEnumerable<Culture> Cultures => _cultures ?? (_cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures).Where(ci => !ci.IsNeutralCulture).OrderBy(c => c.EnglishName).Select(ci => new Culture(ci.Name, ci)).ToArray());

        public string ErrorMessage { get; set; }

        /// <summary>
        /// True whenever CheckName left a message, which also drives the error icon's visibility.
        /// </summary>
        public bool OnError => !string.IsNullOrEmpty(ErrorMessage);

        public System.Collections.ObjectModel.ObservableCollection<InputType> InputTypes => InputType.AllInputTypes;


        /// <summary>
        /// Built once, from the file name of Project.Path only, so a folder name in the path cannot
        /// match a country.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<InvoiceCountry> Countries
        {
            get
            {
                if (_countries != null) return _countries;

                var templateName = Path.GetFileName(Project.Path);
                _countries = new InvoiceCountries().GenerateCountryList(templateName);
                return _countries;
            }
        }

        // Methods

        public CreateProjectControl(WizardControl wizard)
        {
            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // this control's properties.
            ErrorMessage = null;
            Culture = null;

            _wizard = wizard;
            DataContext = this;
            InitializeComponent();

            // Only under this assembly name, a browse control from the connector plugin is
            // embedded. It receives the settings of the first destination of the first output
            // type, or null when there is none.
            if (SystemVariables.AssemblyName == "IPSxForXtract")
            {
                var settings = Project?.OutputTypes != null
                               && Project.OutputTypes.Count > 0
                               && Project.OutputTypes[0].Destinations != null
                               && Project.OutputTypes[0].Destinations.Count > 0
                    ? Project.OutputTypes[0].Destinations[0].Settings
                    : null;

                Control control = null;
                var factory = PluginManager.GetFactory("ConnectorDrareNo");
                if (factory != null)
                {
                    control = factory.CreateUserInterface(settings, "BrowseControl");
                }
                if (control != null)
                {
                    ctlXTract.Children.Add(control);
                }

                // The label and host are shown only when a control was actually created and are
                // collapsed otherwise.
                lblXTract.Visibility = ctlXTract.Visibility = Helper.GetVisibility(control != null, Visibility.Collapsed);
            }

            // Name of the user's default culture, for example "de-DE", which preselects Germany in
            // the country list and de-DE in the culture list.
            var startCulture = Culture.GetUserDefaultCulture().Name;

            _asInput = false;

            // For an invoice project, the input type whose factory name matches the project's
            // input gets a clone of the project's settings, so edits on this page act on a copy
            // rather than the project's own object.
            if (wizard.Project != null && wizard.Project.Invoice)
            {
                if (cbxInputs.ItemsSource != null && wizard.Project.InputType != null)
                {
                    var settings = wizard.Project.InputType.Settings;

                    foreach (InputType inputType in cbxInputs.ItemsSource)
                    {
                        if (inputType.Settings != null && inputType.Settings.Factory.Name == settings.Factory.Name)
                        {
                            inputType.Settings = (Settings)settings.Clone();
                            _asInput = true;
                            break;
                        }
                    }
                }
            }

            // Otherwise, every item whose settings are InputFileSettings gets FilePath pointed at
            // System.InputDirectory. Other settings types are left as they are.
            if (!_asInput && cbxInputs.ItemsSource != null)
            {
                foreach (CyvaTixApi.InputType item in cbxInputs.ItemsSource)
                {
                    var settings = item.Settings as DraneTia.InputFileSettings;
                    settings?.SetOption("FilePath", "System.InputDirectory");
                }
            }

            // The first entries are the fallback. The loops below replace them only when a match
            // is found.
            cbxInputs.SelectedIndex = 0;
            cbxCountries.SelectedIndex = 0;

            foreach (InvoiceCountry item in cbxCountries.Items)
            {
                if (item.Culture == startCulture)
                {
                    cbxCountries.SelectedItem = item;
                    break;
                }
            }

            foreach (Culture item in cbxCulture.Items)
            {
                if (item.Code == startCulture)
                {
                    cbxCulture.SelectedItem = item;
                    break;
                }
            }

            // The source saved by Validate on an earlier run wins over the default when its name
            // matches, ignoring case.
            var preferredSource = UserSettings.Current.PreferredInputSource;
            if (!string.IsNullOrEmpty(preferredSource))
            {
                foreach (var inputType in this.InputTypes)
                {
                    if (inputType.Name.Equals(preferredSource, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.cbxInputs.SelectedItem = inputType;
                        break;
                    }
                }
            }

            // Without a project, the page stops here: no definitions, no summary rows, _guid stays
            // null, and the name is first checked only on LostFocus.
            if (wizard.Project == null) return;

            // The first existing batch and document definitions become the wizard's working
            // definitions.
            if (wizard.Project.Batches.Count > 0)
            {
                wizard.BatchDefinition = wizard.Project.Batches[0];
            }

            if (wizard.Project.Documents.Count > 0)
            {
                wizard.DocumentDefinition = wizard.Project.Documents[0];
            }

            // Summary rows are added in display order. Next fills only name, description and
            // input. The masterdata row starts with an empty caption.
            wizard.Summary.Add(new WizardControlSummaryItem("name", "Name"));
            wizard.Summary.Add(new WizardControlSummaryItem("description", Babl.GetString("DescriptionSimple")));
            wizard.Summary.Add(new WizardControlSummaryItem("input", Babl.GetString("WizardCreateProject")));
            wizard.Summary.Add(new WizardControlSummaryItem("masterdata", ""));
            wizard.Summary.Add(new WizardControlSummaryItem("operations", Babl.GetString("Operations")));
            wizard.Summary.Add(new WizardControlSummaryItem("batchSeparation", Babl.GetString("WizardBatchSeparation")));
            wizard.Summary.Add(new WizardControlSummaryItem("documentSeparation", Babl.GetString("WizardDocumentSeparation")));
            wizard.Summary.Add(new WizardControlSummaryItem("outputFormat", Babl.GetString("OutputFormat")));
            wizard.Summary.Add(new WizardControlSummaryItem("outputDestination", Babl.GetString("OutputDestination")));

            // On this path the country picker is hidden and the culture picker shown.
            lblCountries.Visibility = Visibility.Collapsed;
            cbxCountries.Visibility = Visibility.Collapsed;

            lblCulture.Visibility = Visibility.Visible;
            cbxCulture.Visibility = Visibility.Visible;

            _guid = "";

            var name = Project.Current.DisplayName;
            // For a project not created by the wizard, its managed entry is found by exact,
            // case-sensitive name to get its Id. With no match, _guid stays empty.
            if (!Project.Current.WizardBased)
            {
                var allProjects = ManagedProjectServiceFacade.GetAllProjects();

                var project = allProjects?.FirstOrDefault(p => p.Name.Equals(name));

                if (project != null)
                {
                    _guid = project.Id.ToString();
                }
            }

            // Every project opened here gets StrictIndexEvaluation set to "Yes". The
            // UpdateControls call then runs the first name check and fixes _initialName.
            _wizard.Project.SetParameter("StrictIndexEvaluation", "Yes");
            UpdateControls();
        }
        private void txtName_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Returns null for a valid name, otherwise a localized message. Checks run in order:
        /// empty, leading or trailing whitespace, dots only ("..." becomes "" and gives
        /// InvalidValueError), then duplicates. If no project list can be loaded, the name is
        /// accepted. Duplicates are compared ignoring case and skip the project with _guid, so
        /// "Invoices" next to another project's "invoices" gives ProjectNameExists.
        /// </summary>
        private string CheckName(string name)
        {
            if (string.IsNullOrEmpty(name)) return Babl.GetString("ProjectNameError");
            if (char.IsWhiteSpace(name.First()) || char.IsWhiteSpace(name.Last())) return Babl.GetString("ProjectNameInvalidCharacter");

            if (string.IsNullOrEmpty(name.Replace(".", "")))
                return Babl.GetString("InvalidValueError");

            if (_projects == null)
            {
                _projects = ManagedProjectServiceFacade.GetAllProjects();
            }
            if (_projects == null) return null;

            bool isNameUsed = _projects.Any(project => project.Id.ToString() != _guid && project.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));

            if (!isNameUsed)
                return null;

            return Babl.GetString("ProjectNameExists");
        }

        private void UpdateControls()
        {
            // Validation runs on the first call and then only after the name changes. Projects
            // added by others meanwhile are not noticed for an unchanged name.
            if (_displayName == null || _displayName != Project.DisplayName)
            {
                var errorMessage = CheckName(Project.DisplayName);
                _isValid = errorMessage == null;
                ErrorMessage = errorMessage;
                this.imgNameInvalid.ToolTip = errorMessage;
                this.imgNameInvalid.Visibility = OnError ? Visibility.Visible : Visibility.Collapsed;
            }

            _displayName = Project.DisplayName;

            // Only the first observed name is kept, which is the name before any edit on this
            // page.
            if (_initialName == null) _initialName = _displayName;
        }

        /// <summary>
        /// Fails only when no InputType is selected. Otherwise it resets FilePath unless _asInput
        /// is set, refreshes the three summary rows that exist, and registers input settings for
        /// file and scan plugins and for a fixed set of online storage display names.
        /// </summary>
        public override bool Next()
        {
            InputType inputType = null;

            if (cbxInputs.SelectedItem != null)
            {
                inputType = cbxInputs.SelectedItem as InputType;
            }

            if (inputType == null) return false;

            if (inputType.Settings != null && !_asInput)
            {
                inputType.Settings.SetOption("FilePath", "System.InputDirectory");
            }

            if (_wizard.FindSummaryItem("name") != null)
            {
                _wizard.FindSummaryItem("name").Values.Clear();
                _wizard.FindSummaryItem("name").Values.Add(Project.DisplayName);
            }

            if (_wizard.FindSummaryItem("description") != null)
            {
                _wizard.FindSummaryItem("description").Values.Clear();
                _wizard.FindSummaryItem("description").Values.Add(Project.Properties.Description);
            }

            if (_wizard.FindSummaryItem("input") != null)
            {
                _wizard.FindSummaryItem("input").Values.Clear();
                _wizard.FindSummaryItem("input").Values.Add(inputType.DisplayName);
            }

            // Both branches pass true to AddInputTypeSettings. Input types that fall in neither
            // group are not registered by this method.
            if (inputType.Plugin.Equals("InputFile", StringComparison.InvariantCultureIgnoreCase) || inputType.Plugin.StartsWith("InputScan", StringComparison.InvariantCultureIgnoreCase))
            {
                _wizard.AddInputTypeSettings(inputType, true);
            }

            if (inputType.DisplayName.Equals("Box", StringComparison.InvariantCultureIgnoreCase) ||
                inputType.DisplayName.Equals("Box.Net", StringComparison.InvariantCultureIgnoreCase) ||
                inputType.DisplayName.Equals("DropBox", StringComparison.InvariantCultureIgnoreCase) ||
                inputType.DisplayName.Equals("GoogleDocs", StringComparison.InvariantCultureIgnoreCase) ||
                inputType.DisplayName.Equals("GoogleDrive", StringComparison.InvariantCultureIgnoreCase) ||
                inputType.DisplayName.Equals("Google Drive", StringComparison.InvariantCultureIgnoreCase) ||
                inputType.DisplayName.Equals("OneDrive", StringComparison.InvariantCultureIgnoreCase) ||
                inputType.DisplayName.Equals("SkyDrive", StringComparison.InvariantCultureIgnoreCase) ||
                inputType.DisplayName.Equals("SharePoint", StringComparison.InvariantCultureIgnoreCase) ||
                inputType.DisplayName.Equals("SharePoint365", StringComparison.InvariantCultureIgnoreCase))
            {
                _wizard.AddInputTypeSettings(inputType, true);
            }

            return true;
        }

        public override bool IsValid()
        {
            return _isValid;
        }

        /// <summary>
        /// Every field built here is read-only, with its value given as a string expression in the
        /// wizard's culture.
        /// </summary>
        private FieldDescriptor AddField(string name, string value, bool overwrite = false)
        {
            return new FieldDescriptor(name, _wizard.Culture)
            {
                Formula = new StringExpression(value),
                Overwrite = overwrite,
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Replaces all fields with four, in this order: ID, which may be overwritten, then date,
        /// time and user name. Date and time use the page's selected Culture, so for en-US the date
        /// formula is String(Now, "M/d/yyyy"). Culture must therefore be non-null when this runs.
        /// </summary>
        private void AddFields(FieldDescriptorCollection fields, string field)
        {
            fields.Clear();

            fields.Insert(0, AddField("ID", field, true));

            fields.Insert(1, AddField(Babl.GetString("Date"), $"String(Now, \"{Culture.Info.DateTimeFormat.ShortDatePattern}\")"));
            fields.Insert(2, AddField(Babl.GetString("Time"), $"String(Now, \"{Culture.Info.DateTimeFormat.ShortTimePattern}\")"));
            fields.Insert(3, AddField(Babl.GetString("User"), "System.WindowsUserName"));
        }

        /// <summary>
        /// Renames the definition from the given resource key and resets its fields. A parent is
        /// attached only when the definition has none, so an existing link is kept.
        /// </summary>
        private void Update(IndexingDefinition definition, string babl, string field, IHierarchicalData parent)
        {
            definition.DisplayName = Babl.GetString(babl);
            AddFields(definition.Fields, field);

            if (definition.Fields.Count < 1)
            {
                definition.Fields.Add(new FieldDescriptor("Field1", _wizard.Culture));
            }

            if (definition.Parent == null)
            {
                definition.Parent = parent;
            }
        }

        /// <summary>
        /// Applies the page's choices to the project and always returns true. The culture must be
        /// set before the field loops, which read its code.
        /// </summary>
        public override bool Validate()
        {
            // Each batch field, each document field and each direct child of a document field gets
            // its own new Culture built from the project culture's code.
            _wizard.Project.Culture = Culture;
            if (!Project.Current.WizardBased)
            {
                // A rename is detected by comparing the last checked name with the first one. The
                // event carries _guid, which is empty when no managed project matched.
                if (_displayName != _initialName)
                {
                    GlobalContext.SendEvent("RenameProject", _guid);
                }
            }

            if (_wizard.BatchDefinition != null)
            foreach (var item in _wizard.BatchDefinition.Fields)
            {
                item.Culture = new Culture(_wizard.Project.Culture.Code);
            }
            
            if (_wizard.DocumentDefinition != null)
            foreach (var item in _wizard.DocumentDefinition.Fields)
            {
                item.Culture = new Culture(_wizard.Project.Culture.Code);
                if (item.Children.Count >= 1) {
                    foreach (FieldDescriptor child in item.Children)
                    {
                        child.Culture = new Culture(_wizard.Project.Culture.Code);
                    }
                }
            }

            if (SystemVariables.AssemblyName == "IPSxForXtract")
            {
                // Under this assembly, the existing or a new definition is marked default and
                // reset to the standard fields. A newly created one is linked to the project's
                // collection through Parent but not stored back on the wizard.
                var batchDefinition = _wizard.BatchDefinition ?? new BatchDefinition();
                batchDefinition.IsDefault = true;
                Update(batchDefinition, "Batch", "Batch.Counter", Project.Batches);

                var documentDefinition = _wizard.DocumentDefinition ?? new DocumentDefinition();
                documentDefinition.IsDefault = true;
                Update(documentDefinition, "Document", "Document.Counter", Project.Documents);
            }

            if (_wizard.OutputType != null)
            {
                _wizard.OutputType.DisplayName = Babl.GetString("Output");
            }

            // With no input type there is nothing more to store, and the preferred source is not
            // updated.
            if (_wizard.Project.InputType == null) return true;

            // Saved so the constructor preselects this source on the next run.
            UserSettings.Current.PreferredInputSource = _wizard.Project.InputType.Name;

            // The selected input type replaces the first slot, or is added when the list is empty,
            // so it always ends up at index 0.
            if (_wizard.Project.InputTypes.Count > 0)
            {
                _wizard.Project.InputTypes[0] = _wizard.Project.InputType;
                return true;
            }

            _wizard.Project.InputTypes.Add(_wizard.Project.InputType);
            return true;
        }
    }

    /// <summary>
    /// Immutable country entry: a three-letter code, a display name, the name matched against
    /// template file names, and the culture name used for preselection.
    /// </summary>
    public class InvoiceCountry
    {
        public string Code { get; }

        public string Name { get; }

        public string DefinitionName { get; }

        public string Culture { get; }

        public InvoiceCountry(string code, string name, string definitionName, string culture)
        {
            Code = code;
            Name = name;
            DefinitionName = definitionName;
            Culture = culture;
        }
    }

    /// <summary>
    /// Builds the invoice country list for one template file name into a single collection.
    /// </summary>
    internal class InvoiceCountries
    {
        /// <summary>
        /// True by default. Under a default template, countries flagged as having their own
        /// template are then left out.
        /// </summary>
        public bool FilterSpecificCountries { get; set; }

        private readonly System.Collections.ObjectModel.ObservableCollection<InvoiceCountry> _countries = new System.Collections.ObjectModel.ObservableCollection<InvoiceCountry>();

        public InvoiceCountries()
        {
            this.FilterSpecificCountries = true;
        }

        /// <summary>
        /// Adds to the same collection on every call, so a second call on one instance adds every
        /// matching entry again. Order follows the calls below.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<InvoiceCountry> GenerateCountryList(string templateName)
        {
            AddCountry(templateName, false, new InvoiceCountry(code: "AUT", name: "Austria", definitionName: "Austria", culture: "de-AT"));
            AddCountry(templateName, true, new InvoiceCountry(code: "AUS", name: "Australia", definitionName: "Australia", culture: "en-AU"));
            AddCountry(templateName, false, new InvoiceCountry(code: "BEL", name: "Belgium (French)", definitionName: "Belgium", culture: "fr-BE"));
            AddCountry(templateName, false, new InvoiceCountry(code: "BEL", name: "Belgium (Dutch)", definitionName: "Belgium", culture: "nl-BE"));
            AddCountry(templateName, true, new InvoiceCountry(code: "FRA", name: "France", definitionName: "France", culture: "fr-FR"));
            AddCountry(templateName, true, new InvoiceCountry(code: "DEU", name: "Germany", definitionName: "Germany", culture: "de-DE"));
            AddCountry(templateName, false, new InvoiceCountry(code: "ITA", name: "Italy", definitionName: "Italy", culture: "it-IT"));
            AddCountry(templateName, false, new InvoiceCountry(code: "NLD", name: "Netherlands", definitionName: "Netherlands", culture: "nl-NL"));
            AddCountry(templateName, false, new InvoiceCountry(code: "GBR", name: "United Kingdom", definitionName: "UK", culture: "en-GB"));
            AddCountry(templateName, true, new InvoiceCountry(code: "USA", name: "United States", definitionName: "US", culture: "en-US"));
            AddCountry(templateName, false, new InvoiceCountry(code: "ESP", name: "Spain", definitionName: "Spain", culture: "es-ES"));
            AddCountry(templateName, true, new InvoiceCountry(code: "CHE", name: "Switzerland (French)", definitionName: "Switzerland", culture: "fr-CH"));
            AddCountry(templateName, true, new InvoiceCountry(code: "CHE", name: "Switzerland (German)", definitionName: "Switzerland", culture: "de-CH"));
            AddCountry(templateName, true, new InvoiceCountry(code: "CHE", name: "Switzerland (Italian)", definitionName: "Switzerland", culture: "it-CH"));
            AddCountry(templateName, true, new InvoiceCountry(code: "NOR", name: "Norway (Bokmål)", definitionName: "Norway", culture: "nb-NO"));
            AddCountry(templateName, true, new InvoiceCountry(code: "NOR", name: "Norway (Nynorsk)", definitionName: "Norway", culture: "nn-NO"));
            AddCountry(templateName, false, new InvoiceCountry(code: "LUX", name: "Luxembourg (French)", definitionName: "Luxembourg", culture: "fr-LU"));
            AddCountry(templateName, false, new InvoiceCountry(code: "LUX", name: "Luxembourg (German)", definitionName: "Luxembourg", culture: "de-LU"));
            AddCountry(templateName, true, new InvoiceCountry(code: "DNK", name: "Denmark", definitionName: "Denmark", culture: "da-DK"));

            return _countries;
        }

        /// <summary>
        /// Under a default template, only entries without their own template are added while
        /// filtering is on; for example, Austria is added and Germany is skipped. Otherwise an
        /// entry is added when its DefinitionName appears in the template name, case-sensitive; for
        /// example, "Invoice_Germany" adds only Germany, and "Belgium" adds both Belgian entries.
        /// </summary>
        private void AddCountry(string selectedTemplate, bool hasSpecificTemplate, InvoiceCountry country)
        {
            if (IsDefaultInvoiceTemplate(selectedTemplate))
            {
                if (!hasSpecificTemplate || !this.FilterSpecificCountries)
                {
                    this._countries.Add(country);
                }
            }
            else
            {
                // selectedTemplate cannot be null here, because null is treated as a default
                // template.
                if (selectedTemplate.IndexOf(country.DefinitionName, StringComparison.Ordinal) >= 0)
                {
                    this._countries.Add(country);
                }
            }
        }

        /// <summary>
        /// A name counts as default when it is null or empty, equals "invoice" ignoring case, or
        /// contains default, standard, common or generic anywhere. So "Generic_Invoice" is default,
        /// while "invoice.xml" is not, because the extension breaks the equality test.
        /// </summary>
        private static bool IsDefaultInvoiceTemplate(string name)
        {
            name = name?.ToLower();

            return string.IsNullOrEmpty(name) || name == "invoice" || new[] { "default", "standard", "common", "generic" }.Any(name.Contains);
        }
    }
}
