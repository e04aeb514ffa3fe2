/*
 * Describes the lifecycle of a processed document as a state machine on the generic FSM base.
 * ProcessDocument gives a new item Created. From there it moves to Processing, Split or Cancelled.
 * Processing ends in Processed or InError. Cancelled and InError can return to Created through
 * Retry. Delete, which names no target state, is accepted in every state. Transitions are listed
 * after the AddSimpleState call of the state they leave, so the call order defines the graph.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class DocumentProcessingFSM : FSM<DocumentProcessingFSM.StateEnum, DocumentProcessingFSM.EventEnum>
    {
        /// <summary>
        /// JSON uses the lower camel EnumMember values, such as "finishProcessing" and "anyUpdate".
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EventEnum
        {
            [EnumMember(Value = "processDocument")]
            ProcessDocument,
            [EnumMember(Value = "startProcessing")]
            StartProcessing,
            [EnumMember(Value = "cancel")]
            Cancel,
            [EnumMember(Value = "split")]
            Split,
            [EnumMember(Value = "delete")]
            Delete,
            [EnumMember(Value = "finishProcessing")]
            FinishProcessing,
            [EnumMember(Value = "failProcessing")]
            FailProcessing,
            [EnumMember(Value = "anyUpdate")]
            AnyUpdate,
            [EnumMember(Value = "retry")]
            Retry
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "Created")]
            Created,
            [EnumMember(Value = "Split")]
            Split,
            [EnumMember(Value = "Processing")]
            Processing,
            [EnumMember(Value = "Processed")]
            Processed,
            [EnumMember(Value = "Cancelled")]
            Cancelled,
            [EnumMember(Value = "InError")]
            InError
        }

        public DocumentProcessingFSM()
        {
            var context = Start();
            // The entry event is ProcessDocument, not Create as in the other machines in this
            // folder.
            AddTransition(context, EventEnum.ProcessDocument, StateEnum.Created);

            AddSimpleState(context, StateEnum.Created);
            AddTransition(context, EventEnum.StartProcessing, StateEnum.Processing);
            AddTransition(context, EventEnum.Cancel, StateEnum.Cancelled);
            AddTransition(context, EventEnum.Split, StateEnum.Split);
            AddTransition(context, EventEnum.Delete);

            // FinishProcessing keeps a split document in Split instead of moving it to Processed.
            // Split accepts no StartProcessing, Retry or AnyUpdate.
            AddSimpleState(context, StateEnum.Split);
            AddTransition(context, EventEnum.FinishProcessing, StateEnum.Split);
            AddTransition(context, EventEnum.Cancel, StateEnum.Cancelled);
            AddTransition(context, EventEnum.Delete);

            // Split can also be reached from Processing, not only from Created.
            AddSimpleState(context, StateEnum.Processing);
            AddTransition(context, EventEnum.FinishProcessing, StateEnum.Processed);
            AddTransition(context, EventEnum.FailProcessing, StateEnum.InError);
            AddTransition(context, EventEnum.Cancel, StateEnum.Cancelled);
            AddTransition(context, EventEnum.Split, StateEnum.Split);
            AddTransition(context, EventEnum.Delete);

            // Processed is reached only through FinishProcessing from Processing. Its only moves
            // are Cancel and Delete.
            AddSimpleState(context, StateEnum.Processed);
            AddTransition(context, EventEnum.Cancel, StateEnum.Cancelled);
            AddTransition(context, EventEnum.Delete);

            // AnyUpdate keeps Cancelled and InError in place, and Retry restarts from Created.
            // Trace: ProcessDocument, StartProcessing, FailProcessing, Retry, StartProcessing,
            // FinishProcessing gives Created, Processing, InError, Created, Processing, Processed.
            AddSimpleState(context, StateEnum.Cancelled);
            AddTransition(context, EventEnum.AnyUpdate, StateEnum.Cancelled);
            AddTransition(context, EventEnum.Retry, StateEnum.Created);
            AddTransition(context, EventEnum.Delete);

            AddSimpleState(context, StateEnum.InError);
            AddTransition(context, EventEnum.AnyUpdate, StateEnum.InError);
            AddTransition(context, EventEnum.Retry, StateEnum.Created);
            AddTransition(context, EventEnum.Delete);
        }
    }
}
