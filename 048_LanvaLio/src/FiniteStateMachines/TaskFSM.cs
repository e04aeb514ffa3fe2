using System;
using TorroVan.Types;

namespace LanvaLio.FiniteStateMachines
{
    /// <summary>
    /// Represents the Finite State Machine for the Task element.
    /// </summary>
    public class TaskFSM : FSM<TaskFSM.StateEnum, TaskFSM.EventEnum>
    {
        /// <summary>
        /// Events are serialized by their EnumMember value, so Opportune appears in JSON as
        /// "opportune"; the explicit numbers keep the integer values fixed if members are
        /// reordered.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EventEnum
        {
            [System.Runtime.Serialization.EnumMember(Value = "create")]
            Create = 0,
            [System.Runtime.Serialization.EnumMember(Value = "opportune")]
            Opportune = 1,
            [System.Runtime.Serialization.EnumMember(Value = "reassign")]
            Reassign = 2,
            [System.Runtime.Serialization.EnumMember(Value = "unassign")]
            Unassign = 3,
            [System.Runtime.Serialization.EnumMember(Value = "cancel")]
            Cancel = 4,
            [System.Runtime.Serialization.EnumMember(Value = "progress")]
            Progress = 5,
            [System.Runtime.Serialization.EnumMember(Value = "accept")]
            Accept = 6,
            [System.Runtime.Serialization.EnumMember(Value = "reject")]
            Reject = 7,
            [System.Runtime.Serialization.EnumMember(Value = "split")]
            Split = 8,
            [System.Runtime.Serialization.EnumMember(Value = "transfer")]
            Transfer = 9,
            [System.Runtime.Serialization.EnumMember(Value = "diffuse")]
            Diffuse = 10,
            [System.Runtime.Serialization.EnumMember(Value = "finish")]
            Finish = 11,
            [System.Runtime.Serialization.EnumMember(Value = "archive")]
            Archive = 12,
            [System.Runtime.Serialization.EnumMember(Value = "delete")]
            Delete = 13
        }

        /// <summary>
        /// States serialize under their PascalCase EnumMember names, e.g. WIP as "WIP"; Split is
        /// both a state and an event name, with JSON spellings "Split" and "split".
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StateEnum
        {
            [System.Runtime.Serialization.EnumMember(Value = "Waiting")]
            Waiting = 0,
            [System.Runtime.Serialization.EnumMember(Value = "ToDo")]
            ToDo = 1,
            [System.Runtime.Serialization.EnumMember(Value = "WIP")]
            WIP = 2,
            [System.Runtime.Serialization.EnumMember(Value = "Finished")]
            Finished = 3,
            [System.Runtime.Serialization.EnumMember(Value = "Canceled")]
            Canceled = 4,
            [System.Runtime.Serialization.EnumMember(Value = "Rejected")]
            Rejected = 5,
            [System.Runtime.Serialization.EnumMember(Value = "Archived")]
            Archived = 6,
            [System.Runtime.Serialization.EnumMember(Value = "Split")]
            Split = 7
        }

        public TaskFSM()
        {            
            // Transitions are grouped by position: each follows the AddSimpleState of the state it
            // leaves, and Create follows Start directly, ahead of any state.
            FSMContext<StateEnum, EventEnum> fsmContext = Start();

            AddTransition(fsmContext, EventEnum.Create, StateEnum.Waiting);
            AddSimpleState(fsmContext, StateEnum.Waiting);
            // From Waiting, only Opportune advances; Reassign, Unassign and Progress keep the task
            // in Waiting, and Cancel moves it to Canceled.
            AddTransition(fsmContext, EventEnum.Opportune, StateEnum.ToDo);
            AddTransition(fsmContext, EventEnum.Reassign, StateEnum.Waiting);
            AddTransition(fsmContext, EventEnum.Unassign, StateEnum.Waiting);
            AddTransition(fsmContext, EventEnum.Cancel, StateEnum.Canceled);
            AddTransition(fsmContext, EventEnum.Progress, StateEnum.Waiting);
            AddSimpleState(fsmContext, StateEnum.ToDo);
            AddTransition(fsmContext, EventEnum.Reassign, StateEnum.Waiting);
            AddTransition(fsmContext, EventEnum.Unassign, StateEnum.Waiting);
            AddTransition(fsmContext, EventEnum.Progress, StateEnum.ToDo);
            AddTransition(fsmContext, EventEnum.Accept, StateEnum.WIP);
            AddTransition(fsmContext, EventEnum.Reject, StateEnum.Rejected);
            AddTransition(fsmContext, EventEnum.Cancel, StateEnum.Canceled);
            AddTransition(fsmContext, EventEnum.Split, StateEnum.Split);
            AddTransition(fsmContext, EventEnum.Transfer, StateEnum.ToDo);
            AddSimpleState(fsmContext, StateEnum.WIP);
            // In WIP, Progress and Diffuse keep the state, while Reassign and Unassign send the
            // task back to Waiting.
            AddTransition(fsmContext, EventEnum.Progress, StateEnum.WIP);
            AddTransition(fsmContext, EventEnum.Diffuse, StateEnum.WIP);
            AddTransition(fsmContext, EventEnum.Reassign, StateEnum.Waiting);
            AddTransition(fsmContext, EventEnum.Unassign, StateEnum.Waiting);
            AddTransition(fsmContext, EventEnum.Reject, StateEnum.Rejected);
            // Finish is the only event listed from WIP to Finished.
            AddTransition(fsmContext, EventEnum.Finish, StateEnum.Finished);
            AddTransition(fsmContext, EventEnum.Cancel, StateEnum.Canceled);
            AddTransition(fsmContext, EventEnum.Split, StateEnum.Split);
            AddTransition(fsmContext, EventEnum.Transfer, StateEnum.ToDo);
            AddSimpleState(fsmContext, StateEnum.Finished);
            AddTransition(fsmContext, EventEnum.Archive, StateEnum.Archived);
            AddTransition(fsmContext, EventEnum.Transfer, StateEnum.ToDo);
            AddSimpleState(fsmContext, StateEnum.Canceled);
            AddTransition(fsmContext, EventEnum.Archive, StateEnum.Archived);
            AddTransition(fsmContext, EventEnum.Transfer, StateEnum.ToDo);
            AddSimpleState(fsmContext, StateEnum.Rejected);
            AddTransition(fsmContext, EventEnum.Reassign, StateEnum.Waiting);
            AddTransition(fsmContext, EventEnum.Unassign, StateEnum.Waiting);
            AddTransition(fsmContext, EventEnum.Archive, StateEnum.Archived);
            AddTransition(fsmContext, EventEnum.Transfer, StateEnum.ToDo);
            AddSimpleState(fsmContext, StateEnum.Archived);
            // Delete is registered with no target state, unlike every other transition in this
            // machine, and is the only event listed under Archived.
            AddTransition(fsmContext, EventEnum.Delete);
            AddSimpleState(fsmContext, StateEnum.Split);
            // Under Split, Finish and Cancel both lead to WIP rather than Finished or Canceled,
            // while Reassign, Split and Diffuse keep the task in Split.
            AddTransition(fsmContext, EventEnum.Finish, StateEnum.WIP);
            AddTransition(fsmContext, EventEnum.Cancel, StateEnum.WIP);
            AddTransition(fsmContext, EventEnum.Reassign, StateEnum.Split);
            AddTransition(fsmContext, EventEnum.Split, StateEnum.Split);
            AddTransition(fsmContext, EventEnum.Diffuse, StateEnum.Split);
        }
    }
}
