/*
 * Installs the batch service as an automatically started Windows service under LocalSystem, and
 * adds steps around the standard install, commit and uninstall phases. Install and Uninstall first
 * stop a running copy of the service, then call the base installers. Commit runs after the base
 * commit. It creates the event source, widens folder and service access to the world SID, sets the
 * Application log overflow policy and recovery options, and then starts the service. Failures in
 * the overflow, recovery and start steps are written to the event log instead of ending Commit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Security.Principal;
using System.ServiceProcess;
using CyvaTixApi;

namespace CyvaTix
{
    /// <summary>
    /// Lets installer tools such as InstallUtil find this class in the assembly and run it.
    /// </summary>
    [RunInstaller(true)]
    public class BatchServiceInstaller : Installer
    {
        #region Private declarations

        /// <summary>
        /// Disposed in Dispose; stays null unless components are added to it.
        /// </summary>
        private IContainer components = null;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        #endregion

        #region Constructors

        public BatchServiceInstaller()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public methods

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
        public override void Commit(IDictionary savedState)
        {
            // The base commit runs first, so the child installers have committed the service
            // registration before it is configured and started below.
            base.Commit(savedState);

            // The source is created only when it is missing, so running Commit again does not fail
            // here or write a second creation entry.
            if (!EventLog.SourceExists(BatchService.Name))
            {
                EventLog.CreateEventSource(BatchService.Name, "Application");

                EventLog.WriteEntry(
                    BatchService.Name,
                    "Log created batch service",
                    EventLogEntryType.Information);
            }

            //// Alter right on folder

            ServiceInstallHelper.SetFolderPermissions(
                BatchService.Name,
                "LocalProjects",

                WellKnownSidType.WorldSid,
                false);
            // The Temp folder gets the same world SID and false flag as LocalProjects.
            ServiceInstallHelper.SetFolderPermissions(
                BatchService.Name,
                "Temp",
                WellKnownSidType.WorldSid,
                false);

            ServiceInstallHelper.SetServicePermissions(BatchService.Name, WellKnownSidType.WorldSid);

            //// Alter policy on Application log

            try
            {
                var ev = new System.Diagnostics.EventLog("Application");

                // The policy is changed only when it differs; the 0 is the retention-days
                // argument, which OverwriteAsNeeded does not use.
                if (ev.OverflowAction != OverflowAction.OverwriteAsNeeded)
                {
                    ev.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry(
                    BatchService.Name,
                    "Unable to change log overflow policy (" + ex.Message + ")",
                    EventLogEntryType.Warning);
            }

            //// Alter recovery options

            try
            {
                // A failure here is logged as a warning and Commit goes on to start the service.
                ServiceInstallHelper.SetRecoveryOptions(BatchService.Name);
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry(
                    BatchService.Name,
                    "Unable to change recovery options (" + ex.Message + ")",
                    EventLogEntryType.Warning);
            }

            //// Start the service

            ServiceController controller = null;

            try
            {
                controller = new ServiceController(BatchService.Name);

                // The service is started only when it is not already running; a failed status read
                // or start is logged as an error and the commit still completes.
                if (controller.Status != ServiceControllerStatus.Running)
                {
                    controller.Start();
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry(BatchService.Name, "Unable to start the service (" + ex.Message + ")", EventLogEntryType.Error);
            }
            finally
            {
                // The controller is null only when its constructor threw.
                if (controller != null)
                {
                    controller.Dispose();
                }
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
        public override void Uninstall(IDictionary savedState)
        {
            bool serviceExists = true;

            // A failure to set the name marks the service as absent; a Status query on a service
            // that is not installed throws and is swallowed by the empty catch, so uninstall goes
            // on either way.
            ServiceController cService = new ServiceController();

            try
            {
                cService.ServiceName = BatchService.Name;
            }
            catch (Exception)
            {
                serviceExists = false;
                cService.Close();
            }

            if (serviceExists)
            {
                try
                {
                    if (cService.Status == ServiceControllerStatus.Running)
                    {
                        ServiceInstallHelper.StopService(BatchService.Name);
                    }
                }
                catch
                {
                }
                finally
                {
                    cService.Close();
                }
            }

            // The final entry is written before the source is deleted, because afterwards the
            // source name no longer resolves to a log.
            if (EventLog.SourceExists(BatchService.Name))
            {
                EventLog.WriteEntry(
                    BatchService.Name,
                    "Log removed",
                    EventLogEntryType.Information);

                EventLog.DeleteEventSource(BatchService.Name);
            }

            // Uninstall del servizio

            base.Uninstall(savedState);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
        public override void Install(IDictionary stateSaver)
        {
            bool serviceExists = true;

            // Same check as in Uninstall: a running copy left by an earlier install is stopped
            // before base.Install acts on the service.
            ServiceController cService = new ServiceController();

            try
            {
                cService.ServiceName = BatchService.Name;
            }
            catch (Exception)
            {
                serviceExists = false;
                cService.Close();
            }

            if (serviceExists)
            {
                try
                {
                    if (cService.Status == ServiceControllerStatus.Running)
                    {
                        ServiceInstallHelper.StopService(BatchService.Name);
                    }
                }
                catch
                {
                }
                finally
                {
                    cService.Close();
                }
            }

            base.Install(stateSaver);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
        public override void Rollback(IDictionary savedState)
        {
            // Adds nothing; the child installers undo their own work through the base call.
            base.Rollback(savedState);
        }

        #endregion

        #region Disposer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Account is LocalSystem, so no user name or password is set. ServiceName must match the
        /// BatchService.Name that Commit and Uninstall use to find the service, and adding both
        /// installers to Installers lets the base Install, Commit, Rollback and Uninstall drive
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();

            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;

            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.ServiceName = BatchService.Name;
            this.serviceInstaller1.Description = BatchService.Description;
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

            // 
            // BatchServiceInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                                                                                       this.serviceProcessInstaller1,
                                                                                       this.serviceInstaller1
                                                                                   });
        }

        #endregion
    }
}
