/*
 * Lists a project's batch definitions in a ListView. Assigning the collection subscribes to each
 * definition's PropertyChanged, so a CurrentImage change rebinds the whole list. Double-clicking
 * an entry selects it in the designer. The CreateBatchType command builds a new definition for the
 * collection and refactors the project.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IPSxCore;
using CyvaTixApi;

using CMD = RenvaVel.Commands;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for BatchDefinitionsProperties.xaml
    /// </summary>
    public partial class BatchDefinitionsProperties : UserControl
    {
        public static readonly DependencyProperty BatchDefinitionsProperty = DependencyProperty.Register("BatchDefinitions", typeof(BatchDefinitionCollection), typeof(BatchDefinitionsProperties));

        /// <summary>
        /// Replaced by every new instance, so it refers to the list of the most recently
        /// constructed control.
        /// </summary>
        public static ListView CurrentListView
        {
            get;
            private set;
        }

        public BatchDefinitionsProperties()
        {
            DataContext = this;
            InitializeComponent();
            CurrentListView = lst;
            // The command binding lets this control handle the create command while focus is
            // inside it.
            CommandBindings.Add(new CommandBinding(CMD.CreateBatchType.Command, Add_Click));
        }

        public BatchDefinitionCollection BatchDefinitions
        {
            get { return (BatchDefinitionCollection)GetValue(BatchDefinitionsProperty); }
            set
            {
                SetValue(BatchDefinitionsProperty, value);
                if (value == null)
                    return;

                // Only definitions present at assignment time are subscribed; items added later
                // are not.
                foreach (BatchDefinition bd in value)
                    bd.PropertyChanged += item_PropertyChanged;
            }
        }

        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!e.PropertyName.Equals("CurrentImage"))
                return;

            // Reassigning the same collection would not notify the bindings, so the value goes
            // through null first; if the sender is not a BatchDefinition the property stays null.
            SetValue(BatchDefinitionsProperty, null);
            if (sender is BatchDefinition bd)
                SetValue(BatchDefinitionsProperty, bd.Parent); // Force a UI change.
        }

        private void lst_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (lst.SelectedItem != null)
                DesignerHelper.SelectItem(lst.SelectedItem as BatchDefinition);
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // The new definition is not kept here; it receives the collection as its second
            // argument, and then Refactor runs on the current project.
            new BatchDefinition(null, BatchDefinitions);
            Project.Current.Refactor();
        }
    }
}
