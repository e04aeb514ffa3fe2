/*
 * Describes the lifecycle of a DC object class as a state machine on the generic FSM base. The two
 * nested enums name its states and events, and the constructor registers the allowed moves on each
 * new instance. Transitions are written right after the state they leave, so the order of calls
 * matters. Create gives a new item Active. Active and Inactive switch through Desactivate and
 * Reactivate, stay put on Update, and both accept Delete, which names no target state.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class DCObjectClassFSM : FSM<DCObjectClassFSM.StateEnum, DCObjectClassFSM.EventEnum>
    {
        /// <summary>
        /// StringEnumConverter writes the EnumMember value, so JSON carries "create" rather than
        /// "Create"; changing a Value changes the wire format even if the C# name stays.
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

        public DCObjectClassFSM()
        {
            var context = Start();
            AddTransition(context, EventEnum.Create, StateEnum.Active);

            // Reserved is registered as a state, but no transition in this machine leads into it
            // or out of it.
            AddSimpleState(context, StateEnum.Reserved);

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
