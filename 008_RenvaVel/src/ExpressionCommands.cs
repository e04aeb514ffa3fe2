/*
 * Supplies six lazily built, shared ControlData entries for the expression editing actions
 * (browse, add, edit, reset, clear and the wizard), each pairing a Babel key, an image name and a
 * WPF RoutedCommand. Every getter follows the same double-checked pattern on the shared sync
 * object, so the first caller builds the instance and each later caller gets that same object. A
 * RoutedCommand carries no handler of its own, so what each action does comes from command
 * bindings on the elements the command routes through.
 */
using System.Windows.Input;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    public static class ExpressionCommands
    {
        #region Static Fields
        /// <summary>
        /// Single lock shared by all six getters, so two threads creating different entries at the
        /// same moment still take turns.
        /// </summary>
        static object sync = new object();
        static ControlData browse;
        static ControlData addExpression;
        static ControlData editExpression;
        static ControlData resetExpression;
        static ControlData clearExpression;
        static ControlData expressionWizard;
        #endregion

        #region Public Properties
        public static ControlData Browse
        {
            get
            {
                // Outer check lets every call after the first return the cached instance without
                // taking the lock.
                if (browse == null)
                {
                    lock (sync)
                    {
                        // Second check inside the lock covers two threads that both passed the
                        // outer check: only the first builds the instance, and the second finds it
                        // already set and skips creation.
                        if (browse == null)
                        {
                            // The instance is cached, so bindings registered against this
                            // RoutedCommand keep matching it on later reads of the property.
                            browse = new ControlData()
                            {
                                Babel = "Browse",
                                ImageName = "MetroBrowse2013Image",
                                Command = new RoutedCommand("Browse", typeof(ExpressionCommands)),
                            };
                        }
                    }
                }
                return browse;
            }
        }
        public static ControlData AddExpression
        {
            get
            {
                if (addExpression == null)
                {
                    lock (sync)
                    {
                        if (addExpression == null)
                        {
                            // The Babel key (AddCondition) differs from the command name
                            // (AddExpression), so code that looks up one of them must use its own
                            // string.
                            addExpression = new ControlData()
                            {
                                Babel = "AddCondition",
                                ImageName = "MetroAddImage",
                                Command = new RoutedCommand("AddExpression", typeof(ExpressionCommands)),
                            };
                        }
                    }
                }
                return addExpression;
            }
        }
        public static ControlData EditExpression
        {
            get
            {
                if (editExpression == null)
                {
                    lock (sync)
                    {
                        if (editExpression == null)
                        {
                            editExpression = new ControlData()
                            {
                                Babel = "EditCondition",
                                ImageName = "MetroEditImage",
                                Command = new RoutedCommand("EditExpression", typeof(ExpressionCommands)),
                            };
                        }
                    }
                }
                return editExpression;
            }
        }
        public static ControlData ResetExpression
        {
            get
            {
                if (resetExpression == null)
                {
                    lock (sync)
                    {
                        if (resetExpression == null)
                        {
                            resetExpression = new ControlData()
                            {
                                Babel = "Reset",
                                ImageName = "MetroVirtualRescanImage",
                                Command = new RoutedCommand("ResetExpression", typeof(ExpressionCommands)),
                            };
                        }
                    }
                }
                return resetExpression;
            }
        }
        public static ControlData ClearExpression
        {
            get
            {
                if (clearExpression == null)
                {
                    lock (sync)
                    {
                        if (clearExpression == null)
                        {
                            // The clear action is labelled with the DeleteCondition key and the
                            // delete image, while its command name stays ClearExpression.
                            clearExpression = new ControlData()
                            {
                                Babel = "DeleteCondition",
                                ImageName = "MetroDeleteImage",
                                Command = new RoutedCommand("ClearExpression", typeof(ExpressionCommands)),
                            };
                        }
                    }
                }
                return clearExpression;
            }
        }
        public static ControlData ExpressionWizard
        {
            get
            {
                if (expressionWizard == null)
                {
                    lock (sync)
                    {
                        if (expressionWizard == null)
                        {
                            // Only this entry sets ToolTipDescription, and Babl.GetString runs
                            // just once, on first access, so the stored text stays as it was then
                            // even if GetString would later return something else.
                            expressionWizard = new ControlData()
                            {
                                Babel = "Wizard",
                                ToolTipDescription = Babl.GetString("Wizard"),
                                ImageName = "MetroMagicImage",
                                Command = new RoutedCommand("ExpressionWizard", typeof(ExpressionCommands)),
                            };
                        }
                    }
                }
                return expressionWizard;
            }
        }
        #endregion
    }
}
