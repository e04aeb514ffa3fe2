/*
 * Drives a processing batch through creation, processing and import as a state machine with ten
 * states and sixteen events. The main path runs StartCreate to Creating, CommitCreate to Created,
 * StartProcessing to Processing, FinishProcessing to Processed, StartImport to Importing and
 * FinishImport to Imported. A failure while creating, processing or importing leads to InError,
 * and a rolled-back creation leads to Incomplete. Cancel is accepted from every state from
 * Creating to Importing, Split included. Cancelled, InError and Incomplete can each be retried
 * back to Created. Each state's transitions are listed right after its AddSimpleState call.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.FiniteStateMachines
{
    public class BatchProcessingFSM : FSM<BatchProcessingFSM.StateEnum, BatchProcessingFSM.EventEnum>
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "Creating")]
            Creating,
            [EnumMember(Value = "Created")]
            Created,
            [EnumMember(Value = "Split")]
            Split,
            [EnumMember(Value = "Processing")]
            Processing,
            [EnumMember(Value = "Processed")]
            Processed,
            [EnumMember(Value = "Importing")]
            Importing,
            [EnumMember(Value = "Imported")]
            Imported,
            [EnumMember(Value = "Cancelled")]
            Cancelled,
            [EnumMember(Value = "InError")]
            InError,
            [EnumMember(Value = "Incomplete")]
            Incomplete
        }
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EventEnum
        {
            /// <summary>
            /// Event strings are camelCase, unlike the state strings, which match the member names.
            /// </summary>
            [EnumMember(Value = "startCreate")]
            StartCreate,
            [EnumMember(Value = "anyUpdate")]
            AnyUpdate,
            [EnumMember(Value = "commitCreate")]
            CommitCreate,
            [EnumMember(Value = "failCreate")]
            FailCreate,
            [EnumMember(Value = "rollbackCreate")]
            RollbackCreate,
            [EnumMember(Value = "cancel")]
            Cancel,
            [EnumMember(Value = "delete")]
            Delete,
            [EnumMember(Value = "startProcessing")]
            StartProcessing,
            [EnumMember(Value = "split")]
            Split,
            [EnumMember(Value = "finishProcessing")]
            FinishProcessing,
            [EnumMember(Value = "failProcessing")]
            FailProcessing,
            [EnumMember(Value = "startImport")]
            StartImport,
            [EnumMember(Value = "finishImport")]
            FinishImport,
            [EnumMember(Value = "failImport")]
            FailImport,
            [EnumMember(Value = "deleteLog")]
            DeleteLog,
            [EnumMember(Value = "retry")]
            Retry
        }

        public BatchProcessingFSM() : base()
        {
            var fsm = Start();
            AddTransition(fsm, EventEnum.StartCreate, StateEnum.Creating);
            AddSimpleState(fsm, StateEnum.Creating);
            // AnyUpdate keeps the batch in Creating, so updates can arrive while it is still being
            // built.
            AddTransition(fsm, EventEnum.AnyUpdate, StateEnum.Creating);
            AddTransition(fsm, EventEnum.CommitCreate, StateEnum.Created);
            AddTransition(fsm, EventEnum.FailCreate, StateEnum.InError);
            // RollbackCreate is the only way into Incomplete.
            AddTransition(fsm, EventEnum.RollbackCreate, StateEnum.Incomplete);
            AddTransition(fsm, EventEnum.Cancel, StateEnum.Cancelled);
            // Delete carries no target state in any of its uses here.
            AddTransition(fsm, EventEnum.Delete);
            AddSimpleState(fsm, StateEnum.Created);
            AddTransition(fsm, EventEnum.StartProcessing, StateEnum.Processing);
            AddTransition(fsm, EventEnum.Cancel, StateEnum.Cancelled);
            // Split can be reached from Created or from Processing.
            AddTransition(fsm, EventEnum.Split, StateEnum.Split);
            AddTransition(fsm, EventEnum.Delete);
            AddSimpleState(fsm, StateEnum.Split);
            // FinishProcessing keeps a split batch in Split, unlike Processing, where the same
            // event leads to Processed.
            AddTransition(fsm, EventEnum.FinishProcessing, StateEnum.Split);
            AddTransition(fsm, EventEnum.Cancel, StateEnum.Cancelled);
            AddTransition(fsm, EventEnum.Delete);
            AddSimpleState(fsm, StateEnum.Processing);
            AddTransition(fsm, EventEnum.FinishProcessing, StateEnum.Processed);
            AddTransition(fsm, EventEnum.FailProcessing, StateEnum.InError);
            AddTransition(fsm, EventEnum.Cancel, StateEnum.Cancelled);
            AddTransition(fsm, EventEnum.Split, StateEnum.Split);
            AddTransition(fsm, EventEnum.Delete);
            AddSimpleState(fsm, StateEnum.Processed);
            AddTransition(fsm, EventEnum.StartImport, StateEnum.Importing);
            AddTransition(fsm, EventEnum.Cancel, StateEnum.Cancelled);
            AddTransition(fsm, EventEnum.Delete);
            // Importing offers no Delete; it leaves only by finishing, failing or being cancelled.
            AddSimpleState(fsm, StateEnum.Importing);
            AddTransition(fsm, EventEnum.FinishImport, StateEnum.Imported);
            AddTransition(fsm, EventEnum.FailImport, StateEnum.InError);
            AddTransition(fsm, EventEnum.Cancel, StateEnum.Cancelled);
            // Imported accepts only Delete.
            AddSimpleState(fsm, StateEnum.Imported);
            AddTransition(fsm, EventEnum.Delete);
            // Cancelled, InError and Incomplete share one pattern: AnyUpdate and DeleteLog keep
            // the state, Retry returns to Created rather than Creating, and Delete has no target.
            AddSimpleState(fsm, StateEnum.Cancelled);
            AddTransition(fsm, EventEnum.AnyUpdate, StateEnum.Cancelled);
            AddTransition(fsm, EventEnum.DeleteLog, StateEnum.Cancelled);
            // For example, a batch that fails in Processing goes to InError, then Retry puts it
            // back in Created, where StartProcessing can run again.
            AddTransition(fsm, EventEnum.Retry, StateEnum.Created);
            AddTransition(fsm, EventEnum.Delete);
            AddSimpleState(fsm, StateEnum.InError);
            AddTransition(fsm, EventEnum.AnyUpdate, StateEnum.InError);
            AddTransition(fsm, EventEnum.DeleteLog, StateEnum.InError);
            AddTransition(fsm, EventEnum.Retry, StateEnum.Created);
            AddTransition(fsm, EventEnum.Delete);
            AddSimpleState(fsm, StateEnum.Incomplete);
            AddTransition(fsm, EventEnum.AnyUpdate, StateEnum.Incomplete);
            AddTransition(fsm, EventEnum.DeleteLog, StateEnum.Incomplete);
            AddTransition(fsm, EventEnum.Retry, StateEnum.Created);
            AddTransition(fsm, EventEnum.Delete);
        }
    }
}
