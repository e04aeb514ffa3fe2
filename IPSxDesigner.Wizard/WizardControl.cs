using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using IPSxCore;
using RenvaVel;
using CyvaTixApi;
using InputType = CyvaTixApi.InputType;

namespace IPSxDesigner
{
    /// <summary>
    /// The designer's wizard: its pages are gone through with Back, Next and Finish. A page loads
    /// when it is shown and is validated and saved when left forward; Finish saves the page shown
    /// and closes with true, Cancel cancels every page. A wizard opened on a plug-in's input type,
    /// output destination or data source gets that plug-in's own pages from its factory.
    /// </summary>
    public partial class WizardControl : UserControl
    {
        // The connector targets whose wizard has a database (library, vault) and an object class page.
        static readonly string[] DatabaseTargets = { "SharePoint365", "LanvaLio", "EasyDocuments", "TorroVan", "TorroVan10", "CMIS", "FileNet", "ODBC", "SharePoint", "WorkSite", "IRISDocumentServer", "MFiles" };
        static readonly string[] ClassTargets = { "CMIS", "MFiles", "FileNet" };

        Window _window;
        int _step = -1;

        public static XmlWriterSettings XmlWriterSettings { get; } = new XmlWriterSettings { Indent = true };

        public ObservableCollection<WizardPage> Pages { get; } = new ObservableCollection<WizardPage>();

        public List<WizardControlSummaryItem> Summary { get; } = new List<WizardControlSummaryItem>();

        public WizardFlow Flow { get; set; }

        /// <summary>The index of the page shown.</summary>
        public int Step => _step;

        public bool HasPages => Pages.Count > 0;

        public Settings Settings { get; set; }

        public InputType InputType { get; set; }

        public OutputDestination OutputDestination { get; set; }

        public DataSourceType DataSourceType { get; set; }

        public Project Project { get; set; } = Project.Current;

        public WizardControl()
        {
            InitializeComponent();
            CommandBindings.Add(new CommandBinding(System.Windows.Input.NavigationCommands.BrowseBack, (s, e) => Show(_step - 1), (s, e) => e.CanExecute = _step > 0));
            CommandBindings.Add(new CommandBinding(System.Windows.Input.NavigationCommands.BrowseForward, (s, e) => OnNext(), (s, e) => e.CanExecute = CanNext()));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Save, (s, e) => OnFinish(), (s, e) => e.CanExecute = CanFinish()));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, (s, e) => OnCancel()));
        }

        /// <summary>The wizard of an input plug-in's settings (create: new settings from its factory).</summary>
        public WizardControl(InputType inputType, bool create) : this()
        {
            Flow = WizardFlow.addInputTypeSettings;
            AddInputTypeSettings(inputType, create);
        }

        /// <summary>The wizard of an output destination's settings (create: new settings from its factory).</summary>
        public WizardControl(OutputDestination destination, bool create) : this()
        {
            Flow = WizardFlow.addOutputTypeDestination;
            AddOutputTypeDestination(destination, create, false);
        }

        /// <summary>The wizard of a data source's settings; its pages follow Flow (set after).</summary>
        public WizardControl(DataSourceType dataSourceType) : this()
        {
            Flow = WizardFlow.editDataSourceDrareNo;
            DataSourceType = dataSourceType;
        }

        /// <summary>The summary's item of that code, in either case (the new-project pages add outputFormat and look up OutputFormat).</summary>
        public WizardControlSummaryItem FindSummaryItem(string code) => Summary.FirstOrDefault(item => string.Equals(item.Code, code, StringComparison.InvariantCultureIgnoreCase));

        public void AddSummaryItem(string code, string value) => FindSummaryItem(code)?.Values.Add(value);

        /// <summary>The input's plug-in pages, after the page shown.</summary>
        public void AddInputTypeSettings(InputType inputType, bool create)
        {
            InputType = inputType;
            if (create || inputType.Settings == null)
                inputType.Settings = PluginManager.CreateSettings(inputType.Plugin);
            Settings = inputType.Settings;
            AddPluginPages(Settings, ConnectorPages(inputType.DisplayName, true));
        }

        /// <summary>
        /// The destination's plug-in pages, after the page shown (next: from a page's Next, where it is the output type's
        /// in place of the one chosen before, unless the page has added it).
        /// </summary>
        public void AddOutputTypeDestination(OutputDestination destination, bool create, bool next)
        {
            if (next && OutputType != null && !OutputType.Destinations.Contains(destination))
            {
                OutputType.Destinations.Remove(OutputDestination);
                OutputType.AddDestination(destination);
            }
            OutputDestination = destination;
            if (create || destination.Settings == null)
                destination.Settings = PluginManager.CreateSettings(destination.Name);
            Settings = destination.Settings;
            AddPluginPages(Settings, ConnectorPages(destination.DisplayName, false));
        }

        /// <summary>
        /// The data source's plug-in pages: with the flags of Flow only those it names (connection,
        /// database, type and class; the data-source choice), else all.
        /// </summary>
        public void AddDataSource(DataSourceType dataSource)
        {
            DataSourceType = dataSource;
            Settings = dataSource.Settings;
            var all = Flow < WizardFlow.Named;
            var names = new List<string>();
            if (all || Flow.HasFlag(WizardFlow.DatabaseAndClass))
                names.AddRange(new[] { "ConnectTo" + Letters(Settings?.RUIName), "DatabaseSelection", "ObjectTypeSelection", "ObjectClassSelection" });
            if (all || Flow.HasFlag(WizardFlow.DataSource))
                names.Add("DataSourceSelection");
            AddPluginPages(Settings, names);
        }

        /// <summary>
        /// A connector target's pages by the name its settings give it: its connection page (the
        /// cloud one for the sign-in targets), the site, database, folder, object type and class
        /// it has, the conflict rule and the field mapping. A page that can't go further ends the
        /// flow there (cloud targets at the conflict rule, the hot folder at its connection).
        /// </summary>
        static IEnumerable<string> ConnectorPages(string name, bool input)
        {
            name = Letters(name);
            yield return "ConnectTo" + name;
            if (name.Equals("SharePoint365", StringComparison.InvariantCultureIgnoreCase))
                yield return "SiteSelection";
            if (DatabaseTargets.Contains(name, StringComparer.InvariantCultureIgnoreCase))
                yield return "DatabaseSelection";
            yield return "FolderSelection2";
            yield return input ? "InputObjectTypeSelection" : "ObjectTypeSelection";
            if (ClassTargets.Contains(name, StringComparer.InvariantCultureIgnoreCase))
                yield return "ObjectClassSelection";
            yield return "ConflictBehavior";
            yield return "FieldsSelection";
        }

        static string Letters(string name) => new string((name ?? "").Where(char.IsLetterOrDigit).ToArray());

        /// <summary>
        /// Puts the factory's pages of those names (named by them) right after the one shown, in place
        /// of the plug-in pages there; the pages the flow put after it follow them. A name it has
        /// no wizard page for is left out (a connection page then falls back to the cloud sign-in page),
        /// and so is one it answers with a page of a type already put (a factory with one page for all
        /// names gives it once).
        /// </summary>
        void AddPluginPages(Settings settings, IEnumerable<string> names)
        {
            while (Pages.Count > _step + 1 && Pages[_step + 1].Name != null)
                Pages.RemoveAt(_step + 1);
            var factory = settings?.Factory;
            if (factory == null)
                return;
            var at = _step + 1;
            var types = new HashSet<Type>();
            foreach (var name in names)
            {
                var page = factory.CreateUserInterface(settings, name) as WizardPageControl;
                if (page == null && name.StartsWith("ConnectTo") && at == _step + 1)
                    page = factory.CreateUserInterface(settings, "ConnectToCloud") as WizardPageControl;
                if (page != null && types.Add(page.GetType()))
                    Pages.Insert(at++, new WizardPage(page, page.GetDescription(), settings.DisplayName) { Name = name });
            }
        }

        /// <summary>Shows the wizard as a dialog of that size; true when it was finished.</summary>
        public bool? ShowDialog(int width, int height, Window owner = null)
        {
            _window = new Window
            {
                Content = this,
                Width = width,
                Height = height,
                Title = Settings?.DisplayName ?? "",
                Owner = owner ?? Application.Current?.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            if (!HasPages)
                CreatePages?.Invoke(this);
            if (HasPages)
                Show(0);
            else if (DataSourceType != null)
            {
                AddDataSource(DataSourceType);
                Show(0);
            }
            return _window.ShowDialog();
        }

        /// <summary>Loads and shows a page; a load that fails shows its error and stays on it.</summary>
        void Show(int step)
        {
            if (step < 0 || step >= Pages.Count)
                return;
            _step = step;
            var page = Pages[step];
            txtError.Text = page.Load(Dispatcher, out var error) ? "" : error ?? "";
            txtTitle.Text = page.Title;
            txtDescription.Text = page.Description;
            ctlPage.Content = page.Control;
            page.SetFocus();
            CommandManager.InvalidateRequerySuggested();
        }

        bool Leave(WizardPage page)
        {
            page.Validate();
            if (!page.Next())
                return false;
            if (page.Save(Dispatcher, out var error))
                return true;
            txtError.Text = error ?? "";
            return false;
        }

        // The designer's choice page adds the pages of what is chosen when it is left (its Next), so
        // until then no page follows it; so do the output type's destination page (the destination's
        // plug-in pages), in the output type's flows the last page that is not a plug-in's (named), and
        // the add-input page (the input's plug-in pages). Other wizards leave Flow at choice (its default) too.
        bool CanNext() => _step >= 0 && (_step + 1 < Pages.Count || FromDesigner && Flow == WizardFlow.choice
            || Flow is WizardFlow.addOutputType or WizardFlow.addOutputTypeDestination or WizardFlow.addInputType && Pages[_step].Name == null) && Pages[_step].IsValid() && Pages[_step].CanNext();

        bool CanFinish() => _step >= 0 && Pages[_step].IsValid() && Pages[_step].CanFinish();

        /// <summary>Leaves the page shown forward: validated, its Next and Save, then the next page.</summary>
        public void OnNext()
        {
            if (_step >= 0 && Leave(Pages[_step]))
                Show(_step + 1);
        }

        void OnFinish()
        {
            if (Leave(Pages[_step]))
            {
                Closing?.Invoke(this, true);
                _window.DialogResult = true;
            }
        }

        void OnCancel()
        {
            foreach (var page in Pages)
                page.Cancel();
            Closing?.Invoke(this, false);
            _window.DialogResult = false;
        }
    }
}
