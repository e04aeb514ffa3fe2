/*
 * Describes the lifecycle of a DC object type as a state machine on the generic FSM base, with
 * JSON-named states and events. The constructor registers the transitions state by state, each one
 * listed after the AddSimpleState call it leaves from. Create gives a new item Active. Active and
 * Inactive switch through Desactivate and Reactivate, and Update keeps each in place. Delete,
 * allowed from both, names no target state.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class DCObjectTypeFSM : FSM<DCObjectTypeFSM.StateEnum, DCObjectTypeFSM.EventEnum>
    {
        /// <summary>
        /// The JSON form of each event is its lower camel EnumMember value, such as "desactivate".
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EventEnum
        {
            [EnumMember(Value = "create")]
            Create,
            [EnumMember(Value = "update")]
            Update,
            [EnumMember(Value = "desactivate")]
            Desactivate,
            [EnumMember(Value = "delete")]
            Delete,
            [EnumMember(Value = "reactivate")]
            Reactivate
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "Reserved")]
            Reserved,
            [EnumMember(Value = "Active")]
            Active,
            [EnumMember(Value = "Inactive")]
            Inactive
        }

        public DCObjectTypeFSM()
        {
            var context = Start();
            AddTransition(context, EventEnum.Create, StateEnum.Active);

            // Reserved accepts Update and stays Reserved, but no transition in this machine leads
            // into it.
            AddSimpleState(context, StateEnum.Reserved);
            AddTransition(context, EventEnum.Update, StateEnum.Reserved);

            AddSimpleState(context, StateEnum.Active);
            AddTransition(context, EventEnum.Update, StateEnum.Active);
            AddTransition(context, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(context, EventEnum.Delete);

            AddSimpleState(context, StateEnum.Inactive);
            AddTransition(context, EventEnum.Update, StateEnum.Inactive);
            AddTransition(context, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(context, EventEnum.Delete);
        }
    }
}
