/*
 * Provides the toolbox output API over a new Config and opens its setup dialog on request.
 */
namespace DrareNo.ToolBox {
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using DrareNo.Base;

    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi
    {
        public OutputApi()
            : base(new Config(), "899baf2b-72b9-473b-8e46-ce4673e20b3e") {
        }

        /// <summary>
        /// Setup returns false without showing anything when not initialized, and returns true only
        /// when the dialog closes with OK.
        /// </summary>
        public override bool Setup() {
            Application.EnableVisualStyles();
            if (!IsInitialized()) {
                return false;
            }
            var dlg = new DlgSetup();
            dlg.Init((Config)Config);
            return dlg.ShowDialog() == DialogResult.OK;
        }
    }
}
