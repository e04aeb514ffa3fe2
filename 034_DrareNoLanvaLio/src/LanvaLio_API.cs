/*
 * Exposes the module's configuration and output entry points, each handing a new Config to a
 * shared base API; Setup shows a settings dialog.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrareNo.Base;
using DrareNo.LanvaLio.Model;

namespace DrareNo.LanvaLio
{
    /* @export */
    [ClassInterface(ClassInterfaceType.None)]
    public class ConfigApi: ConfigBaseApi
    {
        public ConfigApi(): base(new Wrapper(new Config()))
        {
        }
    }

    /* @export */
    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi: OutputBaseApi
    {
        public OutputApi() : base(new Config(), "b6a32e04-1984-4f07-b9b8-c1933f79c063")
        {
        }

        public override bool Setup()
        {
            // Runs before the dialog is created, because visual styles only apply to controls made
            // afterwards.
            System.Windows.Forms.Application.EnableVisualStyles();

            if (!IsInitialized())
                return false;

            var dlgSetup = new DlgSetup();
            dlgSetup.Init((Config) Config);
            return dlgSetup.ShowDialog() == DialogResult.OK;
        }
    }
}
