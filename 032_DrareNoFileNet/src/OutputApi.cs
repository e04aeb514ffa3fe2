/*
 * Builds the output API on a new Config and a fixed identifier string; Setup opens a dialog bound
 * to that config, and AddSignal only warns.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.FileNet
{
  [ClassInterface(ClassInterfaceType.None)]
  public class OutputApi : OutputBaseApi
  {
    public OutputApi() : base(new Config(), "ac340a5f-583e-42e5-ae45-18cb22cf75e6")
    {
    }

    public override bool Setup()
    {
      Application.EnableVisualStyles();
      // Returns false before showing the dialog if the base reports it is not initialized.
      if (!IsInitialized()) return false;

      DlgSetup dlg = new DlgSetup();
      dlg.Init((Config) Config);
      return dlg.ShowDialog() == DialogResult.OK;
    }

    public override bool AddSignal(string currentType, string currentName)
    {
      Config.Warn(ErrorCode.NotSupported, "Not supported",
        "FileNet.OutputApi.AddSignal:: AddSignal is not supported", null);
      // Returns true even though nothing is added; only a warning is raised.
      return true;
    }
  }
}
