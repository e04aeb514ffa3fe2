/*
 * Shows a page definition collection in a list, exposed through the Pages dependency property.
 * Double-clicking a row opens that page in the designer, and the AddPageType command starts the
 * add-page wizard on the same collection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFLocalizeExtension.Engine;
using RenvaVel;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for PagesProperties.xaml
    /// </summary>
    public partial class PagesProperties : UserControl
    {
        /// <summary>
        /// Esponiamo il listview che contiene la lista delle pagine
        /// </summary>
        public static ListView CurrentListView { get; private set; }

        public static readonly DependencyProperty PagesProperty =
            DependencyProperty.Register("Pages", typeof(CyvaTixApi.PageDefinitionCollection), typeof(PagesProperties));

        public CyvaTixApi.PageDefinitionCollection Pages
        {
            get { return (CyvaTixApi.PageDefinitionCollection)base.GetValue(PagesProperty); }
            set { base.SetValue(PagesProperty, value); }
        }

        public PagesProperties()
        {
            // The control is its own data context, so the XAML can bind straight to Pages.
            this.DataContext = this;
            InitializeComponent();
            CurrentListView = this.lst;

            this.CommandBindings.Add(new CommandBinding(Commands.AddPageType.Command, Add_Click));
        }

        private void lst_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (lst.SelectedItem != null)
            {
                // An item that is not a PageDefinition reaches SelectItem as null through the as
                // cast.
                DesignerHelper.SelectItem(lst.SelectedItem as CyvaTixApi.PageDefinition);
            }
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            WizardControl wizard = new WizardControl();
            // The wizard receives the bound collection itself, not a copy.
            wizard.Initialize(WizardFlow.addPageType, this.Pages);
            wizard.ShowDialog(800, 660, null);
        }
    }
}
