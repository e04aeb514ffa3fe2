/*
 * Models an active task as a state machine. Create leads to Created and Start leads to Started;
 * from Started the task can wait, be polled or complete. Waiting leaves only through Accept.
 * Accepted can complete, fall back to Waiting through Unassign, or stay Accepted through Reassign.
 * ToPoll can wait, poll again or complete. The constructor lists each state's transitions right
 * after its AddSimpleState call. Completed's only transition is Finish, which has no target state.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.FiniteStateMachines
{
    public class ActiveTaskFSM : FSM<ActiveTaskFSM.StateEnum, ActiveTaskFSM.EventEnum>
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "Created")]
            Created,
            [EnumMember(Value = "Started")]
            Started,
            [EnumMember(Value = "Waiting")]
            Waiting,
            [EnumMember(Value = "Accepted")]
            Accepted,
            [EnumMember(Value = "ToPoll")]
            ToPoll,
            [EnumMember(Value = "Completed")]
            Completed
        }
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EventEnum
        {
            [EnumMember(Value = "create")]
            Create,
            [EnumMember(Value = "start")]
            Start,
            [EnumMember(Value = "wait")]
            Wait,
            [EnumMember(Value = "poll")]
            Poll,
            [EnumMember(Value = "complete")]
            Complete,
            [EnumMember(Value = "accept")]
            Accept,
            [EnumMember(Value = "unassign")]
            Unassign,
            [EnumMember(Value = "reassign")]
            Reassign,
            [EnumMember(Value = "finish")]
            Finish
        }

        public ActiveTaskFSM() : base()
        {
            var fsm = Start();
            // Added before any state; it takes Create to Created.
            AddTransition(fsm, EventEnum.Create, StateEnum.Created);
            AddSimpleState(fsm, StateEnum.Created);
            AddTransition(fsm, EventEnum.Start, StateEnum.Started);
            AddSimpleState(fsm, StateEnum.Started);
            AddTransition(fsm, EventEnum.Wait, StateEnum.Waiting);
            AddTransition(fsm, EventEnum.Poll, StateEnum.ToPoll);
            AddTransition(fsm, EventEnum.Complete, StateEnum.Completed);
            AddSimpleState(fsm, StateEnum.Waiting);
            // Accept is the only way out of Waiting.
            AddTransition(fsm, EventEnum.Accept, StateEnum.Accepted);
            AddSimpleState(fsm, StateEnum.Accepted);
            AddTransition(fsm, EventEnum.Complete, StateEnum.Completed);
            AddTransition(fsm, EventEnum.Unassign, StateEnum.Waiting);
            // Reassign targets the state it leaves, so the task stays Accepted.
            AddTransition(fsm, EventEnum.Reassign, StateEnum.Accepted);
            AddSimpleState(fsm, StateEnum.ToPoll);
            AddTransition(fsm, EventEnum.Wait, StateEnum.Waiting);
            // Poll from ToPoll stays in ToPoll, so repeated polls are allowed.
            AddTransition(fsm, EventEnum.Poll, StateEnum.ToPoll);
            AddTransition(fsm, EventEnum.Complete, StateEnum.Completed);
            AddSimpleState(fsm, StateEnum.Completed);
            AddTransition(fsm, EventEnum.Finish);
        }
    }
}
