/*
 * Exposes the Evernote output to COM clients through the base output API, built on a fresh Config
 * and a fixed identifier; Setup edits that Config in a dialog, and AddSignal only warns.
 */
using DrareNo.Base;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DrareNo.Evernote
{
    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi
    {
        public OutputApi()
            : base(new Config(), "79c5fa32-2c94-4d44-ac70-bfacc7339d3e")
        {
        }

        /// <summary>
        /// Returns false without showing a dialog when the instance is not initialized; otherwise
        /// returns true only on OK.
        /// </summary>
        public override bool Setup()
        {
            Application.EnableVisualStyles();
            if (!IsInitialized()) return false;
            var dlg = new DlgSetup();
            dlg.Init((Config)Config);
            return dlg.ShowDialog() == DialogResult.OK;
        }

        public override bool AddSignal(string currentType, string currentName)
        {
            Config.Warn(ErrorCode.NotSupported, "Not supported",
                "Evernote.OutputApi.AddSignal:: AddSignal is not supported");
            return true;
        }
    }
}
