namespace IPSxDesigner
{
    using System.Linq;

    /// <summary>The select-once flow the main window opens when that licence has no connector yet.</summary>
    public static class SelectOnceFlow
    {
        /// <summary>
        /// Shows the wizard choosing the one connector of a select-once licence (width by height,
        /// over owner): the connector, then the summary. The chosen connector's id, null when cancelled.
        /// </summary>
        public static string SelectOnce(this WizardControl wizard, int width, int height, System.Windows.Window owner)
        {
            wizard.Flow = WizardFlow.selectOnce;
            wizard.Pages.Add(new WizardPage(new SelectOnceControl(wizard), "WizardSelectOnce"));
            wizard.Pages.Add(new WizardPage(new SelectOnceSummaryControl(wizard), "WizardSelectOnceSummary"));
            return wizard.ShowDialog(width, height, owner) == true ? wizard.FindSummaryItem("selectonceconnector")?.Values.FirstOrDefault() : null;
        }
    }
}
