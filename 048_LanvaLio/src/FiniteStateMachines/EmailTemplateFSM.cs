/*
 * Describes the lifecycle of an email template as a state machine on the generic FSM base. Create
 * gives a new item Active. Active and Inactive switch through Desactivate and Reactivate, and
 * Update keeps each in place. Delete, accepted in both states, names no target state. Each
 * transition follows the AddSimpleState call of the state it leaves.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class EmailTemplateFSM : FSM<EmailTemplateFSM.StateEnum, EmailTemplateFSM.EventEnum>
    {
        /// <summary>
        /// JSON carries each event as its lower camel EnumMember value, such as "reactivate".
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
            Inactive,
            [EnumMember(Value = "Reserved")]
            Reserved
        }

        public EmailTemplateFSM()
        {
            var context = Start();
            AddTransition(context, EventEnum.Create, StateEnum.Active);

            AddSimpleState(context, StateEnum.Active);
            AddTransition(context, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(context, EventEnum.Update, StateEnum.Active);
            AddTransition(context, EventEnum.Delete);

            AddSimpleState(context, StateEnum.Inactive);
            AddTransition(context, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(context, EventEnum.Update, StateEnum.Inactive);
            AddTransition(context, EventEnum.Delete);

            // Reserved is registered last and has no transitions, and no transition in this
            // machine leads into it.
            AddSimpleState(context, StateEnum.Reserved);
        }
    }
}
