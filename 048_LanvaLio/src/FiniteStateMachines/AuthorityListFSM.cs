/*
 * Models the active/inactive lifecycle of an authority list as a state machine with two states and
 * five events, serialized as their EnumMember strings. It has the same transitions as
 * AccessControlListFSM without its Reserved state. Update keeps either state as it is, Desactivate
 * and Reactivate switch between the two, and Delete, which has no target state, is allowed from
 * both.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.FiniteStateMachines
{
    public class AuthorityListFSM : FSM<AuthorityListFSM.StateEnum, AuthorityListFSM.EventEnum>
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "Active")]
            Active,
            [EnumMember(Value = "Inactive")]
            Inactive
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

        public AuthorityListFSM() : base()
        {
            var fsm = Start();
            // Registered straight after Start(), before any state is added.
            AddTransition(fsm, EventEnum.Create, StateEnum.Active);
            AddSimpleState(fsm, StateEnum.Active);
            AddTransition(fsm, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(fsm, EventEnum.Update, StateEnum.Active);
            AddTransition(fsm, EventEnum.Delete);
            AddSimpleState(fsm, StateEnum.Inactive);
            AddTransition(fsm, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(fsm, EventEnum.Update, StateEnum.Inactive);
            AddTransition(fsm, EventEnum.Delete);
        }
    }
}
