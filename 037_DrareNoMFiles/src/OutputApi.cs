/*
 * Provides the output API over a new Config; Setup opens a setup dialog only once initialized, and
 * AddSignal only logs a warning.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.MFiles
{
	[ClassInterface(ClassInterfaceType.None)]
	public class OutputApi : OutputBaseApi
	{
		public OutputApi() : base(new Config(), "9D6F3273-AFE6-445C-A320-B565777390D2")
		{
		}

		override public bool Setup()
		{
			Application.EnableVisualStyles();

			// Returns false without showing the dialog when initialization has not happened.
			if (!IsInitialized())
				return false;

			DlgSetup d = new DlgSetup();
			d.Init((Config)Config);
			// Setup succeeds only if the dialog closes with OK.
			return d.ShowDialog() == DialogResult.OK;
		}

		public override bool AddSignal(string currentType, string currentName)
		{
			Config.Warn(ErrorCode.UnsupportedVersion, "Not supported",
				"MFiles.OutputApi.AddSignal:: AddSignal is not supported");
			return true;
		}
	}
}
