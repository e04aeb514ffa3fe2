using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrareNo;
using DrareNo.Base;

namespace DrareNo.WorkSite
{
    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi
    {
        public OutputApi() : base(new Config(), "3f482ea1-0a71-449e-8d96-455d5a784b41")
        {
        }

        /// <summary>
        ///     Setup function
        /// </summary>
        public override bool Setup()
        {
            // Set Application to use Visual Styles
            Application.EnableVisualStyles();

            // Checked before building the dialog, so no setup window appears when the base API is
            // not ready.
            if (!IsInitialized())
                return false;

            var dlg = new DlgSetup();
            dlg.Init((Config) Config);

            // Only OK counts as a completed setup; Cancel or closing the window returns false.
            return dlg.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// placeholder that is not supported
        /// </summary>
        public override bool AddSignal(string currentType, string currentName)
        {
            // The warning is still logged even though the caller is told the call succeeded.
            Config.Warn(ErrorCode.NotSupported, "Not supported", "Work.OutputApi.AddSignal:: AddSignal is not supported", null);
            // Returns true so the caller does not show an error for this unsupported call.
            return true; // dont dislay this error
        }
    }
}
