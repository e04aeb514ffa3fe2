/*
 * Exposes the FTP output to COM callers: Setup shows a dialog bound to the shared Config once
 * initialization succeeds, and returns whether the user confirmed it; AddSignal is unsupported.
 */
using System.Runtime.InteropServices;
using DrareNo.Base;
using System.Windows.Forms;

namespace DrareNo.FTP
{
    /// <summary>
    /// FTP API
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi
    {
        public OutputApi() : base(new Config(), "a6ea83ac-ff4b-4fd5-84f1-30f15b63f2d8")
        {}

        public override bool Setup()
        {
            Application.EnableVisualStyles();

            if (!IsInitialized())
                return false;

            var dlgSetup = new DlgSetup();
            dlgSetup.Init((Config)Config);

            return dlgSetup.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Only logs a not-supported warning and still returns true, so callers go on.
        /// </summary>
        public override bool AddSignal(string currentType, string currentName)
        {
            Config.Warn(ErrorCode.NotSupported, "Not supported", "FTP.OutputApi.AddSignal:: AddSignal is not supported");
            return true;
        }

    }
}
