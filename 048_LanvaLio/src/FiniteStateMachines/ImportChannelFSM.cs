/*
 * Defines the same Active/Inactive lifecycle as the external table list machine, with identical
 * state and event strings. Create is the only start event and leads to Active. Desactivate and
 * Reactivate toggle between the two states. Update loops on either state, and Delete has no
 * target, so TryGetNextState returns false.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class ImportChannelFSM : FSM<ImportChannelFSM.StateEnum, ImportChannelFSM.EventEnum>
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

        public ImportChannelFSM() : base()
        {
            FSMContext<StateEnum, EventEnum> context = Start();

            AddTransition(context, EventEnum.Create, StateEnum.Active);

            AddSimpleState(context, StateEnum.Active);
            // Attached to Active, the LastState at this point; the next AddSimpleState switches
            // the cursor to Inactive.
            AddTransition(context, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(context, EventEnum.Update, StateEnum.Active);
            AddTransition(context, EventEnum.Delete);

            AddSimpleState(context, StateEnum.Inactive);
            AddTransition(context, EventEnum.Reactivate, StateEnum.Active);
            AddTransition(context, EventEnum.Update, StateEnum.Inactive);
            // Both states accept Delete, so GetStatesAllowingEvent(Delete) returns Active and
            // Inactive.
            AddTransition(context, EventEnum.Delete);
        }
    }
}
