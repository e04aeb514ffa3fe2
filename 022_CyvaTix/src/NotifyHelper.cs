/*
 * Sends tray notifications when a project's counts of failed, update-available or rejected batches
 * rise. Update or Init stores a baseline counter snapshot the first time a project is seen.
 * ProjectNotify takes a fresh snapshot, sends one message for each watched status whose count
 * rose, and replaces the stored snapshot with the fresh one. Every public method except Notify's
 * empty-message check does nothing unless a .notify file exists in the local repository path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IPSxCore;
using WPFLocalizeExtension.Engine;
using CyvaTixApi;

namespace CyvaTix
{
    public class NotifyHelper
    {
        #region Private declarations

        /// <summary>
        /// Only these statuses are compared; changes in any other status are never notified.
        /// </summary>
        private BatchStatus[] statusToNotify =
        {
            BatchStatus.Failed,
            BatchStatus.UpdateAvailable,
            BatchStatus.Rejected
        };

        /// <summary>
        /// Last snapshot taken per project Id, used as the baseline by ProjectNotify.
        /// </summary>
        private Dictionary<Guid, BatchCounter> counters;

        /// <summary>
        /// Cleared at the start of each ProjectNotify call and set to the exception message when a
        /// send fails.
        /// </summary>
        private string lastError;

        #endregion

        #region Contructors

        public NotifyHelper()
        {
            counters = new Dictionary<Guid, BatchCounter>();

            // A static pipe name, set again by every constructor.
            TrayIconNotification.PipeName = "IPS12ServicePipe";
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The resource key is built from the status name plus a suffix: Failed with count 3 uses
        /// ActivityStatusFailedNotifyPlural formatted with 3, while a count of 1 or less uses the
        /// singular key without the count.
        /// </summary>
        private string buildNotification(BatchStatus status, int count)
        {
            string result = string.Empty;
            if (count > 1)
            {
                return string.Format(
                    Babl.GetString("ActivityStatus" + status.ToString() + "NotifyPlural"),
                    count);
            }
            else
            {
                return
                    Babl.GetString("ActivityStatus" + status.ToString() + "NotifySingular");
            }
        }

        private bool notifyIsActive
        {
            get
            {
                // The file is checked on every access, so creating or deleting it takes effect on
                // the next call.
                return File.Exists(Path.Combine(ProjectManager.LocalRepositoryPath, ".notify"));
            }
        }

        #endregion Private methods

        #region Public methods

        public void Update(ManagedProject[] projects)
        {
            if (!notifyIsActive)
            {
                return;
            }

            if ((projects == null) || (projects.Length == 0))
            {
                return;
            }

            foreach (var item in projects)
            {
                // Projects that already have a snapshot keep it, so Update never resets an
                // existing baseline.
                if (!counters.ContainsKey(item.Id))
                {
                    counters.Add(item.Id, item.GetBatchCounter(false));
                }
            }
        }

        public void Init(ManagedProject project)
        {
            if (!notifyIsActive)
            {
                return;
            }

            if (project == null)
            {
                return;
            }

            if (!counters.ContainsKey(project.Id))
            {
                counters.Add(project.Id, project.GetBatchCounter(false));
            }
        }

        public void Notify(string message, NotifyIcon icon = NotifyIcon.None)
        {
            if (string.IsNullOrEmpty(message))
                return;

            if (!notifyIsActive)
            {
                return;
            }

            // The text is passed through TranslateErrorMessage before sending; exceptions from
            // Send reach the caller.
            TrayIconNotification.Send(CyvaTixApi.ProjectManager.TranslateErrorMessage(message), icon);
        }

        public bool ProjectNotify(ManagedProject project)
        {
            lastError = null;

            if (project == null)
            {
                return false;
            }

            if (!notifyIsActive)
            {
                return false;
            }

            bool hasError = false;

            BatchCounter newState = project.GetBatchCounter(false);
            BatchCounter oldState;
            counters.TryGetValue(project.Id, out oldState);

            // A project without a baseline returns false and stores nothing, so Init or Update
            // must have seen it first.
            if (oldState == null)
            {
                return false;
            }

            foreach (var status in statusToNotify)
            {
                // The message carries the new total, not the rise: Failed going from 2 to 5 sends
                // the plural text with 5.
                if ((newState[status] - oldState[status]) > 0)
                {
                    try
                    {
                        TrayIconNotification.Send(buildNotification(status, newState[status]), NotifyIcon.None);
                    }
                    catch (Exception err)
                    {
                        hasError = true;
                        lastError = err.Message;
                    }
                }

                // The first failed send stops the loop, and later statuses are skipped for this
                // call.
                if (hasError)
                {
                    break;
                }
            }

            // The snapshot is replaced even after a failed send, so rises already sent or skipped
            // are not reported again.
            counters[project.Id] = newState;

            return hasError;
        }

        #endregion
    }
}
