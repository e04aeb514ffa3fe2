/*
 * Lists the current project's batch definitions with the first one preselected. Validate stores
 * the chosen definition on the wizard. Depending on the wizard flow, it then records the
 * definition's display name as the "type" option, makes the wizard's expression its condition, or
 * appends a Batch.Type test to that expression. Two fields remember what this page added, so
 * revisiting the page swaps that test instead of stacking another.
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
    ///     Interaction logic for SelectBatchControl.xaml
    /// </summary>
    public partial class SelectBatchControl : WizardPageControl
    {
        readonly WizardControl _wizard;
        /// <summary>
        /// This is the expression text as it stood before this page appended its test.
        /// </summary>
        string _baseExpression;
        /// <summary>
        /// This is the full expression this page last wrote back, including the appended test.
        /// </summary>
        string _appliedExpression;

        /// <summary>
        /// Returns null when no project is open, and a null ItemsSource leaves the list empty.
        /// </summary>
        private static BatchDefinitionCollection Batches
        {
            get
            {
                if (Project.Current == null)
                {
                    return null;
                }

                return Project.Current.Batches;
            }
        }

        public SelectBatchControl(WizardControl wizard)
        {
            _wizard = wizard;
            DataContext = this;

            InitializeComponent();
            lstBatches.ItemsSource = Batches;
            // On an empty list nothing gets selected, so IsValid and Validate return false.
            lstBatches.SelectedIndex = 0;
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
            // This stays true until the last page; with 4 pages, Step 0 to 2 gives true and Step 3
            // gives false.
            return _wizard.Step < _wizard.Pages.Count - 1;
        }

        public override bool IsValid()
        {
            if (Project.Current == null)
            {
                return false;
            }

            return lstBatches.SelectedItem != null;
        }

        public override bool Validate()
        {
            if (Project.Current == null)
            {
                return false;
            }

            if (lstBatches.SelectedItem == null)
            {
                return false;
            }

            _wizard.BatchDefinition = lstBatches.SelectedItem as BatchDefinition;

            if (_wizard.BatchDefinition == null)
            {
                return false;
            }

            if (_wizard.Flow == WizardFlow.addCustomBatchSeparation || _wizard.Flow == WizardFlow.addCustomBatchIdentification)
            {
                _wizard.Settings.SetOption("type", _wizard.BatchDefinition.DisplayName);
            }

            // The custom flows have already recorded their option, so no expression needs changing
            // here.
            if (_wizard.ExpressionBase == null)
            {
                return true;
            }

            if (_wizard.Flow == WizardFlow.zoneOperation)
            {
                // If the expression base is not a BooleanExpression, the as cast assigns null as
                // the condition.
                _wizard.BatchDefinition.Condition = _wizard.ExpressionBase as BooleanExpression;
                return true;
            }

            // Joins with " && " only when an earlier term exists, e.g. an empty expression becomes
            // Batch.Type == "Invoices" and a non-empty one gains && Batch.Type == "Invoices".
            // Going back and Next again replaces the test this page appended last time.
            string expression = _wizard.ExpressionBase.Expression;
            if (_appliedExpression != null && expression == _appliedExpression)
            {
                expression = _baseExpression;
            }
            // Example: with base A and applied A && Batch.Type == "X", an unchanged expression
            // reverts to A before the new test is added; if the text was edited since, the edited
            // text becomes the new base.
            _baseExpression = expression;
            if (!String.IsNullOrEmpty(expression))
            {
                expression += " && ";
            }

            expression += "Batch.Type == \"" + _wizard.BatchDefinition.DisplayName + "\"";
            _wizard.ExpressionBase.Expression = _appliedExpression = expression;
            return true;
        }
    }
}
