/*
 * Describes the two-state lifecycle of a task type, Active and Inactive, wiring its events in the
 * constructor through the FSM base. Create enters Active; Desactivate and Reactivate switch
 * between the two states, Update keeps whichever state it fires in, and Delete is accepted from
 * both.
 */
using TorroVan.Types;

namespace LanvaLio.FiniteStateMachines
{
    /// <summary>
    /// Represents the Finite State Machine for the TaskType element.
    /// </summary>
    public class TaskTypeFSM : FSM<TaskTypeFSM.StateEnum, TaskTypeFSM.EventEnum>
    {
        /// <summary>
        /// Events of the TaskType FSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EventEnum
        {
            /// <summary>
            /// These EnumMember strings are what StringEnumConverter emits and parses, so the JSON
            /// name of Desactivate is "desactivate".
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "create")]
            Create = 0,
            [System.Runtime.Serialization.EnumMember(Value = "desactivate")]
            Desactivate = 1,
            [System.Runtime.Serialization.EnumMember(Value = "update")]
            Update = 2,
            [System.Runtime.Serialization.EnumMember(Value = "delete")]
            Delete = 3,
            [System.Runtime.Serialization.EnumMember(Value = "reactivate")]
            Reactivate = 4
        }

        /// <summary>
        /// States of the TaskTypeFSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StateEnum
        {
            [System.Runtime.Serialization.EnumMember(Value = "Active")]
            Active = 0,
            [System.Runtime.Serialization.EnumMember(Value = "Inactive")]
            Inactive = 1
        }

        public TaskTypeFSM()
        {
            // Transitions follow the AddSimpleState they belong under; Create comes right after
            // Start, before any state.
            FSMContext<StateEnum, EventEnum> fsmContext = Start();

            AddTransition(fsmContext, EventEnum.Create, StateEnum.Active);
            AddSimpleState(fsmContext, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Active);
            // Delete names no target state, unlike the other transitions here.
            AddTransition(fsmContext, EventEnum.Delete);
            AddSimpleState(fsmContext, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Reactivate, StateEnum.Active);
            // Update is a self-transition in both states, so it never changes activation.
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Delete);
        }
    }
}
