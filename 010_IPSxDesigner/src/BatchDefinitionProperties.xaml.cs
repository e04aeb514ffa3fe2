/*
 * Edits one batch definition. Assigning BatchDefinition fills the Condition and Naming expression
 * editors with sample expressions and binds the name box and both editors to the definition. It
 * also publishes Batch.Type, Batch.Counter and Batch.Counters[...] as project variables so the
 * samples can be evaluated. Counter mirrors the stored batch counter for the definition's indexing
 * type, and EndEdit writes it back to the core context before updating the definition and saving
 * the name box. The variables popup only opens and closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IPSxCore;
using Expr = IPSxCore.Expression;
using RenvaVel;
using CyvaTixApi;
using System.Collections.ObjectModel;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for BatchDefinitionProperties.xaml
    /// </summary>
    public partial class BatchDefinitionProperties : EditableControl
    {
        /// <summary>
        /// Bindings write through SetValue directly, so only assignments made in code run the setup
        /// in the CLR setter below.
        /// </summary>
        public static readonly DependencyProperty BatchDefinitionProperty = DependencyProperty.Register("BatchDefinition", typeof(BatchDefinition), typeof(BatchDefinitionProperties));
        /// <summary>
        /// Backing value for Counter, loaded from the project's batch counter when a definition is
        /// assigned in code.
        /// </summary>
        private int _counter;

        public BatchDefinition BatchDefinition
        {
            get { return GetValue(BatchDefinitionProperty) as BatchDefinition; }
            set
            {
                SetValue(BatchDefinitionProperty, value);
                // A null definition is stored but leaves the editors as they were.
                if (value == null)
                    return;

                if (Project.Current != null)
                {
                    ObservableCollection<ExpressionSample> samples = new ObservableCollection<ExpressionSample>();

                    if (Project.Current.ScanFromFiles)
                        samples.Add(new ExpressionSample(Babl.GetString("VariableInputPageIndex"), "Input.PageIndex == 1"));

                    ExpressionControlEx.AddZones(ref samples);
                    ExpressionControlEx.AddPageTypes(ref samples);

                    // Samples is cleared first so AddExpressions starts from null rather than from
                    // the previous definition's list.
                    Condition.Samples = null;
                    Condition.Samples = ExpressionExtension.AddExpressions(Condition.Samples);
                    // Each sample is inserted at index 0, so they end up ahead of the base
                    // expressions in reverse of their order in samples.
                    foreach (ExpressionSample sample in samples)
                        Condition.Samples.Insert(0, sample);

                    // Read before the bindings are set; the setter writes it into the variable.
                    Counter = Project.Current.GetCounter(ItemType.Batch, value.IndexingType.Name);
                }

                Condition.WizardObject = value;

                this.txtName.Object = value;

                Naming.Expression = value.IndexingType.Naming;
                Naming.WizardObject = value;

                // Runs after the editors are bound, and also when there is no current project.
                Initialize(value.DisplayName);
            }
        }

        private void Initialize(string name)
        {
            ObservableCollection<ExpressionSample> samples = new ObservableCollection<ExpressionSample>();

            // Example: for a definition named Invoice this reads Batch.Type + " " +
            // Batch.Counters[Invoice], and after the reverse insertion below it is listed first.
            samples.Add(new ExpressionSample("", "Batch.Type + \" \" + Batch.Counter"));
            samples.Add(new ExpressionSample("", "Batch.Type + \" \" + Batch.Counters[" + name + "]"));

            Naming.Samples = null;
            Naming.Samples = ExpressionExtension.AddExpressions(Naming.Samples, false, true, true, true, false);
            foreach (ExpressionSample sample in samples)
                Naming.Samples.Insert(0, sample);

            // The default refers to the shared Batch.Counter, not the per-type counter.
            Naming.DefaultValue = "Batch.Type + \" \" + Batch.Counter";

            // Without a project the naming samples are still set, but no variables are published.
            if (Project.Current == null) return;
            Project.Current.SetVariable("Batch.Type", name);
            Project.Current.SetVariable("Batch.Counter", Project.Current.BatchCounterValue);
            Project.Current.SetVariable("Batch.Counters[" + name + "]", Project.Current.GetCounter(ItemType.Batch, name));
        }

        public BatchDefinitionProperties()
        {
            InitializeComponent();
            DataContext = this;
        }

        /// <summary>
        /// Bound from XAML through DataContext = this; raising PropertyChanged refreshes the view
        /// after code sets it.
        /// </summary>
        public int Counter
        {
            get
            {
                return _counter;
            }
            set
            {
                // Stores the new value under the display name, while EndEdit saves the counter
                // under the indexing type's name.
                _counter = value;
                Project.Current.SetVariable("Batch.Counters[" + BatchDefinition.DisplayName + "]", _counter);
                OnPropertyChanged("Counter");
            }
        }

        private void OnHideVariables(object sender, MouseButtonEventArgs e)
        {
            popVariables.IsOpen = false;
        }

        /// <summary>
        /// The popup gets this control as DataContext each time it opens, so its bindings see the
        /// same properties as the main view.
        /// </summary>
        private void OnShowVariables(object sender, MouseButtonEventArgs e)
        {
            popVariables.DataContext = this;
            popVariables.IsOpen = true;
        }

        public override void EndEdit()
        {
            // With no definition there is nothing to save.
            if (BatchDefinition == null)
                return;

            // The counter is saved only when a core context exists; Update and ForceSave still run
            // without it.
            if (Core.Context != null)
                Core.Context.SetCounter(ItemType.Batch, BatchDefinition.IndexingType.Name, Counter);

            BatchDefinition.Update();
            this.txtName.ForceSave();
        }
    }
}
