/*
 * Edits a batch definition's condition, naming expression and field list, with no name box or
 * counter. Assigning BatchDefinition fills the Condition and Naming editors with samples, hands
 * the definition's Fields to the fields editor, and publishes Batch.Type, Batch.Counter and
 * Batch.Counters[...] as project variables. BeginEdit forwards to the fields editor, and EndEdit
 * calls Update on the definition.
 */
using System.Windows;
using System.Windows.Controls;
using IPSxCore;
using CyvaTixApi;
using RenvaVel;

namespace IPSxDesigner
{
    using System.Collections.ObjectModel;
    using Expr = IPSxCore.Expression;

    public partial class BatchFields : EditableControl
    {
        /// <summary>
        /// Bindings write through SetValue directly, so only assignments made in code run the
        /// setter's setup.
        /// </summary>
        public static readonly DependencyProperty BatchDefinitionProperty = DependencyProperty.Register("BatchDefinition", typeof(BatchDefinition), typeof(BatchFields));

        public BatchDefinition BatchDefinition
        {
            get { return GetValue(BatchDefinitionProperty) as BatchDefinition; }
            set
            {
                SetValue(BatchDefinitionProperty, value);
                if (value == null)
                    return;

                if (Project.Current != null)
                {
                    ObservableCollection<ExpressionSample> samples = new ObservableCollection<ExpressionSample>();

                    if (Project.Current.ScanFromFiles)
                        samples.Add(new ExpressionSample("InputFile", "Input.PageIndex == 1"));

                    ExpressionControlEx.AddZones(ref samples);
                    ExpressionControlEx.AddPageTypes(ref samples);

                    // Reset to null so the base expressions are rebuilt for this definition
                    // instead of being added to the previous list.
                    Condition.Samples = null;
                    Condition.Samples = ExpressionExtension.AddExpressions(Condition.Samples);
                    // Inserting at index 0 places these samples before the base expressions, in
                    // reverse order.
                    foreach (ExpressionSample sample in samples)
                        Condition.Samples.Insert(0, sample);
                }

                Condition.WizardObject = value;

                Naming.Expression = value.IndexingType.Naming;
                Naming.WizardObject = value;

                // The fields editor works directly on the definition's own Fields collection.
                Fields.Fields = value.Fields;

                // Unlike the condition samples, Initialize runs even when Project.Current is null.
                Initialize(value.DisplayName);
            }
        }

        private void Initialize(string name)
        {
            ObservableCollection<ExpressionSample> samples = new ObservableCollection<ExpressionSample>();

            samples.Add(new ExpressionSample("", "Batch.Type + \" \" + Batch.Counter"));
            samples.Add(new ExpressionSample("", "Batch.Type + \" \" + Batch.Counters[" + name + "]"));

            Naming.Samples = null;
            Naming.Samples = ExpressionExtension.AddExpressions(Naming.Samples, false, true, true, true, false);
            foreach (ExpressionSample sample in samples)
                Naming.Samples.Insert(0, sample);

            Naming.DefaultValue = "Batch.Type + \" \" + Batch.Counter";

            // Publishing these lets the naming samples be evaluated; for a type named Invoice,
            // Batch.Type becomes Invoice and Batch.Counters[Invoice] gets that type's batch
            // counter.
            Project.Current.SetVariable("Batch.Type", name);
            Project.Current.SetVariable("Batch.Counter", Project.Current.BatchCounterValue);
            Project.Current.SetVariable("Batch.Counters[" + name + "]", Project.Current.GetCounter(ItemType.Batch, name));
        }

        public BatchFields()
        {
            InitializeComponent();
            DataContext = this;
        }

        public override void BeginEdit()
        {
            // The fields editor's edit session starts together with this control's.
            Fields.BeginEdit();
        }

        public override void EndEdit()
        {
            // Without a definition EndEdit does nothing.
            if (BatchDefinition != null)
                BatchDefinition.Update();
        }
    }
}
