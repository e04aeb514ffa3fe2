/*
 * Provides the routed commands of the project manager view, each paired with a lazily built
 * ControlData that carries its label, tooltip text and, for two commands, a key tip. Each command
 * is a static readonly RoutedCommand created with the class. Its ControlData is created the first
 * time the matching property is read; the text is fetched from Babl.GetString at that moment and
 * cached for the life of the process. All descriptors share one sync lock. Command bindings have
 * to use the same RoutedCommand instances the descriptors point to, since WPF matches routed
 * commands by instance.
 */
using System.Windows.Input;

using IPSxCore;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    public class ProjectManagerCommands
    {
        /// <summary>
        /// One lock object guards the first creation of every descriptor below, so threads building
        /// different descriptors still wait on each other.
        /// </summary>
        private static object sync = new object();
        /// <summary>
        /// The name string is what WPF reports as the command's Name; the owner type registers
        /// where the command is declared.
        /// </summary>
        private static readonly RoutedCommand nextActivityCommand = new RoutedCommand("NextActivity", typeof(ProjectManagerCommands));
        private static readonly RoutedCommand restartActivityCommand = new RoutedCommand("RestartActivity", typeof(ProjectManagerCommands));

        private static readonly RoutedCommand startServiceCommand = new RoutedCommand("StartService", typeof(ProjectManagerCommands));
        private static readonly RoutedCommand stopServiceCommand = new RoutedCommand("StopService", typeof(ProjectManagerCommands));

        private static readonly RoutedCommand resendBatchCommand = new RoutedCommand("ResendBatch", typeof(ProjectManagerCommands));
        private static readonly RoutedCommand moveToValidationCommand = new RoutedCommand("MoveToValidation", typeof(ProjectManagerCommands));
        private static readonly RoutedCommand moveToExportCommand = new RoutedCommand("MoveToExport", typeof(ProjectManagerCommands));
        private static readonly RoutedCommand unlockBatchCommand = new RoutedCommand("UnlockBatch", typeof(ProjectManagerCommands));
        private static readonly RoutedCommand deleteBatchCommand = new RoutedCommand("DeleteBatch", typeof(ProjectManagerCommands));
        private static readonly RoutedCommand testOdbcCommand = new RoutedCommand("TestOdbc", typeof(ProjectManagerCommands));
        private static readonly RoutedCommand validateCommand = new RoutedCommand("Validate", typeof(ProjectManagerCommands));
        private static readonly RoutedCommand connectServiceCommand = new RoutedCommand("ConnectService", typeof(ProjectManagerCommands));
        private static readonly RoutedCommand disconnectServiceCommand = new RoutedCommand("DisonnectService", typeof(ProjectManagerCommands));

        private static readonly RoutedCommand editCommand = new RoutedCommand("Edit", typeof(ProjectManagementCommands));

        /// <summary>
        /// Each of these fields stays null until its property is first read and then holds the
        /// cached descriptor.
        /// </summary>
        private static ControlData edit;
        private static ControlData nextActivity;
        private static ControlData restartActivity;

        private static ControlData startService;
        private static ControlData stopService;

        private static ControlData unlockBatch;
        private static ControlData resendBatch;

        private static ControlData moveToValidation;
        private static ControlData moveToExport;

        private static ControlData deleteBatch;
        private static ControlData testOdbc;
        private static ControlData validate;
        private static ControlData connectService;
        private static ControlData disconnectService;


        /// <summary>
        /// Returns the shared Edit command instance that the Edit descriptor points to.
        /// </summary>
        public static RoutedCommand EditCommand
        {
            get
            {
                return editCommand;
            }
        }

        /// <summary>
        /// Builds the Edit descriptor on first access under the shared lock. Both its label and its
        /// tooltip come from the "Edit" resource key.
        /// </summary>
        public static ControlData Edit
        {
            get
            {
                if (edit == null)
                {
                    lock (sync)
                    {
                        edit = new ControlData()
                        {
                            Label = Babl.GetString("Edit"),
                            ToolTipDescription = Babl.GetString("Edit"),
                            Command = ProjectManagerCommands.EditCommand,
                        };
                    }
                }
                return edit;
            }
        }

        /// <summary>
        /// Handlers for the Next button must bind this instance, the same one the NextActivity
        /// descriptor holds.
        /// </summary>
        public static RoutedCommand NextActivityCommand
        {
            get
            {
                return nextActivityCommand;
            }
        }

        public static ControlData NextActivity
        {
            get
            {
                // The outer check skips the lock once the descriptor exists. The inner check stops
                // a thread that waited on the lock from replacing the instance another thread has
                // just built.
                if (nextActivity == null)
                {
                    lock (sync)
                    {
                        if (nextActivity == null)
                        {
                            // The label comes from the "Next" key and the tooltip from
                            // "NextActivityTip", and KeyTip is set to "N". Only this descriptor
                            // and RestartActivity set a KeyTip.
                            nextActivity = new ControlData() { Label = Babl.GetString("Next"), ToolTipDescription = Babl.GetString("NextActivityTip"), Command = ProjectManagerCommands.NextActivityCommand, KeyTip = "N" };
                        }
                    }
                }
                return nextActivity;
            }
        }

        public static RoutedCommand RestartActivityCommand
        {
            get
            {
                return restartActivityCommand;
            }
        }

        public static ControlData RestartActivity
        {
            get
            {
                if (restartActivity == null)
                {
                    lock (sync)
                    {
                        if (restartActivity == null)
                        {
                            // The label is taken from the "Resolve" key rather than a key named
                            // after the command, and KeyTip is "R".
                            restartActivity = new ControlData() { Label = Babl.GetString("Resolve"), ToolTipDescription = Babl.GetString("RestartActivityTip"), Command = ProjectManagerCommands.RestartActivityCommand, KeyTip = "R" };
                        }
                    }
                }
                return restartActivity;
           }
        }

        public static RoutedCommand StartServiceCommand
        {
            get
            {
                return startServiceCommand;
            }
        }

        /// <summary>
        /// Same lazy pattern. The label comes from "Start" and the tooltip from "StartService", a
        /// different key.
        /// </summary>
        public static ControlData StartService
        {
            get
            {
                if (startService == null)
                {
                    lock (sync)
                    {
                        if (startService == null)
                        {
                            startService = new ControlData() { Label = Babl.GetString("Start"), ToolTipDescription = Babl.GetString("StartService"), Command = ProjectManagerCommands.StartServiceCommand };
                        }
                    }
                }
                return startService;
            }
        }

        public static RoutedCommand StopServiceCommand
        {
            get
            {
                return stopServiceCommand;
            }
        }

        /// <summary>
        /// Mirrors StartService, with the label from "Stop" and the tooltip from "StopService".
        /// </summary>
        public static ControlData StopService
        {
            get
            {
                if (stopService == null)
                {
                    lock (sync)
                    {
                        if (stopService == null)
                        {
                            stopService = new ControlData() { Label = Babl.GetString("Stop"), ToolTipDescription = Babl.GetString("StopService"), Command = ProjectManagerCommands.StopServiceCommand };
                        }
                    }
                }
                return stopService;
            }
        }

        /// <summary>
        /// Returns the shared unlock command; the UnlockBatch descriptor below points to this same
        /// instance.
        /// </summary>
        public static RoutedCommand UnlockBatchCommand
        {
            get
            {
                return unlockBatchCommand;
            }
        }

        /// <summary>
        /// The label key is "UnlockBatch" and the tooltip key is "UnlockBatchTip".
        /// </summary>
        public static ControlData UnlockBatch
        {
            get
            {
                if (unlockBatch == null)
                {
                    lock (sync)
                    {
                        if (unlockBatch == null)
                        {
                            unlockBatch = new ControlData() { Label = Babl.GetString("UnlockBatch"), ToolTipDescription = Babl.GetString("UnlockBatchTip"), Command = ProjectManagerCommands.UnlockBatchCommand };
                        }
                    }
                }
                return unlockBatch;
            }
        }

        public static RoutedCommand ResendBatchCommand
        {
            get
            {
                return resendBatchCommand;
            }
        }

        /// <summary>
        /// Same pattern as UnlockBatch, using the "ResendBatch" and "ResendBatchTip" keys. The
        /// order of the initializer properties has no effect.
        /// </summary>
        public static ControlData ResendBatch
        {
            get
            {
                if (resendBatch == null)
                {
                    lock (sync)
                    {
                        if (resendBatch == null)
                        {
                            resendBatch = new ControlData() { Label = Babl.GetString("ResendBatch"), Command = ProjectManagerCommands.ResendBatchCommand, ToolTipDescription = Babl.GetString("ResendBatchTip") };
                        }
                    }
                }
                return resendBatch;
            }
        }


        public static RoutedCommand MoveToValidationCommand
        {
            get
            {
                return moveToValidationCommand;
            }
        }

        /// <summary>
        /// Unlike most descriptors here, this one sets Babel to a key string instead of filling
        /// Label and ToolTipDescription; MoveToExport does the same.
        /// </summary>
        public static ControlData MoveToValidation
        {
            get
            {
                if (moveToValidation == null)
                {
                    lock (sync)
                    {
                        if (moveToValidation == null)
                        {
                            moveToValidation = new ControlData()
                            {
                                Babel = "MoveToValidation",
                                Command = ProjectManagerCommands.MoveToValidationCommand
                            };
                        }
                    }
                }
                return moveToValidation;
            }
        }

        public static RoutedCommand MoveToExportCommand
        {
            get
            {
                return moveToExportCommand;
            }
        }

        /// <summary>
        /// Uses "MoveToExport" as its Babel key and holds the MoveToExportCommand instance.
        /// </summary>
        public static ControlData MoveToExport
        {
            get
            {
                if (moveToExport == null)
                {
                    lock (sync)
                    {
                        if (moveToExport == null)
                        {
                            moveToExport = new ControlData()
                            {
                                Babel = "MoveToExport",
                                Command = ProjectManagerCommands.MoveToExportCommand
                            };
                        }
                    }
                }
                return moveToExport;
            }
        }

        public static RoutedCommand DeleteBatchCommand
        {
            get
            {
                return deleteBatchCommand;
            }
        }

        /// <summary>
        /// The label comes from the generic "Delete" key and the tooltip from "DeleteTip", paired
        /// with the batch delete command.
        /// </summary>
        public static ControlData DeleteBatch
        {
            get
            {
                if (deleteBatch == null)
                {
                    lock (sync)
                    {
                        if (deleteBatch == null)
                        {
                            deleteBatch = new ControlData() { Label = Babl.GetString("Delete"), ToolTipDescription = Babl.GetString("DeleteTip"), Command = ProjectManagerCommands.DeleteBatchCommand };
                        }
                    }
                }
                return deleteBatch;
            }
        }

        public static RoutedCommand TestOdbcCommand
        {
            get
            {
                return testOdbcCommand;
            }
        }

        /// <summary>
        /// The label comes from "Test" and the tooltip from "TestConnection", bound to
        /// TestOdbcCommand.
        /// </summary>
        public static ControlData TestOdbc
        {
            get
            {
                if (testOdbc == null)
                {
                    lock (sync)
                    {
                        if (testOdbc == null)
                        {
                            testOdbc = new ControlData() { Label = Babl.GetString("Test"), ToolTipDescription = Babl.GetString("TestConnection"), Command = ProjectManagerCommands.TestOdbcCommand };
                        }
                    }
                }
                return testOdbc;
            }
        }

        public static RoutedCommand ValidateCommand
        {
            get
            {
                return validateCommand;
            }
        }

        /// <summary>
        /// Both label and tooltip come from the "Validate" key, so the tooltip repeats the label.
        /// </summary>
        public static ControlData Validate
        {
            get
            {
                if (validate == null)
                {
                    lock (sync)
                    {
                        if (validate == null)
                        {
                            validate = new ControlData() { Label = Babl.GetString("Validate"), ToolTipDescription = Babl.GetString("Validate"), Command = ProjectManagerCommands.ValidateCommand };
                        }
                    }
                }
                return validate;
            }
        }

        public static RoutedCommand ConnectServiceCommand
        {
            get
            {
                return connectServiceCommand;
            }
        }

        /// <summary>
        /// Label and tooltip both come from "Connect". It holds ConnectServiceCommand, whose routed
        /// name is "ConnectService".
        /// </summary>
        public static ControlData ConnectService
        {
            get
            {
                if (connectService == null)
                {
                    lock (sync)
                    {
                        if (connectService == null)
                        {
                            connectService = new ControlData() { Label = Babl.GetString("Connect"), ToolTipDescription = Babl.GetString("Connect"), Command = ProjectManagerCommands.ConnectServiceCommand };
                        }
                    }
                }
                return connectService;
            }
        }

        /// <summary>
        /// Returns the disconnect command; its routed Name is the string given where the field is
        /// created.
        /// </summary>
        public static RoutedCommand DisconnectServiceCommand
        {
            get
            {
                return disconnectServiceCommand;
            }
        }

        /// <summary>
        /// Label and tooltip both come from "Disconnect", bound to DisconnectServiceCommand.
        /// </summary>
        public static ControlData DisconnectService
        {
            get
            {
                if (disconnectService == null)
                {
                    lock (sync)
                    {
                        if (disconnectService == null)
                        {
                            disconnectService = new ControlData() { Label = Babl.GetString("Disconnect"), ToolTipDescription = Babl.GetString("Disconnect"), Command = ProjectManagerCommands.DisconnectServiceCommand };
                        }
                    }
                }
                return disconnectService;
            }
        }
    }
}
