/*
 * Models the lifecycle of an access control list as a state machine with three states and five
 * events. Both enums are written to JSON as their EnumMember strings through StringEnumConverter.
 * The constructor builds the graph in a fixed order: each AddSimpleState call is followed by the
 * transitions written for that state.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.FiniteStateMachines
{
    public class AccessControlListFSM : FSM<AccessControlListFSM.StateEnum, AccessControlListFSM.EventEnum>
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "Active")]
            Active,
            [EnumMember(Value = "Inactive")]
            Inactive,
            [EnumMember(Value = "Reserved")]
            Reserved
        }
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EventEnum
        {
            [EnumMember(Value = "create")]
            Create,
            [EnumMember(Value = "desactivate")]
            Desactivate,
            [EnumMember(Value = "update")]
            Update,
            [EnumMember(Value = "delete")]
            Delete,
            [EnumMember(Value = "reactivate")]
            Reactivate
        }

        public AccessControlListFSM() : base()
        {
            var fsm = Start();
            // Added right after Start() and before any state; it takes Create to Active.
            AddTransition(fsm, EventEnum.Create, StateEnum.Active);
            AddSimpleState(fsm, StateEnum.Active);
            AddTransition(fsm, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(fsm, EventEnum.Update, StateEnum.Active);
            // Delete, both here and under Inactive, is given no target state.
            AddTransition(fsm, EventEnum.Delete);
            AddSimpleState(fsm, StateEnum.Inactive);
            AddTransition(fsm, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(fsm, EventEnum.Update, StateEnum.Inactive);
            AddTransition(fsm, EventEnum.Delete);
            // Reserved gets no transitions, and none of the transitions above targets it.
            AddSimpleState(fsm, StateEnum.Reserved);
        }
    }
}
