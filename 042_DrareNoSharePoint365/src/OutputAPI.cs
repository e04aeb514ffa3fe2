using DrareNo.Base;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ErrorLevel = DrareNo.Base.ErrorLevel;

namespace DrareNo.SharePoint365
{
    /// <summary>
    /// Exposes methods, properties and events of the Output class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi
    {
        #region Constructor / Destructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OutputApi()
            : base(new Config(), "a225f255-ab34-4482-bff2-6a6a4107757d")
        {
        }
        #endregion

        #region Implementation OutputBaseDelegate

        /// <summary>
        /// Display the setup window (form allowing to configure the plugin parameters).
        /// </summary>
        /// <returns>True if no error occurred, false otherwise.</returns>
        public override bool Setup()
        {
            // Called before any window is created so the dialog gets the themed control look.
            Application.EnableVisualStyles();

            // The configuration must already be loaded, because the dialog is initialised from it.
            if (!IsInitialized()) return false;

            var form = new DlgSetup();
            form.Init((Config)Config);
            // Only OK counts as success; cancelling or closing the dialog returns false.
            return form.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Add a signal to the supported signals list.
        /// </summary>
        /// <param name="currentType">The type of the signal.</param>
        /// <param name="currentName">The name of the signal.</param>
        /// <returns>True if no error occurred, false otherwise.</returns>
        /// <remarks>This method is called to add a signal to the plugin's supported signal list. The name of the signal is 
        /// the one given as parameter, the buffer type can be one of the following string: 
        /// "data", "events" and "annotations".
        ///</remarks>
        public override bool AddSignal(string currentType, string currentName)
        {
            // Only a warning is raised and true is returned, so the host keeps running with the
            // signal ignored.
            base.Config.Warn(ErrorCode.NotImplemented, "Not supported", "Graph.OutputApi.AddSignal:: AddSignal is not supported", null);
            return true;
        }

        #endregion
    }
}
