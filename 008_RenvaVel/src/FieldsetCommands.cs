using System.Windows.Input;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    /// <summary>
    /// Fieldset commands.
    /// 
    /// </summary>
    public static class FieldsetCommands
    {
        private static readonly RoutedCommand createField;
        private static readonly RoutedCommand updateField;
        private static readonly RoutedCommand overruleValidation;
        private static readonly RoutedCommand deleteField;
        private static readonly RoutedCommand previousLine;
        private static readonly RoutedCommand nextLine;
        private static readonly RoutedCommand tableAddField;
        private static readonly RoutedCommand tableInsertBefore;
        private static readonly RoutedCommand tableInsertAfter;
        private static readonly RoutedCommand tableDeleteField;
        private static readonly RoutedCommand tableMoveUp;
        private static readonly RoutedCommand tableMoveDown;

        /// <summary>
        /// Initializes the <see cref="FieldsetCommands"/> class.
        /// 
        /// </summary>
        static FieldsetCommands()
        {
            // Only some of these commands receive key gestures below; the others are reached
            // solely through menus or buttons that bind them.
            createField = new RoutedCommand("CreateField", typeof(FieldsetCommands));
            updateField = new RoutedCommand("UpdateField", typeof(FieldsetCommands));
            overruleValidation = new RoutedCommand("OverruleValidation", typeof(FieldsetCommands));
            deleteField = new RoutedCommand("DeleteField", typeof(FieldsetCommands));
            previousLine = new RoutedCommand("PreviousLine", typeof(FieldsetCommands));
            nextLine = new RoutedCommand("NextLine", typeof(FieldsetCommands));
            tableAddField = new RoutedCommand("TableAddField", typeof(FieldsetCommands));
            tableInsertBefore = new RoutedCommand("TableInsertBefore", typeof(FieldsetCommands));
            tableInsertAfter = new RoutedCommand("TableInsertAfter", typeof(FieldsetCommands));
            tableDeleteField = new RoutedCommand("TableDeleteField", typeof(FieldsetCommands));
            tableMoveUp = new RoutedCommand("TableMoveUp", typeof(FieldsetCommands));
            tableMoveDown = new RoutedCommand("TableMoveDown", typeof(FieldsetCommands));
            
            // The gesture text pulls the arrow key name from Babl when the class first loads, so
            // the shortcut label follows the culture active at that moment. The key itself always
            // stays Key.Left.
            previousLine.InputGestures.Add(new KeyGesture(Key.Left, ModifierKeys.Control, "Ctrl+" + Babl.GetString("Left")));
            nextLine.InputGestures.Add(new KeyGesture(Key.Right, ModifierKeys.Control, "Ctrl+" + Babl.GetString("Right")));

            // Ctrl and Alt with the same arrow keys are kept apart: Ctrl moves between lines, and
            // Alt moves a table field up or down. TableMoveUp uses Left and TableMoveDown uses
            // Right.
            tableMoveUp.InputGestures.Add(new KeyGesture(Key.Left, ModifierKeys.Alt, "Alt+" + Babl.GetString("Left")));
            tableMoveDown.InputGestures.Add(new KeyGesture(Key.Right, ModifierKeys.Alt, "Alt+" + Babl.GetString("Right")));

            // F8 with no modifier triggers OverruleValidation, and nothing else in these classes
            // uses F8.
            overruleValidation.InputGestures.Add(new KeyGesture(Key.F8, ModifierKeys.None, "F8"));
        }

        /// <summary>
        /// Gets the create command.
        /// 
        /// </summary>
        /// <value>
        /// The create command.
        /// </value>
        public static ICommand CreateField
        {
            get
            {
                return createField;
            }
        }

        /// <summary>
        /// Gets the update command.
        /// 
        /// </summary>
        /// <value>
        /// The update command.
        /// </value>
        public static ICommand UpdateField
        {
            get
            {
                return updateField;
            }
        }

        /// <summary>
        /// Gets the overrule validation command.
        /// 
        /// </summary>
        /// <value>
        /// The overrule command.
        /// </value>
        public static ICommand OverruleValidation
        {
            get
            {
                return overruleValidation;
            }
        }

        /// <summary>
        /// Gets the delete field command.
        /// 
        /// </summary>
        /// <value>
        /// The delete field.
        /// </value>
        public static ICommand DeleteField
        {
            get
            {
                return deleteField;
            }
        }

        /// <summary>
        /// Gets the previous line command.
        /// 
        /// </summary>
        /// <value>
        /// The previous line.
        /// </value>
        public static ICommand PreviousLine
        {
            get
            {
                return previousLine;
            }
        }

        /// <summary>
        /// Gets the next line command.
        /// 
        /// </summary>
        /// <value>
        /// The next line.
        /// </value>
        public static ICommand NextLine
        {
            get
            {
                return nextLine;
            }
        }

        /// <summary>
        /// Gets the table move up command.
        /// 
        /// </summary>
        /// <value>
        /// The table move up.
        /// </value>
        public static ICommand TableMoveUp
        {
            get
            {
                return tableMoveUp;
            }
        }

        /// <summary>
        /// Gets the table move down command.
        /// 
        /// </summary>
        /// <value>
        /// The  table move down.
        /// </value>
        public static ICommand TableMoveDown
        {
            get
            {
                return tableMoveDown;
            }
        }

        /// <summary>
        /// Gets the table add field command.
        /// 
        /// </summary>
        /// <value>
        /// The table add field.
        /// </value>
        public static ICommand TableAddField
        {
            get
            {
                return tableAddField;
            }
        }

        /// <summary>
        /// Gets the table insert before command.
        /// 
        /// </summary>
        /// <value>
        /// The table insert before.
        /// </value>
        public static ICommand TableInsertBefore
        {
            get
            {
                return tableInsertBefore;
            }
        }

        /// <summary>
        /// Gets the table insert after command.
        /// 
        /// </summary>
        /// <value>
        /// The table insert after.
        /// </value>
        public static ICommand TableInsertAfter
        {
            get
            {
                return tableInsertAfter;
            }
        }

        /// <summary>
        /// Gets the table delete field command.
        /// 
        /// </summary>
        /// <value>
        /// The table delete field.
        /// </value>
        public static ICommand TableDeleteField
        {
            get
            {
                return tableDeleteField;
            }
        }
    }
}
