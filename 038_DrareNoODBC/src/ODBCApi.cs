/*
 * Exposes ODBC configuration and output entry points on the shared base APIs, each with its own
 * Config; output setup shows a dialog, and signal additions are refused with a warning.
 */
using DrareNo;
using DrareNo.Base;
using System.Runtime.InteropServices;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;

namespace DrareNo.ODBC
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ConfigApi : ConfigBaseApi
    {
        public ConfigApi() : base(new Wrapper(new Config())) { }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi
    {
        public OutputApi() : base(new Config(), "a1438658-8730-4548-abad-87dbef866353") { }

        public override bool Setup()
        {
            Application.EnableVisualStyles();

            // Without initialization, no dialog is shown and setup fails.
            if (!IsInitialized()) 
                return false;

            DlgSetup dlg = new DlgSetup();
            dlg.Init((Config)Config);
            // Only an OK result counts as success.
            return (dlg.ShowDialog() == DialogResult.OK);
        }

        public override bool AddSignal(string currentType, string currentName)
        {
            Config.Warn(ErrorCode.NotSupported, "Not supported", "ODBC.OutputApi.AddSignal:: AddSignal is not supported", null);
            // Returns true although nothing is added, so the warning is the caller's only sign.
            return true;
        }

    }
}
