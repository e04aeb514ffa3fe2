/*
 * Gives OutputBaseApi a new Config and a fixed GUID string, edits that Config through a setup
 * dialog and answers signal adding with a warning.
 */
using DrareNo.Base;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DrareNo.Therefore {
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi {

        public OutputApi()
: base(new Config(), "6d2a0875-9f21-4031-9b8b-59207f1b9f64") {
        }

        public override bool Setup() {
            Application.EnableVisualStyles();
            // If the API is not initialized, no dialog is shown and Setup returns false.
            if (!IsInitialized()) {
                return false;
            }
            DlgSetup configForm = new DlgSetup();
            configForm.Init((Config)Config);
            return configForm.ShowDialog() == DialogResult.OK;
        }

        public override bool AddSignal(string currentType, string currentName) {
            Config.Warn(ErrorCode.APINotSupported, "Not supported", "Therefore.OutputApi.AddSignal:: AddSignal is not supported", null);
            // Returns true although no signal is added; only the warning records the refusal.
            return true;
        }

    }
}
