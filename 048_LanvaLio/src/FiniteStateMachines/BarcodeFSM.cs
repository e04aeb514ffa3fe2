/*
 * Tracks a barcode from creation to a final outcome as a state machine. A new barcode waits until
 * it expires or is reconciliated, either directly or from an image, and an expired barcode can
 * still be reconciliated. Reconciliation then branches into one of five results: Unknown,
 * Uploaded, Imported, Error or Duplicata. The constructor lists each state's transitions right
 * after its AddSimpleState call.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.FiniteStateMachines
{
    public class BarcodeFSM : FSM<BarcodeFSM.StateEnum, BarcodeFSM.EventEnum>
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "Waiting")]
            Waiting,
            [EnumMember(Value = "Reconciliation")]
            Reconciliation,
            [EnumMember(Value = "Expired")]
            Expired,
            [EnumMember(Value = "Imported")]
            Imported,
            [EnumMember(Value = "Uploaded")]
            Uploaded,
            /// <summary>
            /// The JSON value for this state is "Duplicata" as written, while the event that leads
            /// to it is "duplicate".
            /// </summary>
            [EnumMember(Value = "Duplicata")]
            Duplicata,
            [EnumMember(Value = "Unknown")]
            Unknown,
            [EnumMember(Value = "Error")]
            Error
        }
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EventEnum
        { 
            [EnumMember(Value = "create")]
            Create,
            [EnumMember(Value = "expire")]
            Expire,
            [EnumMember(Value = "reconciliate")]
            Reconciliate,
            [EnumMember(Value = "reconciliateFromImage")]
            ReconciliateFromImage,
            [EnumMember(Value = "delete")]
            Delete,
            /// <summary>
            /// Wire strings such as "unknow", "reconciliate" and "erroned" must be sent exactly as
            /// written here.
            /// </summary>
            [EnumMember(Value = "unknow")]
            Unknow,
            [EnumMember(Value = "upload")]
            Upload,
            [EnumMember(Value = "import")]
            Import,
            [EnumMember(Value = "erroned")]
            Erroned,
            [EnumMember(Value = "duplicate")]
            Duplicate
        }

        public BarcodeFSM() : base()
        {
            var fsm = Start();
            AddTransition(fsm, EventEnum.Create, StateEnum.Waiting);
            AddSimpleState(fsm, StateEnum.Waiting);
            AddTransition(fsm, EventEnum.Expire, StateEnum.Expired);
            AddTransition(fsm, EventEnum.Reconciliate, StateEnum.Reconciliation);
            AddTransition(fsm, EventEnum.ReconciliateFromImage, StateEnum.Reconciliation);
            AddTransition(fsm, EventEnum.Delete);
            // Reconciliation has no Delete; it can only move on to one of the five outcome states
            // below.
            AddSimpleState(fsm, StateEnum.Reconciliation);
            AddTransition(fsm, EventEnum.Unknow, StateEnum.Unknown);
            AddTransition(fsm, EventEnum.Upload, StateEnum.Uploaded);
            AddTransition(fsm, EventEnum.Import, StateEnum.Imported);
            AddTransition(fsm, EventEnum.Erroned, StateEnum.Error);
            AddTransition(fsm, EventEnum.Duplicate, StateEnum.Duplicata);
            AddSimpleState(fsm, StateEnum.Expired);
            // Expired can reach Reconciliation through the same two events as Waiting.
            AddTransition(fsm, EventEnum.Reconciliate, StateEnum.Reconciliation);
            AddTransition(fsm, EventEnum.ReconciliateFromImage, StateEnum.Reconciliation);
            AddTransition(fsm, EventEnum.Delete);
            // Imported and Uploaded accept only Delete.
            AddSimpleState(fsm, StateEnum.Imported);
            AddTransition(fsm, EventEnum.Delete);
            AddSimpleState(fsm, StateEnum.Uploaded);
            AddTransition(fsm, EventEnum.Delete);
            // Duplicata, Unknown and Error are added with no transitions.
            AddSimpleState(fsm, StateEnum.Duplicata);
            AddSimpleState(fsm, StateEnum.Unknown);
            AddSimpleState(fsm, StateEnum.Error);
        }
    }
}
