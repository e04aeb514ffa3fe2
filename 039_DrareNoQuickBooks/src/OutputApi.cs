/*
 * Adapter over OutputBaseApi: it hands the base a new Config, edits that Config through a setup
 * dialog, and answers signal additions only with a warning.
 */
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.QuickBooks
{
    public class OutputApi : OutputBaseApi
    {
        public OutputApi() : base(new Config())
        {
        }

        public override bool Setup()
        {
            Application.EnableVisualStyles();

            // Returns false before any dialog opens when the base is not initialized.
            if (!IsInitialized()) return false;

            var dlgSetup = new DlgSetup();
            // The cast relies on Config holding the Config given to the base constructor.
            dlgSetup.Init((Config) Config);

            return (dlgSetup.ShowDialog() == DialogResult.OK);
        }

        public override bool AddSignal(string currentType, string currentName)
        {
            Config.Warn(ErrorCode.NotSupported, "Not supported",
                "QuickBooks.OutputApi.AddSignal:: AddSignal is not supported");

            // Reports success although no signal is added.
            return true;
        }
    }
}
