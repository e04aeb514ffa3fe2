/*
 * Edits a document definition's naming, condition and field list. Assigning DocumentDefinition
 * fills the condition samples from zones and page types when a project is open. It then binds the
 * naming expression and hands the definition's Fields to the field collection control. Initialize
 * adds naming previews and sets the Document.Type, Document.Counter and per-type counter variables
 * on the current project. BeginEdit forwards to the field control, and EndEdit updates the
 * definition and applies the project culture for parsing and formatting.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for DocumentFields.xaml
    /// </summary>
    public partial class DocumentFields : EditableControl
    {
        public static readonly DependencyProperty DocumentDefinitionProperty = DependencyProperty.Register("DocumentDefinition", typeof(DocumentDefinition), typeof(DocumentFields));

        public DocumentDefinition DocumentDefinition
        {
            get
            {
                // Any stored value that is not a DocumentDefinition reads back as null.
                var documentDefinition = GetValue(DocumentDefinitionProperty);
                if (!(documentDefinition is DocumentDefinition))
                    return null;

                return documentDefinition as DocumentDefinition;
            }
            set
            {
                SetValue(DocumentDefinitionProperty, value);
                // A null value is stored but leaves the bound controls unchanged.
                if (value == null) return;

                if (Project.Current != null)
                {
                    var expressions = new ObservableCollection<ExpressionSample>();
                    if (Project.Current.ScanFromFiles)
                        expressions.Add(new ExpressionSample("InputFile", "Input.PageIndex == 1"));

                    ExpressionControlEx.AddZones(ref expressions, null);
                    ExpressionControlEx.AddPageTypes(ref expressions);

                    // Clearing first makes AddExpressions run on null rather than on the earlier
                    // sample list.
                    Condition.Samples = null;
                    Condition.Samples = Condition.Samples.AddExpressions(false, true, true, false, false);
                    // Inserting each at index 0 reverses them: [InputFile, zone] ends with the
                    // zone sample on top.
                    foreach (ExpressionSample es in expressions)
                    {
                        Condition.Samples.Insert(0, es);
                    }
                }
                Condition.WizardObject = value;
                Naming.Expression = value.IndexingType.Naming;
                Naming.WizardObject = value;
                // The field editor works on the definition's own Fields collection.
                Fields.Fields = value.Fields;
                Initialize(value.DisplayName);
            }
        }

        void Initialize(string name)
        {
            // The name is put into Counters[...] unquoted: "Invoice" gives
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

            // Default naming is the type name, a space, then the shared document counter.
            Naming.DefaultValue = "Document.Type + \" \" + Document.Counter";
            Project.Current.SetVariable("Document.Type", name);
            Project.Current.SetVariable("Document.Counter", Project.Current.DocumentCounterValue);
            Project.Current.SetVariable("Document.Counters[" + name + "]", Project.Current.GetCounter(ItemType.Document, name));
        }

        public DocumentFields()
        {
            InitializeComponent();
            DataContext = this;
        }

        public override void BeginEdit()
        {
            // Only the field control is put into edit mode; the naming and condition controls are
            // not.
            Fields.BeginEdit();
        }

        public override void EndEdit()
        {
            // Update runs only with a definition set, but the culture is set from the project
            // either way.
            if (DocumentDefinition != null)
                DocumentDefinition.Update();

            // Updating culture localization
            IPSxGlobal.Instance.ParsingCulture = Project.Current.Culture.Info;
            IPSxGlobal.Instance.FormattingCulture = Project.Current.Culture.Info;
        }
    }
}
