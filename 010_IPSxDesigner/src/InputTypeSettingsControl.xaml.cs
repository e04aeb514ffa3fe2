/*
 * Settings dialog for the current project's image operations: it places a caller-supplied element
 * on the general tab and offers combo boxes for rotation, line removal and stamp position.
 * BeginEdit copies the stored values into the combo boxes as indexes, and EndEdit writes the
 * selected indexes back, so the item order built in the constructor must match the index mapping
 * in both methods. ShowDialog wraps a new control in a ContentDialog and shows it modally.
 */
using IPSxCore;
using RenvaVel;
using CyvaTixApi;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    public partial class InputTypeSettingsControl : EditableControl
    {
        /// <summary>
        /// Captured once from the current project at construction, so later edits go to this same
        /// ImageOperations object.
        /// </summary>
        readonly ImageOperations _operations;

        public InputTypeSettingsControl(FrameworkElement element)
        {
            InitializeComponent();
            DataContext = Project.Current;
            _operations = Project.Current.ImageOperations;

            tabGeneralities.Content = element;

            // Positions 0 to 4 stand for None, 90, 180, 270 and Auto in BeginEdit and EndEdit;
            // only the first and last labels are localized.
            cbxRotation.ItemsSource = new ObservableCollection<string>
            {
            Babl.GetString("None"),
            "90",
            "180",
            "270",
            Babl.GetString("Auto")
            };

            // Positions 0 to 3 stand for None, Vertical, Horizontal and Both.
            cbxLineRemoval.ItemsSource = new ObservableCollection<string>
            {
            Babl.GetString("None"),
            Babl.GetString("Vertical"),
            Babl.GetString("Horizontal"),
            Babl.GetString("Both")
            };

            // Positions 0 to 2 stand for the stored strings "None", "Top" and "Bottom", while the
            // labels shown are localized.
            cbxStampPosition.ItemsSource = new ObservableCollection<string>
            {
            Babl.GetString("NoneMasc"),
            Babl.GetString("Top"),
            Babl.GetString("Bottom")
            };
        }

        public override void BeginEdit()
        {
            // With no image operations there is nothing to load, and the combo boxes are left as
            // they are.
            if (_operations == null)
                return;
            // A rotation value outside these five cases leaves the rotation selection unchanged;
            // the same holds for line removal below.
            if (_operations.Rotation == ImageOperations.RotationEnum.None)
                cbxRotation.SelectedIndex = 0;
            else if (_operations.Rotation == ImageOperations.RotationEnum.Degree90)
                cbxRotation.SelectedIndex = 1;
            else if (_operations.Rotation == ImageOperations.RotationEnum.Degree180)
                cbxRotation.SelectedIndex = 2;
            else if (_operations.Rotation == ImageOperations.RotationEnum.Degree270)
                cbxRotation.SelectedIndex = 3;
            else if (_operations.Rotation == ImageOperations.RotationEnum.Auto)
                cbxRotation.SelectedIndex = 4;
            if (_operations.LineRemoval == ImageOperations.LineRemovalEnum.None)
                cbxLineRemoval.SelectedIndex = 0;
            else if (_operations.LineRemoval == ImageOperations.LineRemovalEnum.Vertical)
                cbxLineRemoval.SelectedIndex = 1;
            else if (_operations.LineRemoval == ImageOperations.LineRemovalEnum.Horizontal)
                cbxLineRemoval.SelectedIndex = 2;
            else if (_operations.LineRemoval == ImageOperations.LineRemovalEnum.Both)
                cbxLineRemoval.SelectedIndex = 3;

            // A null or empty stamp position is shown as the first entry. Matching is
            // case-sensitive, so a value such as "top" selects nothing new.
            if (string.IsNullOrEmpty(_operations.StampPosition) || _operations.StampPosition.Equals("None"))
            {
                cbxStampPosition.SelectedIndex = 0;
            }
            else if (_operations.StampPosition.Equals("Top"))
            {
                cbxStampPosition.SelectedIndex = 1;
            }
            else if (_operations.StampPosition.Equals("Bottom"))
            {
                cbxStampPosition.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Reverse of BeginEdit: a combo box with no selection (index -1) matches no branch and
        /// leaves its stored value unchanged.
        /// </summary>
        public override void EndEdit()
        {
            if (cbxRotation.SelectedIndex == 0)
                _operations.Rotation = ImageOperations.RotationEnum.None;
            else if (cbxRotation.SelectedIndex == 1)
                _operations.Rotation = ImageOperations.RotationEnum.Degree90;
            else if (cbxRotation.SelectedIndex == 2)
                _operations.Rotation = ImageOperations.RotationEnum.Degree180;
            else if (cbxRotation.SelectedIndex == 3)
                _operations.Rotation = ImageOperations.RotationEnum.Degree270;
            else if (cbxRotation.SelectedIndex == 4)
                _operations.Rotation = ImageOperations.RotationEnum.Auto;

            if (cbxLineRemoval.SelectedIndex == 0)
                _operations.LineRemoval = ImageOperations.LineRemovalEnum.None;
            else if (cbxLineRemoval.SelectedIndex == 1)
                _operations.LineRemoval = ImageOperations.LineRemovalEnum.Vertical;
            else if (cbxLineRemoval.SelectedIndex == 2)
                _operations.LineRemoval = ImageOperations.LineRemovalEnum.Horizontal;
            else if (cbxLineRemoval.SelectedIndex == 3)
                _operations.LineRemoval = ImageOperations.LineRemovalEnum.Both;

            // The first entry is written as the literal "None", not as null or empty, although
            // BeginEdit accepts both forms.
            if (cbxStampPosition.SelectedIndex == 0)
            {
                _operations.StampPosition = "None";
            }
            else if (cbxStampPosition.SelectedIndex == 1)
            {
                _operations.StampPosition = "Top";
            }
            else if (cbxStampPosition.SelectedIndex == 2)
            {
                _operations.StampPosition = "Bottom";
            }
        }

        public static bool? ShowDialog(FrameworkElement element, Window owner = null)
        {
            // The owner is the given window or, if none is given, the application's main window;
            // the dialog is 500 wide, takes its height from its content and cannot be resized.
            var dialog = new ContentDialog(new InputTypeSettingsControl(element), Babl.GetString("Settings"), ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, false, true) { Owner = owner ?? Application.Current.MainWindow, SizeToContent = SizeToContent.Height, ResizeMode = ResizeMode.NoResize, Width = 500, WindowStartupLocation = WindowStartupLocation.CenterScreen };

            return dialog.ShowDialog();
        }
    }
}
