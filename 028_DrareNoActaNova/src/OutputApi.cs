/*
 * A COM-visible output entry point for the ActaNova target that builds on a new Config, opens the
 * setup dialog and declines signals.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DrareNo.Base;

namespace DrareNo.ActaNova
{
    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi
    {
        public OutputApi() : base(new Config(), "ac340a5f-583e-42e5-ae45-18cb22cf75e6")
        {
            // Nothing to do
        }


        /// <summary>
        /// Visual styles are turned on before any form is created. Setup returns false without
        /// showing a dialog when the base is not initialized, and true only when the dialog closes
        /// with OK.
        /// </summary>
        public override bool Setup()
        {
            Application.EnableVisualStyles();

            if(IsInitialized() == false)
                return false;

            var setup = new DlgSetup();
            setup.Init((Config)Config);

            return setup.ShowDialog() == DialogResult.OK;
        }


        public override bool AddSignal(string currentType, string currentName)
        {
            // The call only logs a warning and returns true, so the caller goes on as if the
            // signal had been accepted.
            Config.Warn(ErrorCode.FeatureNotSupported, "Not supported", "Actanova.OutputApi.AddSignal:: AddSignal is not supported", null);
            return true;
        }
    }
}
