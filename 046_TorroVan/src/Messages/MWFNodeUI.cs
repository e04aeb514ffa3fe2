/*
 * Configures a user-facing workflow node: who works its tasks and who supervises them,
 * reservation, notification and scripting options, task list columns, and flags for accepting and
 * chaining tasks. It extends MWFNode and is the base of MWFNodeUpload and MWFNodeVote, whose
 * constructors and Initialize run this class's steps before their own. The copy constructor clones
 * each nested object by its runtime type and copies flags and strings directly. Initialize resets
 * only the flags and the notification code and leaves the nested objects as they are.
 */
using Newtonsoft.Json;
using System;

/// node user Notification
namespace TorroVan.Messages
{
    [Serializable]
    public class MWFNodeUI : MWFNode
    {
        // A notification type can be expressed via any of the variable below:

        public static readonly string NOTIFICATION_NONE = "N";

        public static readonly string NOTIFICATION_IMMEDIATE = "I";

        public static readonly string NOTIFICATION_DELAYED = "D";

        /// <summary>
        /// ALL_NOTIFICATION lists the three notification codes. Notification is a plain string, and
        /// nothing in this class checks it against this array.
        /// </summary>
        public static readonly string[] ALL_NOTIFICATION = { NOTIFICATION_NONE, NOTIFICATION_IMMEDIATE, NOTIFICATION_DELAYED };

        [JsonProperty(PropertyName = "taskUser")]
        public MWFTaskUser TaskUser;

        [JsonProperty(PropertyName = "overrideOperators")]
        public bool OverrideOperators;

        [JsonProperty(PropertyName = "supervisors")]
        public MWFTaskUser Supervisors;

        [JsonProperty(PropertyName = "overrideSupervisors")]
        public bool OverrideSupervisors;

        [JsonProperty(PropertyName = "reservationOptions")]
        public MWFNodeReservationOptions ReservationOptions;

        [JsonProperty(PropertyName = "notification")]
        public string Notification;

        [JsonProperty(PropertyName = "autoAccept")]
        public bool AutoAccept;

        [JsonProperty(PropertyName = "canCreateSubtasks")]
        public bool CanCreateSubtasks;

        [JsonProperty(PropertyName = "taskColumnsConfiguration")]
        public MDataGridConfiguration TaskColumnsConfiguration;

        [JsonProperty(PropertyName = "waitForNextTask")]
        public bool WaitForNextTask;

        [JsonProperty(PropertyName = "autoNextTask")]
        public bool AutoNextTask;

        [JsonProperty(PropertyName = "taskScriptingOptions")]
        public MWFTaskScriptingOptions TaskScriptingOptions;

        public MWFNodeUI()
        {
            InitializeSpecificFields();
        }

        public MWFNodeUI(MWFNodeUI toCopy) : base(toCopy)
        {
            TaskUser = (null != toCopy.TaskUser) ? (MWFTaskUser)Activator.CreateInstance(toCopy.TaskUser.GetType(), toCopy.TaskUser) : default(MWFTaskUser);
            OverrideOperators = toCopy.OverrideOperators;
            // Supervisors is typed MWFTaskUser, but Activator uses the runtime type. An
            // MWFScriptTaskUser held here is therefore copied as an MWFScriptTaskUser, Script
            // included.
            Supervisors = (null != toCopy.Supervisors) ? (MWFTaskUser)Activator.CreateInstance(toCopy.Supervisors.GetType(), toCopy.Supervisors) : default(MWFTaskUser);
            OverrideSupervisors = toCopy.OverrideSupervisors;
            ReservationOptions = (null != toCopy.ReservationOptions) ? (MWFNodeReservationOptions)Activator.CreateInstance(toCopy.ReservationOptions.GetType(), toCopy.ReservationOptions) : default(MWFNodeReservationOptions);
            Notification = toCopy.Notification;
            AutoAccept = toCopy.AutoAccept;
            CanCreateSubtasks = toCopy.CanCreateSubtasks;
            TaskColumnsConfiguration = (null != toCopy.TaskColumnsConfiguration) ? (MDataGridConfiguration)Activator.CreateInstance(toCopy.TaskColumnsConfiguration.GetType(), toCopy.TaskColumnsConfiguration) : default(MDataGridConfiguration);
            WaitForNextTask = toCopy.WaitForNextTask;
            AutoNextTask = toCopy.AutoNextTask;
            TaskScriptingOptions = (null != toCopy.TaskScriptingOptions) ? (MWFTaskScriptingOptions)Activator.CreateInstance(toCopy.TaskScriptingOptions.GetType(), toCopy.TaskScriptingOptions) : default(MWFTaskScriptingOptions);
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Sets the defaults: notification off, AutoAccept and AutoNextTask on, the other flags
        /// off. Setting false explicitly matters when Initialize is called on a reused object,
        /// where earlier values would otherwise remain.
        /// </summary>
        private void InitializeSpecificFields()
        {
            OverrideOperators = false;
            OverrideSupervisors = false;
            Notification = NOTIFICATION_NONE;
            AutoAccept = true;
            CanCreateSubtasks = false;
            WaitForNextTask = false;
            AutoNextTask = true;
        }
    }
}
