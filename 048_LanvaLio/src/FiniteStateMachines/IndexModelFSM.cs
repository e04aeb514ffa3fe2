/*
 * Defines the index model lifecycle: Create is the only start event and leads to Active.
 * Desactivate and Reactivate toggle between Active and Inactive, Update loops on either, and
 * Delete has no target, so TryGetNextState returns false.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class IndexModelFSM : FSM<IndexModelFSM.StateEnum, IndexModelFSM.EventEnum>
    {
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

        public IndexModelFSM() : base()
        {
            FSMContext<StateEnum, EventEnum> context = Start();

            AddTransition(context, EventEnum.Create, StateEnum.Active);

            // Reserved gets no transitions and no transition targets it.
            // GetAvailableEvents(Reserved) is empty, every event from it throws FSMException, and
            // GetStatesAllowingEvent never returns it.
            AddSimpleState(context, StateEnum.Reserved);

            AddSimpleState(context, StateEnum.Active);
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
