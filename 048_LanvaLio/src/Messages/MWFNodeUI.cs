/*
 * Adds to MWFNode the settings of a workflow node that presents a task to users: task users and
 * supervisors, scripting options, notification mode, acceptance and subtask flags, a task column
 * layout, two limits and two delays. The parameterless constructor and Initialize both apply the
 * defaults in InitializeSpecificFields, and the sign, upload, verify and vote nodes inherit them
 * through constructor chaining. The copy constructor clones every reference member through its
 * runtime type and copies the flags, the enum and the limits by value.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeUI : MWFNode
    {
        [JsonProperty("taskUser")]
        public MWFTaskUser TaskUser { get; set; }

        [JsonProperty("taskScriptingOptions")]
        public MWFTaskScriptingOptions TaskScriptingOptions { get; set; }

        [JsonProperty("supervisors")]
        public MWFTaskUser Supervisors { get; set; }

        [JsonProperty("overrideSupervisors")]
        public bool OverrideSupervisors { get; set; }

        [JsonProperty("notification")]
        public EWorkflowNotificationMode Notification { get; set; }

        [JsonProperty("autoAccept")]
        public bool AutoAccept { get; set; }

        [JsonProperty("canCreateSubtasks")]
        public bool CanCreateSubtasks { get; set; }

        [JsonProperty("overrideOperators")]
        public bool OverrideOperators { get; set; }

        [JsonProperty("taskColumnsConfiguration")]
        public MDataGridConfiguration TaskColumnsConfiguration { get; set; }

        [JsonProperty("waitForNextTask")]
        public bool WaitForNextTask { get; set; }

        /// <summary>
        /// Limit1 and Limit2 are nullable and get no default, so they stay null until set.
        /// </summary>
        [JsonProperty("limit1")]
        public int? Limit1 { get; set; }

        [JsonProperty("limit2")]
        public int? Limit2 { get; set; }

        [JsonProperty("delay1")]
        public MWFNodeDelay Delay1 { get; set; }

        [JsonProperty("delay2")]
        public MWFNodeDelay Delay2 { get; set; }

        /// <summary>
        /// The implicit parameterless MWFNode constructor runs before this body, so these defaults
        /// are applied after whatever MWFNode sets.
        /// </summary>
        public MWFNodeUI() {
            InitializeSpecificFields();
        }


        public MWFNodeUI(MWFNodeUI toCopy)
            : base(toCopy)
        {
            // Each reference member is cloned only when non-null, so a null member stays null;
            // each clone needs a constructor on the runtime type that takes the source, or
            // Activator throws MissingMethodException.
            this.TaskUser = toCopy.TaskUser != null ? (MWFTaskUser)Activator.CreateInstance(toCopy.TaskUser.GetType(), new object[] { toCopy.TaskUser }) : null;
            this.TaskScriptingOptions = toCopy.TaskScriptingOptions != null ? (MWFTaskScriptingOptions)Activator.CreateInstance(toCopy.TaskScriptingOptions.GetType(), new object[] { toCopy.TaskScriptingOptions }) : null;
            this.Supervisors = toCopy.Supervisors != null ? (MWFTaskUser)Activator.CreateInstance(toCopy.Supervisors.GetType(), new object[] { toCopy.Supervisors }) : null;
            this.OverrideSupervisors = toCopy.OverrideSupervisors;
            this.Notification = toCopy.Notification;
            this.AutoAccept = toCopy.AutoAccept;
            this.CanCreateSubtasks = toCopy.CanCreateSubtasks;
            this.OverrideOperators = toCopy.OverrideOperators;
            this.TaskColumnsConfiguration = toCopy.TaskColumnsConfiguration != null ? (MDataGridConfiguration)Activator.CreateInstance(toCopy.TaskColumnsConfiguration.GetType(), new object[] { toCopy.TaskColumnsConfiguration }) : null;
            this.WaitForNextTask = toCopy.WaitForNextTask;
            this.Limit1 = toCopy.Limit1;
            this.Limit2 = toCopy.Limit2;
            this.Delay1 = toCopy.Delay1 != null ? (MWFNodeDelay)Activator.CreateInstance(toCopy.Delay1.GetType(), new object[] { toCopy.Delay1 }) : null;
            this.Delay2 = toCopy.Delay2 != null ? (MWFNodeDelay)Activator.CreateInstance(toCopy.Delay2.GetType(), new object[] { toCopy.Delay2 }) : null;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// AutoAccept is the only flag that defaults to true; calling Initialize on an existing
        /// node resets these six members and leaves task users, scripting options, column layout,
        /// limits and delays untouched.
        /// </summary>
        private void InitializeSpecificFields()
        {
            OverrideSupervisors = false;
            Notification = EWorkflowNotificationMode.None;
            AutoAccept = true;
            CanCreateSubtasks = false;
            OverrideOperators = false;
            WaitForNextTask = false;
        }

    }	// end of MWFNodeUI	
}
