/*
 * Lists document definitions and adds new ones. Assigning DocumentDefinitions subscribes to each
 * definition's PropertyChanged. When a definition's CurrentImage changes, the property is cleared
 * and set to that definition's Parent so bindings reload. Double-clicking a row selects that
 * definition in the designer. The AddDocumentType command and the menu item create a definition
 * and then call Refactor.
 */
using System;
using System.ComponentModel;
using System.Windows;
using RenvaVel;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for DocumentDefinitionsProperties.xaml
    /// </summary>
    public partial class DocumentDefinitionsProperties : System.Windows.Controls.UserControl
    {
        public static readonly DependencyProperty DocumentDefinitionsProperty = DependencyProperty.Register("DocumentDefinitions", typeof(DocumentDefinitionCollection), typeof(DocumentDefinitionsProperties));

        /// <summary>
        /// Static, so each new instance replaces the list held by the one before.
        /// </summary>
        public static System.Windows.Controls.ListView CurrentListView
        {
            get;
            private set;
        }

        public DocumentDefinitionsProperties()
        {
            DataContext = this;
            InitializeComponent();
            CurrentListView = lst;

            CommandBindings.Add(new System.Windows.Input.CommandBinding(Commands.AddDocumentType.Command, Add_Click));
        }
        public DocumentDefinitionCollection DocumentDefinitions
        {
            get
            {
                return (DocumentDefinitionCollection)GetValue(DocumentDefinitionsProperty);
            }
            set
            {
                SetValue(DocumentDefinitionsProperty, value);
                if (value == null) return;
                // Only definitions present at assignment time are subscribed.
                foreach (DocumentDefinition dd in value)
                    dd.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);

            }
        }


        void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!e.PropertyName.Equals("CurrentImage"))
                return;

            // Setting null first makes the next SetValue a real change even when Parent is the
            // same collection, so bindings refresh.
            SetValue(DocumentDefinitionsProperty, null);
            DocumentDefinition asImageDef = sender as DocumentDefinition;
            if (asImageDef != null)
                SetValue(DocumentDefinitionsProperty, asImageDef.Parent);
        }

        private void lst_PreviewMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (lst.SelectedItem != null)
                DesignerHelper.SelectItem(lst.SelectedItem as DocumentDefinition);
        }

        void Add_Click(object sender, RoutedEventArgs e)
        {
            // The collection is passed to the constructor and the new object is not kept here.
            new DocumentDefinition(DocumentDefinitions);
            Project.Current.Refactor();
        }
    }
}
