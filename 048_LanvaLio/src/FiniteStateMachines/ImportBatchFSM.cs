/*
 * Models an import batch across seven states. StartCreate is the only start event and opens
 * Creating, where documents are added until CommitCreate moves to Waiting. RollbackCreate or
 * Cancel from Creating leads to Incomplete. From Waiting, StartImport runs the import, which ends
 * in Imported or InError or is cancelled into Cancelled. Cancelled, InError and Incomplete keep
 * accepting maintenance events as self-loops, and Retry returns them to Waiting. Delete has no
 * target, so TryGetNextState returns false when it is accepted.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class ImportBatchFSM : FSM<ImportBatchFSM.StateEnum, ImportBatchFSM.EventEnum>
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "Creating")]
            Creating,
            [EnumMember(Value = "Waiting")]
            Waiting,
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
            [EnumMember(Value = "startCreate")]
            StartCreate,
            [EnumMember(Value = "addDocument")]
            AddDocument,
            [EnumMember(Value = "updateBatch")]
            UpdateBatch,
            [EnumMember(Value = "commitCreate")]
            CommitCreate,
            [EnumMember(Value = "rollbackCreate")]
            RollbackCreate,
            [EnumMember(Value = "cancel")]
            Cancel,
            [EnumMember(Value = "delete")]
            Delete,
            [EnumMember(Value = "loadDocument")]
            LoadDocument,
            [EnumMember(Value = "updateDocument")]
            UpdateDocument,
            [EnumMember(Value = "deleteDocument")]
            DeleteDocument,
            [EnumMember(Value = "deleteLog")]
            DeleteLog,
            [EnumMember(Value = "startImport")]
            StartImport,
            [EnumMember(Value = "finishImport")]
            FinishImport,
            [EnumMember(Value = "failImport")]
            FailImport,
            [EnumMember(Value = "retry")]
            Retry
        }

        public ImportBatchFSM() : base()
        {
            FSMContext<StateEnum, EventEnum> context = Start();

            // Registered while LastState is null, so this is the sole start transition; any other
            // event with no current state throws FSMException.
            AddTransition(context, EventEnum.StartCreate, StateEnum.Creating);

            AddSimpleState(context, StateEnum.Creating);
            // AddDocument is accepted only here; every other state throws on it.
            AddTransition(context, EventEnum.AddDocument, StateEnum.Creating);
            AddTransition(context, EventEnum.UpdateBatch, StateEnum.Creating);
            AddTransition(context, EventEnum.CommitCreate, StateEnum.Waiting);
            // Rollback and cancel both lead to Incomplete from Creating, whereas Cancel from
            // Waiting or Importing leads to Cancelled; the same event resolves by current state.
            AddTransition(context, EventEnum.RollbackCreate, StateEnum.Incomplete);
            AddTransition(context, EventEnum.Cancel, StateEnum.Incomplete);
            // Delete has no target, so TryGetNextState returns false when it is accepted.
            AddTransition(context, EventEnum.Delete);

            AddSimpleState(context, StateEnum.Waiting);
            // LoadDocument and the edit events leave the batch in Waiting; LoadDocument is
            // accepted only here.
            AddTransition(context, EventEnum.LoadDocument, StateEnum.Waiting);
            AddTransition(context, EventEnum.UpdateBatch, StateEnum.Waiting);
            AddTransition(context, EventEnum.UpdateDocument, StateEnum.Waiting);
            AddTransition(context, EventEnum.DeleteDocument, StateEnum.Waiting);
            AddTransition(context, EventEnum.DeleteLog, StateEnum.Waiting);
            AddTransition(context, EventEnum.StartImport, StateEnum.Importing);
            AddTransition(context, EventEnum.Cancel, StateEnum.Cancelled);
            AddTransition(context, EventEnum.Delete);

            // Importing accepts no update, delete or document event. For example,
            // IsEventAvailable(Importing, Delete) is false, and TryGetNextState throws for it.
            AddSimpleState(context, StateEnum.Importing);
            AddTransition(context, EventEnum.FinishImport, StateEnum.Imported);
            AddTransition(context, EventEnum.FailImport, StateEnum.InError);
            AddTransition(context, EventEnum.Cancel, StateEnum.Cancelled);

            // Imported accepts only Delete, so a finished batch can only be removed.
            AddSimpleState(context, StateEnum.Imported);
            AddTransition(context, EventEnum.Delete);

            AddSimpleState(context, StateEnum.Cancelled);
            AddTransition(context, EventEnum.UpdateBatch, StateEnum.Cancelled);
            AddTransition(context, EventEnum.UpdateDocument, StateEnum.Cancelled);
            AddTransition(context, EventEnum.DeleteDocument, StateEnum.Cancelled);
            AddTransition(context, EventEnum.DeleteLog, StateEnum.Cancelled);
            // Cancelled, InError and Incomplete all retry into Waiting, so
            // GetStatesAllowingEvent(Retry) returns exactly these three.
            AddTransition(context, EventEnum.Retry, StateEnum.Waiting);
            AddTransition(context, EventEnum.Delete);

            AddSimpleState(context, StateEnum.InError);
            AddTransition(context, EventEnum.UpdateBatch, StateEnum.InError);
            AddTransition(context, EventEnum.UpdateDocument, StateEnum.InError);
            AddTransition(context, EventEnum.DeleteDocument, StateEnum.InError);
            AddTransition(context, EventEnum.DeleteLog, StateEnum.InError);
            AddTransition(context, EventEnum.Retry, StateEnum.Waiting);
            AddTransition(context, EventEnum.Delete);

            AddSimpleState(context, StateEnum.Incomplete);
            AddTransition(context, EventEnum.UpdateBatch, StateEnum.Incomplete);
            AddTransition(context, EventEnum.UpdateDocument, StateEnum.Incomplete);
            AddTransition(context, EventEnum.DeleteDocument, StateEnum.Incomplete);
            AddTransition(context, EventEnum.DeleteLog, StateEnum.Incomplete);
            AddTransition(context, EventEnum.Retry, StateEnum.Waiting);
            AddTransition(context, EventEnum.Delete);
        }
    }
}
