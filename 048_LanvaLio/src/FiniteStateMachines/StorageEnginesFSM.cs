/*
 * Defines the lifecycle of a storage engine as three states, Active, ReadOnly and Inactive, and
 * the events that move between them. The constructor builds the graph once per instance through
 * the FSM base: Start gives a context, then states and transitions are registered on it in
 * sequence. Each state can reach each other state directly: Create enters Active, ActivateReadOnly
 * and Desactivate lead to ReadOnly and Inactive, and Reactivate returns to Active.
 */
using TorroVan.Types;

namespace LanvaLio.FiniteStateMachines
{
    /// <summary>
    /// Represents the Finite State Machine for the StorageEngines element.
    /// </summary>
    public class StorageEnginesFSM : FSM<StorageEnginesFSM.StateEnum, StorageEnginesFSM.EventEnum>
    {
        /// <summary>
        /// Events of the StorageEngines FSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EventEnum
        {
            /// <summary>
            /// The EnumMember values are the JSON strings StringEnumConverter writes and reads, so
            /// events travel in lower camel case such as "activateReadOnly"; renaming a value
            /// changes the wire format.
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "create")]
            Create = 0,
            [System.Runtime.Serialization.EnumMember(Value = "activateReadOnly")]
            ActivateReadOnly = 1,
            [System.Runtime.Serialization.EnumMember(Value = "desactivate")]
            Desactivate = 2,
            [System.Runtime.Serialization.EnumMember(Value = "reactivate")]
            Reactivate = 3
        }

        /// <summary>
        /// States of the StorageEnginesFSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StateEnum
        {
            [System.Runtime.Serialization.EnumMember(Value = "Active")]
            Active = 0,
            [System.Runtime.Serialization.EnumMember(Value = "ReadOnly")]
            ReadOnly = 1,
            [System.Runtime.Serialization.EnumMember(Value = "Inactive")]
            Inactive = 2
        }

        /// <summary>
        /// Returns the StorageEngines FSM.
        /// </summary>
        public StorageEnginesFSM()
        {
            // Each transition is listed under the AddSimpleState call of the state it leaves; the
            // Create transition comes straight after Start, ahead of any state.
            FSMContext<StorageEnginesFSM.StateEnum, StorageEnginesFSM.EventEnum> fsmContext = Start();
            AddTransition(fsmContext, EventEnum.Create, StateEnum.Active);
            AddSimpleState(fsmContext, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.ActivateReadOnly, StateEnum.ReadOnly);
            AddTransition(fsmContext, EventEnum.Desactivate, StateEnum.Inactive);
            AddSimpleState(fsmContext, StateEnum.ReadOnly);
            AddTransition(fsmContext, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Desactivate, StateEnum.Inactive);
            AddSimpleState(fsmContext, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.ActivateReadOnly, StateEnum.ReadOnly);
        }
    }
}
