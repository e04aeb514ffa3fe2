/*
 * Describes the lifecycle of a delegation definition as a state machine on the generic FSM base.
 * Create gives a new item Active. Active and Inactive switch through Desactivate and Reactivate,
 * and Update keeps each in place. Delete, accepted in both states, names no target state. Each
 * transition is listed after the AddSimpleState call of the state it leaves.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class DelegationDefinitionFSM : FSM<DelegationDefinitionFSM.StateEnum, DelegationDefinitionFSM.EventEnum>
    {
        /// <summary>
        /// JSON carries each event as its lower camel EnumMember value.
        /// </summary>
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

        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "Active")]
            Active,
            [EnumMember(Value = "Inactive")]
            Inactive
        }

        public DelegationDefinitionFSM()
        {
            var context = Start();
            AddTransition(context, EventEnum.Create, StateEnum.Active);

            AddSimpleState(context, StateEnum.Active);
            AddTransition(context, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(context, EventEnum.Update, StateEnum.Active);
            AddTransition(context, EventEnum.Delete);

            // Inactive still accepts Update, so an inactive definition can be edited without being
            // reactivated.
            AddSimpleState(context, StateEnum.Inactive);
            AddTransition(context, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(context, EventEnum.Update, StateEnum.Inactive);
            AddTransition(context, EventEnum.Delete);
        }
    }
}
