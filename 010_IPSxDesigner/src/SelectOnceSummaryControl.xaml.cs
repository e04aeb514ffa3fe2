/*
 * Displays the connector chosen on the previous page by reading the "selectonceconnector" summary
 * entry into a label and a text block. It refreshes when built and again on SetFocus, so returning
 * to the page shows the latest choice.
 */
using System;
using System.Windows;

using RenvaVel;

using IPSxCore;

using CyvaTixApi;

using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    ///     Interaction logic for SelectOnceSummaryControl.xaml
    /// </summary>
    public partial class SelectOnceSummaryControl : WizardPageControl
    {
        private readonly WizardControl _wizard;

        public SelectOnceSummaryControl(WizardControl wizard)
        {
            _wizard = wizard;
            DataContext = this;
            InitializeComponent();
            UpdateControls();
        }

        /// <summary>
        /// Shows the item's name and its second value only when at least two values exist;
        /// otherwise it collapses both controls, for example when no connector has been picked yet.
        /// </summary>
        private void Set(String code, System.Windows.Controls.ContentControl label, System.Windows.Controls.TextBlock value)
        {
            var visibility = Visibility.Collapsed;
            var item = _wizard.FindSummaryItem(code);
            if (item != null && item.Values.Count > 1)
            {
                label.Content = item.Name;
                // Values[0] holds the connector Id and Values[1] holds its display name, so the
                // display name is shown.
                value.Text = item.Values[1];
                visibility = Visibility.Visible;
            }
            label.Visibility = value.Visibility = visibility;
        }

        private void UpdateControls()
        {
            Set("selectonceconnector", lblConnector, tblConnector);
        }

        public override bool CanNext()
        {
            return false;
        }

        /// <summary>
        /// Re-reading the summary on focus picks up a connector changed after this page was built.
        /// </summary>
        public override void SetFocus()
        {
            UpdateControls();
        }
    }
}
