/*
 * Lists the current project's document definitions with the first one preselected. Validate stores
 * the chosen definition on the wizard. Depending on the flow, it then records the definition's
 * display name as the "type" option, makes the wizard's expression its condition, or appends a
 * Document.Type test to that expression. Two fields remember what this page added, so revisiting
 * the page replaces that test rather than stacking a second one.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using RenvaVel;

using IPSxCore;
using IPSxCore.Expression;

using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    ///     Interaction logic for SelectDocumentControl.xaml
    /// </summary>
    public partial class SelectDocumentControl : WizardPageControl
    {
        readonly WizardControl _wizard;
        /// <summary>
        /// This is the expression text as it stood before this page appended its Document.Type
        /// test.
        /// </summary>
        string _baseExpression;
        /// <summary>
        /// This is the full expression this page last wrote to the wizard.
        /// </summary>
        string _appliedExpression;

        /// <summary>
        /// Returns null when no project is open, which leaves the list empty.
        /// </summary>
        private static DocumentDefinitionCollection Documents {
            get {
                if (Project.Current == null) {
                    return null;
                }

                return Project.Current.Documents;
            }
        }

        public SelectDocumentControl(WizardControl wizard)
        {
            _wizard = wizard;
            DataContext = this;

            InitializeComponent();
            lstDocuments.ItemsSource = Documents;
            // With no documents nothing gets selected, so IsValid and Validate return false.
            lstDocuments.SelectedIndex = 0;
        }

        private void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (_wizard != null)
            {
                _wizard.OnNext();
            }
        }

        public override bool CanNext()
        {
            // This stays true until the last page; with 3 pages, Step 0 and 1 give true and Step 2
            // gives false.
            return _wizard.Step < _wizard.Pages.Count - 1;
        }

        public override bool IsValid()
        {
            if (Project.Current == null)
            {
                return false;
            }

            return lstDocuments.SelectedItem != null;
        }

        public override bool Validate()
        {
            if (Project.Current == null)
            {
                return false;
            }

            if (lstDocuments.SelectedItem == null)
            {
                return false;
            }

            _wizard.DocumentDefinition = lstDocuments.SelectedItem as DocumentDefinition;

            if (_wizard.DocumentDefinition == null)
            {
                return false;
            }

            if (_wizard.Flow == WizardFlow.addCustomDocumentSeparation || _wizard.Flow == WizardFlow.addCustomDocumentIdentification)
            {
                _wizard.Settings.SetOption("type", _wizard.DocumentDefinition.DisplayName);
            }
            // The custom flows have already stored their option, so no expression needs changing.
            if (_wizard.ExpressionBase == null)
            {
                return true;
            }

            if (_wizard.Flow == WizardFlow.zoneOperation)
            {
                // If the expression base is not a BooleanExpression, the as cast assigns null as
                // the condition.
                _wizard.DocumentDefinition.Condition = _wizard.ExpressionBase as BooleanExpression;
                return true;
            }

            // Joins with " && " only when an earlier term exists, e.g. an empty expression becomes
            // Document.Type == "Letter" and a non-empty one gains && Document.Type == "Letter".
            // Going back and Next again replaces the test this page appended last time.
            string expression = _wizard.ExpressionBase.Expression;
            if (_appliedExpression != null && expression == _appliedExpression)
            {
                expression = _baseExpression;
            }
            // Example: with base A and applied A && Document.Type == "Letter", an unchanged
            // expression reverts to A before the new test is added; otherwise the current text
            // becomes the base.
            _baseExpression = expression;
            if (!String.IsNullOrEmpty(expression))
            {
                expression += " && ";
            }

            expression += "Document.Type == \"" + _wizard.DocumentDefinition.DisplayName + "\"";
            _wizard.ExpressionBase.Expression = _appliedExpression = expression;
            return true;
        }
    }
}
