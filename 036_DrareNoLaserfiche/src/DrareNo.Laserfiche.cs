/*
 * Provides a COM-visible Laserfiche output whose Setup shows a settings dialog over the shared
 * Config, while AddSignal only logs a not-supported warning.
 */
using DrareNo;
using DrareNo.Base;
using DrareNo.Laserfiche;
using System.Runtime.InteropServices;

namespace DrareNo.Laserfiche
{
    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi
    {
        public OutputApi() : base(new Config(), "49F02F5E-9D65-4EAD-8157-AB296DAB90FA")
        {
        }

        public override bool Setup()
        {
            System.Windows.Forms.Application.EnableVisualStyles();

            // If the base is not initialized, no dialog is shown and Setup reports failure.
            if (!IsInitialized())
                return false;
            
            var dlg = new DlgSetup();
            dlg.Init((Config)Config);
            // Setup succeeds only when the user confirms the dialog with OK.
            return dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK;
        }

        public override bool AddSignal(string currentType, string currentName)
        {
            Config.Warn(ErrorCode.NOT_SUPPORTED, "Not supported", "Laserfiche.OutputApi.AddSignal:: AddSignal is not supported", null);            
            // Returns true even though no signal is added.
            return true;
        }
    }
}
