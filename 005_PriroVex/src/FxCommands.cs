using System.Windows;
using System.Windows.Input;
using WPFLocalizeExtension.Engine;

using RenvaVel;

namespace PriroVex
{
    /// <summary>
    /// Provides a set of commands used by the Custom Forms Designer.
    /// </summary>
    public static class FxCommands
    {
        /// <summary>
        /// This is the single lock object shared by all of the lazy ControlData getters in this
        /// class.
        /// </summary>
        private static object sync = new object();

        /// <summary>
        /// Provides the actual creation command.
        /// </summary>
        public static RoutedCommand CreateCommand { get { return _createCommand; } }

        /// <summary>
        /// This is created on first access by the Create getter below.
        /// </summary>
        private static ControlData _create;
        /// <summary>
        /// Provides the creation control's data.
        /// </summary>
        public static ControlData Create
        {
            get
            {
                // The null check happens outside the lock. Two threads that both see null will
                // each build and assign an instance, and the last one wins.
                if (_create == null)
                {
                    lock (sync)
                    {
                        // Babel holds a key string for the label, not the label text itself.
                        _create = new ControlData()
                        {
                            Babel = "Create",
                            Command = CreateCommand
                        };
                    }
                }
                return _create;
            }
        }

        /// <summary>
        /// Provides the edit command.
        /// </summary>
        public static RoutedCommand EditCommand { get { return _editCommand; } }

        private static ControlData _edit;
        /// <summary>
        /// Provides the edit control's data.
        /// </summary>
        public static ControlData Edit
        {
            get
            {
                if (_edit == null)
                {
                    lock (sync)
                    {
                        // Unlike the others, this sets Label to text already translated through
                        // Babl when it is first accessed.
                        _edit = new ControlData()
                        {
                            Label = Babl.GetString("Edit"),
                            Command = EditCommand
                        };
                    }
                }
                return _edit;
            }
        }

        /// <summary>
        /// This is created on the first read of SearchCommand.
        /// </summary>
        private static RoutedCommand _searchCommand = null;
        /// <summary>
        /// Provides the actual search command.
        /// </summary>
        public static RoutedCommand SearchCommand
        {
            get
            {
                // The creation here is not locked.
                if (null == _searchCommand)
                {
                    // The owner type together with the name "Search" identifies this routed
                    // command.
                    _searchCommand = new RoutedCommand("Search", typeof(FxCommands));
                    _searchCommand.InputGestures.Add(new KeyGesture(Key.F, ModifierKeys.Control, "CTRL+F"));
                }
                return _searchCommand;
            }
        }

        private static ControlData _search;
        /// <summary>
        /// Provides the search's control data.
        /// </summary>
        public static ControlData Search
        {
            get
            {
                if (_search == null)
                {
                    lock (sync)
                    {
                        // Reading SearchCommand here also creates that command if it does not
                        // exist yet.
                        _search = new ControlData()
                        {
                            Babel = "Search",
                            ImageName = "MetroZoomActualSizeImage",
                            Command = SearchCommand
                        };
                        (_search.Command as RoutedCommand).InputGestures.Add(new KeyGesture(Key.F, ModifierKeys.Control, "CTRL+F"));
                    }
                }
                return _search;
            }
        }

        /// <summary>
        /// Provides the actual publish command.
        /// </summary>
        public static RoutedCommand PublishCommand { get { return _publishCommand; } }

        private static ControlData _publish;
        /// <summary>
        /// Provides the publish's control data.
        /// </summary>
        public static ControlData Publish
        {
            get
            {
                if (_publish == null)
                {
                    lock (sync)
                    {
                        // This is the same instance as PublishCommand, so the gesture added below
                        // is attached to that shared command.
                        _publish = new ControlData()
                        {
                            Babel = "Publish",
                            ImageName = "MetroProcessImage",
                            Command = PublishCommand
                        };
                        (_publish.Command as RoutedCommand).InputGestures.Add(new KeyGesture(Key.P, ModifierKeys.Control, "CTRL+P"));
                    }
                }
                return _publish;
            }
        }

        private static ControlData _arrange;
        /// <summary>
        /// Provides the arrange's control data.
        /// </summary>
        public static ControlData Arrange
        {
            get
            {
                if (_arrange == null)
                {
                    lock (sync)
                    {
                        // No Command is set, so this entry carries only a label key and an image.
                        _arrange = new ControlData()
                        {
                            Babel = "Arrange",
                            ImageName = "MetroSendToBackImage"
                        };
                    }
                }
                return _arrange;
            }
        }

        /// <summary>
        /// Provides the actual pick color command.
        /// </summary>
        public static RoutedCommand PickColorCommand { get { return _pickColorCommand; } }

        private static ControlData _pickColor;
        /// <summary>
        /// Provides the pick color's control data.
        /// </summary>
        public static ControlData PickColor
        {
            get
            {
                if (_pickColor == null)
                {
                    lock (sync)
                    {
                        // The second check inside the lock ensures only one instance is ever
                        // assigned, even under contention.
                        if (_pickColor == null)
                        {
                            // Command points to the same RoutedCommand that FxColorControl binds
                            // to its picker handler.
                            _pickColor = new ControlData()
                            {
                                Babel = "ColorPicker",
                                ImageName = "MetroEditImage",
                                Command = PickColorCommand
                            };
                        }
                    }
                }
                return _pickColor;
            }
        }

        private static RoutedCommand _rotateLeftCommand = null;
        /// <summary>
        /// Provides the actual "Rotate Left" command.
        /// </summary>
        public static RoutedCommand RotateLeftCommand
        {
            get
            {
                if (_rotateLeftCommand == null)
                {
                    // This is created lazily on the first read and is shared by every caller after
                    // that.
                    _rotateLeftCommand = new RoutedCommand("RotateLeft", typeof(FxCommands));
                    _rotateLeftCommand.InputGestures.Add(new KeyGesture(Key.L, ModifierKeys.Control, "CTRL+L"));
                }
                return _rotateLeftCommand;
            }
        }

        private static ControlData _rotateLeft;
        /// <summary>
        /// Provides the Rotate's control data.
        /// </summary>
        public static ControlData RotateLeft
        {
            get
            {
                if (_rotateLeft == null)
                {
                    lock (sync)
                    {
                        // Reading RotateLeftCommand here also creates that command if it does not
                        // exist yet.
                        _rotateLeft = new ControlData()
                        {
                            Babel = "RotateLeft",
                            ImageName = "MetroRotateLeftImage",
                            Command = RotateLeftCommand
                        };
                        (_rotateLeft.Command as RoutedCommand).InputGestures.Add(new KeyGesture(Key.L, ModifierKeys.Control, "CTRL+L"));
                    }
                }
                return _rotateLeft;
            }
        }

        private static RoutedCommand _rotateRightCommand = null;
        /// <summary>
        /// Provides the actual "Rotate Right" command.
        /// </summary>
        public static RoutedCommand RotateRightCommand
        {
            get
            {
                if (_rotateRightCommand == null)
                {
                    // This is created lazily and is not locked, like RotateLeftCommand.
                    _rotateRightCommand = new RoutedCommand("RotateRight", typeof(FxCommands));
                    _rotateRightCommand.InputGestures.Add(new KeyGesture(Key.R, ModifierKeys.Control, "CTRL+R"));
                }
                return _rotateRightCommand;
            }
        }

        private static ControlData _rotateRight;
        /// <summary>
        /// Provides the Rotate's control data.
        /// </summary>
        public static ControlData RotateRight
        {
            get
            {
                if (_rotateRight == null)
                {
                    lock (sync)
                    {
                        // This references the same command object returned by RotateRightCommand.
                        _rotateRight = new ControlData()
                        {
                            Babel = "RotateRight",
                            ImageName = "MetroRotateRightImage",
                            Command = RotateRightCommand
                        };
                        (_rotateRight.Command as RoutedCommand).InputGestures.Add(new KeyGesture(Key.R, ModifierKeys.Control, "CTRL+R"));
                    }
                }
                return _rotateRight;
            }
        }

        #region Selected Expression : Code = FxCommands : Properties : Page Command

        /// <summary>
        /// Provides the command to cut a selected page.
        /// </summary>
        public static ICommand CutPage { get { return _cutPage; } }

        /// <summary>
        /// Provides the command to copy a selected page.
        /// </summary>
        public static ICommand CopyPage { get { return _copyPage; } }

        /// <summary>
        /// Provides the command to edit a selected page.
        /// </summary>
        public static ICommand EditPage { get { return _editPage; } }

        /// <summary>
        /// Provides the command to paste at the selected page.
        /// </summary>
        public static ICommand PastePage { get { return _pastePage; } }

        /// <summary>
        /// Provides the command to create a new page at the selected page.
        /// </summary>
        public static ICommand CreatePage { get { return _createPage; } }

        /// <summary>
        /// Provides the command to delete the selected page.
        /// </summary>
        public static ICommand DeletePage { get { return _deletePage; } }

        #endregion

        #region Selected Expression : Code = FxCommands : Properties : Zone Command, Manage Creation of Zone using Command of XAML

        /// <summary>
        /// Provides the command to Create a Text at the selected page.
        /// </summary>
        public static ICommand CreateText { get { return _createText; } }

        /// <summary>
        /// Provides the command to Create an Image at the selected page.
        /// </summary>
        public static ICommand CreateImage { get { return _createImage; } }

        /// <summary>
        /// Provides the command to Create an Barcode at the selected page.
        /// </summary>
        public static ICommand CreateBarcode { get { return _createBarcode; } }

        /// <summary>
        /// Provides the command to Create an Patchcode at the selected page.
        /// </summary>
        public static ICommand CreatePatchcode { get { return _createPatchcode; } }

        /// <summary>
        /// Provides the command to Create an Rectangle at the selected page.
        /// </summary>
        public static ICommand CreateRectangle { get { return _createRectangle; } }

        #endregion

        #region Selected Expression : Code = FxCommands : Properties : Zone Command, Manage CRUD of Zone using Command of Zone

        /// <summary>
        /// Provides the command to cut a selected zone.
        /// </summary>
        public static ICommand CutZone { get { return _cutZone; } }

        /// <summary>
        /// Provides the command to copy a selected zone.
        /// </summary>
        public static ICommand CopyZone { get { return _copyZone; } }

        /// <summary>
        /// Provides the command to edit a selected zone.
        /// </summary>
        public static ICommand EditZone { get { return _editZone; } }

        /// <summary>
        /// Provides the command to paste at the selected zone.
        /// </summary>
        public static ICommand PasteZone { get { return _pasteZone; } }

        /// <summary>
        /// Provides the command to create a new zone at the selected zone.
        /// </summary>
        public static ICommand CreateZone { get { return _createZone; } }

        /// <summary>
        /// Provides the command to delete the selected zone.
        /// </summary>
        public static ICommand DeleteZone { get { return _deleteZone; } }

        #endregion

        #region Selected Expression : Code = FxCommands : Properties : Zone Custom Command

        /// <summary>
        /// Provides the command to bring the selected zone to the front.
        /// </summary>
        public static ICommand BringToFront { get { return _bringToFront; } }

        /// <summary>
        /// Provides the command to send the selected zone to the back.
        /// </summary>
        public static ICommand SendToBack { get { return _sendToBack; } }

        /// <summary>
        /// Provides the command to bring the selected zone forward.
        /// </summary>
        public static ICommand BringForward { get { return _bringForward; } }

        /// <summary>
        /// Provides the command to send the selected zone backward.
        /// </summary>
        public static ICommand SendBackward { get { return _sendBackward; } }

        /// <summary>
        /// Provides the command to align the zones to the left of the reference zone.
        /// </summary>
        public static ICommand AlignLeft { get { return _alignLeft; } }

        /// <summary>
        /// Provides the command to align the zones to the center of the reference zone.
        /// </summary>
        public static ICommand AlignCenter { get { return _alignCenter; } }

        /// <summary>
        /// Provides the command to align the zones to the right of the reference zone.
        /// </summary>
        public static ICommand AlignRight { get { return _alignRight; } }

        /// <summary>
        /// Provides the command to align the zones to the top of the reference zone.
        /// </summary>
        public static ICommand AlignTop { get { return _alignTop; } }

        /// <summary>
        /// Provides the command to align the zones to the middle of the reference zone.
        /// </summary>
        public static ICommand AlignMiddle { get { return _alignMiddle; } }

        /// <summary>
        /// Provides the command to align the zones to the bottom of the reference zone.
        /// </summary>
        public static ICommand AlignBottom { get { return _alignBottom; } }

        /// <summary>
        /// Provides the command to adjust same width
        /// </summary>
        public static ICommand AdjustSameWidth { get { return _adjustSameWidth; } }

        /// <summary>
        /// Provides the command to adjust same height
        /// </summary>
        public static ICommand AdjustSameHeight { get { return _adjustSameHeight; } }

        /// <summary>
        /// Provides the command to distribute horizontally 
        /// </summary>
        public static ICommand DistributeHorizontally { get { return _distributeHorizontally; } }

        /// <summary>
        /// Provides the command to distribute vertically
        /// </summary>
        public static ICommand DistributeVertically { get { return _distributeVertically; } }

        #endregion

        #region Selected Expression : Code = FxCommands : Fields : Zone Command, Manage Creation of Zone using Command of XAML

        // Create
        static readonly RoutedCommand _createText = new RoutedCommand("CreateText", typeof(FxCommands));
        /// <summary>
        /// The creation commands are separate instances, so each can have its own binding.
        /// </summary>
        static readonly RoutedCommand _createImage = new RoutedCommand("CreateImage", typeof(FxCommands));
        static readonly RoutedCommand _createBarcode = new RoutedCommand("CreateBarcode", typeof(FxCommands));
        static readonly RoutedCommand _createPatchcode = new RoutedCommand("CreatePatchcode", typeof(FxCommands));
        static readonly RoutedCommand _createRectangle = new RoutedCommand("CreateRectangle", typeof(FxCommands));

        #endregion

        #region Selected Expression : Code = FxCommands : Fields : Zone Command, Manage CRUD of Zone using Command of Zone

        // Cut
        static readonly RoutedUICommand _cutZone = new RoutedUICommand("Cut", "Cut", typeof(FxCommands));

        // Copy
        static readonly RoutedUICommand _copyZone = new RoutedUICommand("Copy", "Copy", typeof(FxCommands));

        // Edit
        static readonly RoutedUICommand _editZone = new RoutedUICommand("Edit", "Edit", typeof(FxCommands));

        // Paste
        static readonly RoutedUICommand _pasteZone = new RoutedUICommand("Paste", "Paste", typeof(FxCommands));

        // Create
        static readonly RoutedUICommand _createZone = new RoutedUICommand("Create", "Create", typeof(FxCommands));

        // Delete
        static readonly RoutedUICommand _deleteZone = new RoutedUICommand("Delete", "Delete", typeof(FxCommands));

        #endregion

        #region Selected Expression : Code = FxCommands : Fields : Zone Command, Manage CRUD of Page using Command of Page

        // Cut
        static readonly RoutedUICommand _cutPage = new RoutedUICommand("Cut", "Cut", typeof(FxCommands));

        // Copy
        static readonly RoutedUICommand _copyPage = new RoutedUICommand("Copy", "Copy", typeof(FxCommands));

        // Edit
        static readonly RoutedUICommand _editPage = new RoutedUICommand("Edit", "Edit", typeof(FxCommands));

        // Paste
        static readonly RoutedUICommand _pastePage = new RoutedUICommand("Paste", "Paste", typeof(FxCommands));

        // Create
        static readonly RoutedUICommand _createPage = new RoutedUICommand("Create", "Create", typeof(FxCommands));

        // Delete
        static readonly RoutedUICommand _deletePage = new RoutedUICommand("Delete", "Delete", typeof(FxCommands));

        #endregion

        #region Selected Expression : Code = FxCommands : Fields : Zone Command, Manage Custom Action of Zone

        /// <summary>
        /// Command to bring the selected zone(s) to the front.
        /// </summary>
        static readonly RoutedUICommand _bringToFront = new RoutedUICommand("Bring To Front", "BringToFront", typeof(FxCommands));

        /// <summary>
        /// Command to send the selected zone(s) to the back.
        /// </summary>
        static readonly RoutedUICommand _sendToBack = new RoutedUICommand("Send To Back", "SendToBack", typeof(FxCommands));

        /// <summary>
        /// Command to bring the selected zone(s) forward.
        /// </summary>
        static readonly RoutedUICommand _bringForward = new RoutedUICommand("Bring Forward", "BringForward", typeof(FxCommands));

        /// <summary>
        /// Command to send the selected zone(s) backward.
        /// </summary>
        static readonly RoutedUICommand _sendBackward = new RoutedUICommand("Send Backward", "SendBackward", typeof(FxCommands));

        /// <summary>
        /// Command to align the zones to the top of the reference zone.
        /// </summary>
        static readonly RoutedUICommand _alignTop = new RoutedUICommand("Align Top", "AlignTop", typeof(FxCommands));

        /// <summary>
        /// Command to align the zones to the left of the reference zone.
        /// </summary>
        static readonly RoutedUICommand _alignLeft = new RoutedUICommand("Align Left", "AlignLeft", typeof(FxCommands));

        /// <summary>
        /// Command to align the zones to the right of the reference zone.
        /// </summary>
        static readonly RoutedUICommand _alignRight = new RoutedUICommand("Align Right", "AlignRight", typeof(FxCommands));

        /// <summary>
        /// Command to align the zones to the center of the reference zone.
        /// </summary>
        static readonly RoutedUICommand _alignCenter = new RoutedUICommand("Align Center", "AlignCenter", typeof(FxCommands));

        /// <summary>
        /// Command to align the zones to the middle of the reference zone.
        /// </summary>
        static readonly RoutedUICommand _alignMiddle = new RoutedUICommand("Align Middle", "AlignMiddle", typeof(FxCommands));

        /// <summary>
        /// Command to align the zones to the bottom of the reference zone.
        /// </summary>
        static readonly RoutedUICommand _alignBottom = new RoutedUICommand("Align Bottoom", "AlignBottoom", typeof(FxCommands));

        /// <summary>
        /// Command to Adjust Same Width
        /// </summary>
        static readonly RoutedUICommand _adjustSameWidth = new RoutedUICommand("Adjust Same Width", "AdjustSameWidth", typeof(FxCommands));

        /// <summary>
        /// Command to Adjust Same Height
        /// </summary>
        static readonly RoutedUICommand _adjustSameHeight = new RoutedUICommand("Adjust Same Height", "AdjustSameHeight", typeof(FxCommands));

        /// <summary>
        /// Command to Distribute Horizontally
        /// </summary>
        static readonly RoutedUICommand _distributeHorizontally = new RoutedUICommand("Distribute Horizontally", "DistributeHorizontally", typeof(FxCommands));

        /// <summary>
        /// Command to Distribute Vertically
        /// </summary>
        static readonly RoutedUICommand _distributeVertically = new RoutedUICommand("Distribute Vertically", "DistributeVertically", typeof(FxCommands));

        #endregion

        #region Selected Expression : Code = FxCommands : Fields

        /// <summary>
        /// These are read through the property getters above. As static readonly fields they are
        /// set once when the type initialises.
        /// </summary>
        static readonly RoutedCommand _createCommand = new RoutedCommand("Create", typeof(FxCommands));
        static readonly RoutedCommand _editCommand = new RoutedCommand("Edit", typeof(FxCommands));       
        static readonly RoutedCommand _publishCommand = new RoutedCommand("Publish", typeof(FxCommands));
        /// <summary>
        /// This instance is what PickColorCommand returns and what the PickColor ControlData
        /// carries.
        /// </summary>
        static readonly RoutedCommand _pickColorCommand = new RoutedCommand("PickColor", typeof(FxCommands));
        #endregion
    }
}
