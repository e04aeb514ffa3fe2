/*
 * Edits one document definition. Assigning DocumentDefinition fills the condition samples and
 * loads the per-type counter, which also publishes the Document.Counters variable. It then binds
 * the name and naming controls and calls Initialize to register naming previews. EndEdit writes
 * the counter back to Core.Context, applies the project culture, updates the definition and forces
 * the name to save. The default-type checkbox clears IsDefault on every other definition in the
 * project.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for DocumentDefinitionProperties.xaml
    /// </summary>
    public partial class DocumentDefinitionProperties : EditableControl
    {
        public static readonly DependencyProperty DocumentDefinitionProperty = DependencyProperty.Register("DocumentDefinition", typeof(DocumentDefinition), typeof(DocumentDefinitionProperties));
        int _counter;

        public DocumentDefinition DocumentDefinition
        {
            get
            {
                return GetValue(DocumentDefinitionProperty) as DocumentDefinition;
            }
            set
            {
                SetValue(DocumentDefinitionProperty, value);
                // A null value is still stored, but no control is rebound.
                if (value == null) return;

                if (Project.Current != null)
                {
                    var expressions = new ObservableCollection<ExpressionSample>();
                    if (Project.Current.ScanFromFiles)
                        expressions.Add(new ExpressionSample(Babl.GetString("VariableInputPageIndex"), "Input.PageIndex == 1"));

                    ExpressionControlEx.AddZones(ref expressions, null);
                    ExpressionControlEx.AddPageTypes(ref expressions);

                    // Clearing first makes AddExpressions run on null instead of the previous
                    // definition's sample list.
                    Condition.Samples = null;
                    Condition.Samples = Condition.Samples.AddExpressions(false, true, true, false, false);
                    // Each Insert(0) puts the sample at the top, so the order flips. For
                    // [PageIndex, zoneA], zoneA ends first and PageIndex second, above the added
                    // expressions.
                    foreach (ExpressionSample es in expressions)
                    {
                        Condition.Samples.Insert(0, es);
                    }

                    // Assigning through the property also sets the project variable and raises the
                    // change notification.
                    Counter = Project.Current.GetCounter(ItemType.Document, value.IndexingType.Name);
                }
                Condition.WizardObject = value;
                txtName.Object = value;
                Naming.Expression = value.IndexingType.Naming;
                Naming.WizardObject = value;
                Initialize(value.DisplayName);
            }
        }

        /// <summary>
        /// Registers Document.Type, Document.Counter and the per-type counter so the naming samples
        /// have values to preview; without a current project only the samples are set.
        /// </summary>
        void Initialize(string name)
        {
            // The name is spliced into the brackets unquoted: "Invoice" gives
            // Document.Counters[Invoice].
            var documentExamples = new ObservableCollection<ExpressionSample>
                {
                    new ExpressionSample("", "Document.Type + \" \" + Document.Counter"),
                    new ExpressionSample("", "Document.Type + \" \" + Document.Counters[" + name + "]")
                };

            Naming.Samples = null;
            Naming.Samples = Naming.Samples.AddExpressions(false, true, true, true, false);
            foreach (ExpressionSample es in documentExamples)
            {
                Naming.Samples.Insert(0, es);
            }

            Naming.DefaultValue = "Document.Type + \" \" + Document.Counter";
            if (Project.Current == null) return;
            Project.Current.SetVariable("Document.Type", name);
            Project.Current.SetVariable("Document.Counter", Project.Current.DocumentCounterValue);
            Project.Current.SetVariable("Document.Counters[" + name + "]", Project.Current.GetCounter(ItemType.Document, name));
        }

        public DocumentDefinitionProperties()
        {
            InitializeComponent();
            DataContext = this;
        }

        public int Counter
        {
            get
            {
                return _counter;
            }
            set
            {
                // Stores the new value before publishing it, so the variable matches the counter.
                _counter = value;
                // The value is stored before the variable is set, so the variable and the Counter
                // binding see the same number.
                Project.Current.SetVariable("Document.Counters[" + DocumentDefinition.DisplayName + "]", _counter);
                OnPropertyChanged("Counter");
            }
        }

        void chxIsDefault_Click(object sender, RoutedEventArgs e)
        {
            if (Project.Current == null)
                return;

            foreach (DocumentDefinition dd in Project.Current.Documents)
            {
                // Equals picks the definition edited here as the one that is not cleared.
                if (!dd.Equals(DocumentDefinition))
                    dd.IsDefault = false;
            }

        }

        /// <summary>
        /// Wired to the variables button's PreviewMouseUp; with OnShowVariables on
        /// PreviewMouseDown, the popup is open only while the button is held.
        /// </summary>
        void OnHideVariables(object sender, MouseButtonEventArgs e)
        {
            popVariables.IsOpen = false;
        }

        void OnShowVariables(object sender, MouseButtonEventArgs e)
        {
            popVariables.DataContext = this;
            popVariables.IsOpen = true;
        }

        public override void EndEdit()
        {
            if (DocumentDefinition == null)
                return;

            // The counter is written to the context before Update, under the indexing type name.
            if (Core.Context != null)
                Core.Context.SetCounter(ItemType.Document, DocumentDefinition.IndexingType.Name, Counter);

            // Updating culture localization
            IPSxGlobal.Instance.ParsingCulture = Project.Current.Culture.Info;
            IPSxGlobal.Instance.FormattingCulture = Project.Current.Culture.Info;

            DocumentDefinition.Update();
            txtName.ForceSave();
        }

    }
}
