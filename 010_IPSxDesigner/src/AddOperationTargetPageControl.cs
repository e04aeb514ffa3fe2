/*
 * Lets the user pick where a chosen operation goes: the project's top-level operations or the
 * operations of one page definition. Pages is built lazily as a flat pre-order list of every page
 * definition. IsValid and Settings read the same AllPages/PageType choice that Validate acts on.
 * Validate then parents the wizard's Settings to the chosen collection, adds ExtractBlank for
 * blank deletions when needed, and reveals the result in the project tree.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddOperationTargetControl.xaml
    /// </summary>
    public partial class AddOperationTargetPageControl
    {
        readonly WizardControl _wizard;
        ObservableCollection<PageDefinition> _pages;
        public ObservableCollection<PageDefinition> Pages
        {
            get
            {
                if (_pages != null)
                    return _pages;

                // _pages is assigned before AddPages runs because AddPages adds through the Pages
                // getter; in the other order every Add would re-enter this getter and recurse.
                _pages = new ObservableCollection<PageDefinition>();
                AddPages();
                return _pages;
            }
        }

        void AddPages()
        {
            if (Project.Current == null)
                return;
            AddPages(Project.Current.Pages);
        }

        void AddPages(PageDefinition page)
        {
            if (page == null)
                return;
            AddPages(page.Pages);
        }

        /// <summary>
        /// Depth-first: each page is added before its children. Top-level pages A and B, where A
        /// has child A1, give A, A1, B.
        /// </summary>
        void AddPages(PageDefinitionCollection pages)
        {
            foreach (var page in pages)
            {
                Pages.Add(page);
                AddPages(page);
            }
        }

        public AddOperationTargetPageControl(WizardControl wizard)
        {
            _wizard = wizard;
            DataContext = this;
            InitializeComponent();
            lstPages.SelectedIndex = 1;
            // The list is hidden when the project has no top-level pages.
            if (Project.Current != null)
                lstPages.Visibility = Project.Current.Pages.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e) => _wizard?.OnNext();

        /// <summary>
        /// Recurses to the outermost page ancestor first, so the tree expands from the top down. It
        /// stops at the first parent that is neither a page definition nor a page collection.
        /// </summary>
        static void Expand(IHierarchicalData item)
        {
            if (item == null)
                return; 
            if(item is PageDefinition || item is PageDefinitionCollection)
            {
                Expand(item.Parent);
                DesignerHelper.ProjectTree.Tree.ExpandItem(item);
            }
        }

        public override bool IsValid()
        {
            if (Project.Current == null)
                return false;

            // IsChecked is a nullable bool, so an indeterminate state counts as unchecked.
            if (AllPages.IsChecked == true)
                return true;

            if (PageType.IsChecked == true)
                return lstPages.SelectedItem != null;

            return false;
        }

        /// <summary>
        /// Mirrors Validate's target choice without expanding the tree or adding ExtractBlank;
        /// returns null when nothing is chosen or no project is open.
        /// </summary>
        public SettingsCollection Settings
        {
            get 
            {
                if(Project.Current == null)
                    return null;

                if (AllPages.IsChecked == true)
                    return Project.Current.Operations;

                if (PageType.IsChecked == true)
                    return (lstPages.SelectedItem as PageDefinition)?.Operations;

                return null;
            }
        }

        /// <summary>
        /// Parents the wizard's Settings under the chosen target. Delete-blank variants are matched
        /// by their blank test (the expression the operation page gives them), so they get the same
        /// ExtractBlank guarantee as on the operation page.
        /// </summary>
        public override bool Validate()
        {
            if (Project.Current == null)
                return false;

            SettingsCollection settings = null;

            if (AllPages.IsChecked == true)
                settings = Project.Current.Operations;

            // This is checked after AllPages, so if both are checked the page target wins.
            if (PageType.IsChecked == true)
            {
                var page = lstPages.SelectedItem as PageDefinition;
                if (page == null)
                    return false;
                
                Expand(page);
                settings = page.Operations;
            }

            // With no target chosen, the method succeeds without parenting the settings.
            if (settings == null)
                return true;

            if (_wizard.Settings?.Name == "Delete")
            {
                var expression = (_wizard.Settings as DraneTia.DeleteSettings)?.Expression?.Expression;
                if (expression == "Page.IsBlank" || expression == "Image.IsBlank")
                {
                    if (!_wizard.CheckExtractBlank(Project.Current.Operations) && !_wizard.CheckExtractBlank(settings))
                        PluginManager.CreateSettings("ExtractBlank").Parent = settings;
                    settings.IsEnabled = true;

                }
            }
          
            // Parenting runs for every operation once a target exists, after the optional
            // ExtractBlank insertion.
            _wizard.Settings.Parent = settings;

            DesignerHelper.ProjectTree.Tree.ExpandItem(settings);
            DesignerHelper.ProjectTree.Tree.SelectItem(_wizard.Settings);
            
            return true;
        }
    }
}
