using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.IRISXtract
{
    /// <summary>
    /// IRISXtract API: the batch, document and page signals go through the base class to the
    /// wrapper, which writes the hot folder.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi
    {
        public OutputApi() : base(new Config(), "25023c9f-d504-47e2-8c91-f7f4d81a62be")
        {
        }

        public override bool Setup()
        {
            Application.EnableVisualStyles();

            if (!IsInitialized())
                return false;

            var dlgSetup = new DlgSetup();
            dlgSetup.Init((Config) Config);

            return dlgSetup.ShowDialog() == DialogResult.OK;
        }
    }
}
