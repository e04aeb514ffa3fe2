/*
 * Wraps the standard open-file dialog for picking image files. It opens in the stored folder when
 * that folder exists, and otherwise in the directory SystemVariables.GetDataDir returns. The
 * chosen paths are kept in ImagePaths after a confirmed choice.
 */
using IPSxCore;
using Microsoft.Win32;
using System.IO;
using System.Windows;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    public class ImagesPickerDialog
    {
        private string initialPath;

        public string[] ImagePaths { get; private set; }

        public string InitialPath
        {
            get
            {
                if (initialPath == null)
                    return SystemVariables.GetDataDir();
                return initialPath;
            }
            set
            {
                initialPath = value;
            }
        }

        public bool? ShowDialog(Window owner = null, bool multiSelect = true)
        {
            // A stored folder that no longer exists is dropped, so the InitialPath getter falls
            // back to the data directory.
            if (!Directory.Exists(initialPath))
                initialPath = null;
            var dialog = new OpenFileDialog();
            dialog.Reset();
            dialog.Title = Babl.GetString("SelectImages");
            dialog.Filter = Image.Filter;
            dialog.FilterIndex = 0;
            if (Directory.Exists(InitialPath))
                dialog.InitialDirectory = InitialPath;
            dialog.Multiselect = multiSelect;
            var result = dialog.ShowDialog();
            // ImagePaths changes only on a confirmed choice; cancelling or closing keeps the paths
            // from the previous call.
            if (result == true)
                ImagePaths = dialog.FileNames;
            return result;
        }
    }
}
