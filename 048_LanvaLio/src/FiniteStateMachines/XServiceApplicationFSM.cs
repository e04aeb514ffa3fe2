/*
 * Models an XServiceApplication's lifecycle as Active and Inactive, built once in the constructor
 * on the FSM base. Create enters Active; Desactivate and Reactivate flip between the states,
 * Update stays in place, and Delete, given no target, is allowed from either.
 */
using TorroVan.Types;

namespace LanvaLio.FiniteStateMachines
{
    /// <summary>
    /// Represents the Finite State Machine for the XServiceApplication element.
    /// </summary>
    public class XServiceApplicationFSM : FSM<XServiceApplicationFSM.StateEnum, XServiceApplicationFSM.EventEnum>
    {
        /// <summary>
        /// Events of the XServiceApplication FSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EventEnum
        {
            /// <summary>
            /// These EnumMember strings are the JSON forms produced and accepted by
            /// StringEnumConverter, so Update travels as "update".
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

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StateEnum
        {
            [System.Runtime.Serialization.EnumMember(Value = "Active")]
            Active = 0,
            [System.Runtime.Serialization.EnumMember(Value = "Inactive")]
            Inactive = 1
        }

        public XServiceApplicationFSM()
        {
            // Create follows Start before any state is added; later transitions belong under the
            // AddSimpleState above them.
            FSMContext<StateEnum, EventEnum> fsmContext = Start();

            AddTransition(fsmContext, EventEnum.Create, StateEnum.Active);
            AddSimpleState(fsmContext, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Active);
            // Delete is listed with no target state, here and under Inactive.
            AddTransition(fsmContext, EventEnum.Delete);
            AddSimpleState(fsmContext, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Reactivate, StateEnum.Active);
            // Update in Inactive keeps the state Inactive.
            AddTransition(fsmContext, EventEnum.Update, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Delete);
        }
    }
}
