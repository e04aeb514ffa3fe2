/*
 * Sets out the lifecycle of thumbnail settings over three states, Reserved, Active and Inactive,
 * registered once in the constructor. Create leads to Active; from there Desactivate and
 * Reactivate toggle Active and Inactive, Update keeps the current state and Delete, which names no
 * target, is listed under both. Reserved takes only Update, which loops back to Reserved, and no
 * transition listed here targets it from another state.
 */
using TorroVan.Types;

namespace LanvaLio.FiniteStateMachines
{
    /// <summary>
    /// Represents the Finite State Machine for the ThumbnailSettings element.
    /// </summary>
    public class ThumbnailSettingsFSM : FSM<ThumbnailSettingsFSM.StateEnum, ThumbnailSettingsFSM.EventEnum>
    {
        /// <summary>
        /// Events of the ThumbnailSettings FSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EventEnum
        {
            /// <summary>
            /// StringEnumConverter uses these EnumMember strings, so an event such as Desactivate
            /// is written as "desactivate".
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "create")]
            Create = 0,
            [System.Runtime.Serialization.EnumMember(Value = "update")]
            Update = 1,
            [System.Runtime.Serialization.EnumMember(Value = "desactivate")]
            Desactivate = 2,
            [System.Runtime.Serialization.EnumMember(Value = "delete")]
            Delete = 3,
            [System.Runtime.Serialization.EnumMember(Value = "reactivate")]
            Reactivate = 4
        }

        /// <summary>
        /// States of the ThumbnailSettingsFSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StateEnum
        {
            [System.Runtime.Serialization.EnumMember(Value = "Reserved")]
            Reserved = 0,
            [System.Runtime.Serialization.EnumMember(Value = "Active")]
            Active = 1,
            [System.Runtime.Serialization.EnumMember(Value = "Inactive")]
            Inactive = 2
        }

        public ThumbnailSettingsFSM()
        {
            // Create is registered straight after Start, before any AddSimpleState; the
            // transitions after each AddSimpleState are those leaving that state.
            FSMContext<StateEnum, EventEnum> fsmContext = Start();

            AddTransition(fsmContext, EventEnum.Create, StateEnum.Active);
            // Reserved comes first here although Create targets Active.
            AddSimpleState(fsmContext, StateEnum.Reserved);
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Reserved);
            AddSimpleState(fsmContext, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Delete);
            AddSimpleState(fsmContext, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Delete);
        }
    }
}
