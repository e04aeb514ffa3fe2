/*
 * Builds the output API on OutputBaseApi, giving the base a new Config and a fixed identifier
 * string; Setup shows a modal settings dialog, and AddSignal only warns.
 */
using DrareNo.Base;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DrareNo.ContentServer
{
    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi
    {
        public override bool Setup()
        {
            Application.EnableVisualStyles();

            // Without initialization, Setup returns false and no dialog is shown.
            if (IsInitialized() == false)
                return false;

            var dlg = new DlgSetup();
            // Config is cast through object to the concrete Config the dialog expects.
            dlg.Init((Config)(object)Config);

            // Only OK gives true; cancelling or closing gives false.
            return (dlg.ShowDialog() == DialogResult.OK);
        }

        public override bool AddSignal(string currentType, string currentName)
        {
            Config.Warn(ErrorCode.NotSupported, @"Not supported", @"ContentServer.OutputApi.AddSignal:: AddSignal is not supported", null);

            // Reports success although nothing is added; only the NotSupported warning records the
            // call.
            return true;
        }

        public OutputApi() : base(new Config(),"19c19f0a-2a0c-4db1-9db7-9e7666c1fa4e")
        {
        }
    }
}
