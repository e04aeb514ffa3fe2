/*
 * Models an import that alternates between idle, running and finished outcomes. Create places it
 * in Inactive, and Reactivate moves it to ActiveOK. Run moves ActiveOK or ActiveKO to Running, and
 * Success or Failure brings it back to ActiveOK or ActiveKO. Editing, cleaning runs and deleting
 * are accepted only in Inactive.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.FiniteStateMachines
{
    public class ImportFSM : FSM<ImportFSM.StateEnum, ImportFSM.EventEnum>
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StateEnum
        {
            [EnumMember(Value = "ActiveOK")]
            ActiveOK,
            [EnumMember(Value = "ActiveKO")]
            ActiveKO,
            [EnumMember(Value = "Running")]
            Running,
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
            [EnumMember(Value = "run")]
            Run,
            [EnumMember(Value = "success")]
            Success,
            [EnumMember(Value = "failure")]
            Failure,
            [EnumMember(Value = "update")]
            Update,
            [EnumMember(Value = "cleanAllRuns")]
            CleanAllRuns,
            [EnumMember(Value = "cleanRun")]
            CleanRun,
            [EnumMember(Value = "reactivate")]
            Reactivate,
            [EnumMember(Value = "delete")]
            Delete
        }

        public ImportFSM() : base()
        {
            FSMContext<StateEnum, EventEnum> context = Start();

            // Create leads to Inactive, so a new import needs Reactivate before it can Run.
            AddTransition(context, EventEnum.Create, StateEnum.Inactive);

            // ActiveOK and ActiveKO accept the same two events; they differ only in which outcome
            // of Running led to them.
            AddSimpleState(context, StateEnum.ActiveOK);
            AddTransition(context, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(context, EventEnum.Run, StateEnum.Running);

            AddSimpleState(context, StateEnum.ActiveKO);
            AddTransition(context, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(context, EventEnum.Run, StateEnum.Running);

            // Only Success or Failure leaves Running; Desactivate, Delete and the others throw
            // FSMException from TryGetNextState here. For example, Create, Reactivate, Run,
            // Failure ends in ActiveKO.
            AddSimpleState(context, StateEnum.Running);
            AddTransition(context, EventEnum.Success, StateEnum.ActiveOK);
            AddTransition(context, EventEnum.Failure, StateEnum.ActiveKO);

            // Update, CleanAllRuns and CleanRun keep the import Inactive. Reactivate always lands
            // in ActiveOK, whatever the last run's outcome was.
            AddSimpleState(context, StateEnum.Inactive);
            AddTransition(context, EventEnum.Update, StateEnum.Inactive);
            AddTransition(context, EventEnum.CleanAllRuns, StateEnum.Inactive);
            AddTransition(context, EventEnum.CleanRun, StateEnum.Inactive);
            AddTransition(context, EventEnum.Reactivate, StateEnum.ActiveOK);
            // Delete has no target and is accepted only from Inactive.
            AddTransition(context, EventEnum.Delete);
        }
    }
}
