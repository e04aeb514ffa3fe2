/*
 * Tracks one workflow execution through seven states, from Created via Executing to Completed,
 * Canceled or Error, with its events registered in the constructor on the FSM base.
 * CreateExecution enters Created and StartExecution begins Executing. From Executing,
 * CancelExecution and Complete pass through the intermediate Canceling and Completing states,
 * which FinishCancel and FinishCompletion then close; FinishCompletion is also accepted directly
 * from Executing. Error can be retried back into Executing or canceled, while Canceled and
 * Completed only take DeleteExecution.
 */
using TorroVan.Types;

namespace LanvaLio.FiniteStateMachines
{
    /// <summary>
    /// Represents the Finite State Machine for the WorkflowExecution element.
    /// </summary>
    public class WorkflowExecutionFSM : FSM<WorkflowExecutionFSM.StateEnum, WorkflowExecutionFSM.EventEnum>
    {
        /// <summary>
        /// Events of the WorkflowExecution FSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EventEnum
        {
            /// <summary>
            /// Events use the EnumMember value as their JSON string, so CreateExecution is
            /// exchanged as "createExecution".
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "createExecution")]
            CreateExecution = 0,
            [System.Runtime.Serialization.EnumMember(Value = "startExecution")]
            StartExecution = 1,
            [System.Runtime.Serialization.EnumMember(Value = "cancelExecution")]
            CancelExecution = 2,
            [System.Runtime.Serialization.EnumMember(Value = "complete")]
            Complete = 3,
            [System.Runtime.Serialization.EnumMember(Value = "finishCompletion")]
            FinishCompletion = 4,
            [System.Runtime.Serialization.EnumMember(Value = "error")]
            Error = 5,
            [System.Runtime.Serialization.EnumMember(Value = "finishCancel")]
            FinishCancel = 6,
            [System.Runtime.Serialization.EnumMember(Value = "deleteExecution")]
            DeleteExecution = 7,
            [System.Runtime.Serialization.EnumMember(Value = "retryExecution")]
            RetryExecution = 8
        }

        /// <summary>
        /// States of the WorkflowExecutionFSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StateEnum
        {
            /// <summary>
            /// State strings match the member names, e.g. "Canceling" and "Completing" for the two
            /// intermediate states.
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "Created")]
            Created = 0,
            [System.Runtime.Serialization.EnumMember(Value = "Executing")]
            Executing = 1,
            [System.Runtime.Serialization.EnumMember(Value = "Canceling")]
            Canceling = 2,
            [System.Runtime.Serialization.EnumMember(Value = "Completing")]
            Completing = 3,
            [System.Runtime.Serialization.EnumMember(Value = "Canceled")]
            Canceled = 4,
            [System.Runtime.Serialization.EnumMember(Value = "Completed")]
            Completed = 5,
            [System.Runtime.Serialization.EnumMember(Value = "Error")]
            Error = 6
        }

        /// <summary>
        /// Returns the WorkflowExecution FSM.
        /// </summary>
        public WorkflowExecutionFSM()
        {
            // Each transition sits under the AddSimpleState of the state it leaves;
            // CreateExecution is registered right after Start, before any state.
            FSMContext<StateEnum, EventEnum> fsmContext = Start();
            AddTransition(fsmContext, EventEnum.CreateExecution, StateEnum.Created);
            // Created has StartExecution as its only listed transition.
            AddSimpleState(fsmContext, StateEnum.Created);
            AddTransition(fsmContext, EventEnum.StartExecution, StateEnum.Executing);
            AddSimpleState(fsmContext, StateEnum.Executing);
            AddTransition(fsmContext, EventEnum.CancelExecution, StateEnum.Canceling);
            AddTransition(fsmContext, EventEnum.Complete, StateEnum.Completing);
            // FinishCompletion from Executing skips Completing, so both Executing and Completing
            // can reach Completed with the same event.
            AddTransition(fsmContext, EventEnum.FinishCompletion, StateEnum.Completed);
            AddTransition(fsmContext, EventEnum.Error, StateEnum.Error);
            AddSimpleState(fsmContext, StateEnum.Canceling);
            AddTransition(fsmContext, EventEnum.FinishCancel, StateEnum.Canceled);
            AddSimpleState(fsmContext, StateEnum.Completing);
            AddTransition(fsmContext, EventEnum.FinishCompletion, StateEnum.Completed);
            AddSimpleState(fsmContext, StateEnum.Canceled);
            // DeleteExecution names no target state, unlike the other transitions here.
            AddTransition(fsmContext, EventEnum.DeleteExecution);
            AddSimpleState(fsmContext, StateEnum.Completed);
            AddTransition(fsmContext, EventEnum.DeleteExecution);
            AddSimpleState(fsmContext, StateEnum.Error);
            AddTransition(fsmContext, EventEnum.RetryExecution, StateEnum.Executing);
            // From Error, CancelExecution goes through Canceling as it does from Executing, so
            // FinishCancel is still needed to reach Canceled.
            AddTransition(fsmContext, EventEnum.CancelExecution, StateEnum.Canceling);
        }
    }
}
