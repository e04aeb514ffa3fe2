/*
 * Models a queued full-text job. Create puts it in Queued, Start moves it to Started, and EndKO
 * moves it to Error. Retry sends both Started and Error back to Queued. EndOK and Cancel have no
 * target, so TryGetNextState returns false for them: the job leaves the machine.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class FullTextFSM : FSM<FullTextFSM.StateEnum, FullTextFSM.EventEnum>
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "Queued")]
            Queued,
            [EnumMember(Value = "Started")]
            Started,
            [EnumMember(Value = "Error")]
            Error
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum EventEnum
        {
            [EnumMember(Value = "create")]
            Create,
            [EnumMember(Value = "start")]
            Start,
            [EnumMember(Value = "cancel")]
            Cancel,
            [EnumMember(Value = "endOK")]
            EndOK,
            [EnumMember(Value = "endKO")]
            EndKO,
            [EnumMember(Value = "retry")]
            Retry
        }

        public FullTextFSM() : base()
        {
            FSMContext<StateEnum, EventEnum> context = Start();

            AddTransition(context, EventEnum.Create, StateEnum.Queued);

            AddSimpleState(context, StateEnum.Queued);
            AddTransition(context, EventEnum.Start, StateEnum.Started);
            AddTransition(context, EventEnum.Cancel);

            AddSimpleState(context, StateEnum.Started);
            // A successful end and a cancel both finish the job, while EndKO keeps it in Error for
            // a possible retry.
            AddTransition(context, EventEnum.EndOK);
            AddTransition(context, EventEnum.EndKO, StateEnum.Error);
            AddTransition(context, EventEnum.Cancel);

            // Still attaches to Started, because context.LastState stays Started until the next
            // AddSimpleState call.
            AddTransition(context, EventEnum.Retry, StateEnum.Queued);

            AddSimpleState(context, StateEnum.Error);
            AddTransition(context, EventEnum.Cancel);

            // Attaches to Error, the last state added, so Error accepts Cancel and Retry.
            AddTransition(context, EventEnum.Retry, StateEnum.Queued);
        }
    }
}
