/*
 * Defines a two-state lifecycle, Active and Inactive, on top of the generic FSM builder. Each enum
 * member is serialized as the string in its EnumMember attribute. The constructor first registers
 * Create as the only start event. It then lists the events each state accepts. Update keeps the
 * current state, and Delete has no target, so TryGetNextState returns false for it.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class ExternalTableListFSM : FSM<ExternalTableListFSM.StateEnum, ExternalTableListFSM.EventEnum>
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

        public ExternalTableListFSM() : base()
        {
            FSMContext<StateEnum, EventEnum> context = Start();

            // No state has been added yet, so context.LastState is null and this becomes a start
            // transition, usable only while there is no current state.
            AddTransition(context, EventEnum.Create, StateEnum.Active);

            AddSimpleState(context, StateEnum.Active);
            // These three transitions attach to Active until the next AddSimpleState call moves
            // the cursor to Inactive.
            AddTransition(context, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(context, EventEnum.Update, StateEnum.Active);
            AddTransition(context, EventEnum.Delete);

            AddSimpleState(context, StateEnum.Inactive);
            AddTransition(context, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(context, EventEnum.Update, StateEnum.Inactive);
            AddTransition(context, EventEnum.Delete);
        }
    }
}
