/*
 * Shows the read-only summary page of the project wizard, listing the project name and the items
 * that earlier pages stored under fixed codes. Each row's label and value are collapsed when its
 * item is missing or has no values. Operations are shown as one text line per value. The output
 * rows are hidden for one specific assembly name. The view is rebuilt in the constructor and again
 * each time the page receives focus.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using CyvaTixApi;
using IPSxCore;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for CreateProjectSummaryControl.xaml
    /// </summary>
    public partial class CreateProjectSummaryControl : WizardPageControl
    {   // ------------------------------------------------------------------------------
        #region Fields

        /// <summary>
        /// The wizard supplies both the project and the summary items read here.
        /// </summary>
        private readonly WizardControl _wizard;

        #endregion
        // ------------------------------------------------------------------------------
        #region Properties

        public Project Project => _wizard.Project;

        #endregion
        // ------------------------------------------------------------------------------
        #region CreateProjectSummaryControl

        public CreateProjectSummaryControl(WizardControl wizard)
        {   _wizard = wizard;
            DataContext = this;

            InitializeComponent();

            UpdateControls();
        }

        #endregion
        // ------------------------------------------------------------------------------
        #region Helper functions

        private void Set(string code, ContentControl label, TextBlock value)
        {   Visibility visible = Visibility.Collapsed;
            // Only the first value of an item is shown; the label text comes from the item's own
            // name, not from the code.
            WizardControlSummaryItem item = _wizard.FindSummaryItem(code);
            if (item != null && item.Values.Count > 0)
            {   label.Content = item.Name;
                value.Text = item.Values[0];
                visible = Visibility.Visible;
            }
            // Label and value share one visibility, so a row is either fully shown or fully
            // collapsed.
            label.Visibility = value.Visibility = visible;
        }

        #endregion
        // ------------------------------------------------------------------------------
        #region Helper functions

        private void UpdateControls()
        {   tblName.Text = Project.DisplayName;

            Set("input",                lblInput,                tblInput);
            // --------------
            Visibility visible = Visibility.Collapsed;
            // Unlike the single-value rows, the operations item lists every value, and the panel
            // is cleared first so a refresh does not duplicate entries.
            WizardControlSummaryItem item = _wizard.FindSummaryItem("operations");
            if (item != null && item.Values.Count > 0)
            {   pnlOperations.Children.Clear();
                foreach (string operation in item.Values)
                {   TextBlock entry = new TextBlock { Text = operation };
                    pnlOperations.Children.Add(entry);
                }
                lblOperations.Content = item.Name;
                visible = Visibility.Visible;
            }
            lblOperations.Visibility = pnlOperations.Visibility = visible;
            // --------------
            Set("batchSeparation",      lblBatchSeparation,      tblBatchSeparation);
            Set("documentSeparation",   lblDocumentSeparation,   tblDocumentSeparation);

            // For this assembly name the output format and destination rows stay collapsed
            // whatever the summary items contain.
            if (SystemVariables.AssemblyName == "IPSxForXtract")
            {   lblOutputFormat.Visibility      = Visibility.Collapsed;
                tblOutputFormat.Visibility      = Visibility.Collapsed;
                lblOutputDestination.Visibility = Visibility.Collapsed;
                tblOutputDestination.Visibility = Visibility.Collapsed;
            }
            else
            {   Set("outputFormat",     lblOutputFormat,     tblOutputFormat);
                Set("outputDestination",lblOutputDestination,tblOutputDestination);
            }
        }


        #endregion
        // ------------------------------------------------------------------------------
        #region WizardPageControl - Overrides

        public override bool CanNext()
        {   return false;
        }

        /// <summary>
        /// Earlier pages can change the summary items, so the view is rebuilt whenever the page
        /// gets focus.
        /// </summary>
        public override void SetFocus()
        {   UpdateControls();
        }
        #endregion
    }
}
