/*
 * Controls a workflow's Active/Inactive lifecycle, whose events are named for the graph:
 * CreateGraph, UpdateGraph and DeleteGraph. The constructor registers on the FSM base that
 * CreateGraph enters Active, Desactivate and Reactivate switch states, UpdateGraph keeps the
 * current one and DeleteGraph, given no target state, is listed under both.
 */
using TorroVan.Types;

namespace LanvaLio.FiniteStateMachines
{
    /// <summary>
    /// Represents the Finite State Machine for the Workflow element.
    /// </summary>
    public class WorkflowFSM : FSM<WorkflowFSM.StateEnum, WorkflowFSM.EventEnum>
    {
        /// <summary>
        /// Events of the Workflow FSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum EventEnum
        {
            /// <summary>
            /// With StringEnumConverter these EnumMember strings form the JSON names, e.g.
            /// "createGraph"; states use "Active" and "Inactive".
            /// </summary>
            [System.Runtime.Serialization.EnumMember(Value = "createGraph")]
            CreateGraph = 0,
            [System.Runtime.Serialization.EnumMember(Value = "desactivate")]
            Desactivate = 1,
            [System.Runtime.Serialization.EnumMember(Value = "updateGraph")]
            UpdateGraph = 2,
            [System.Runtime.Serialization.EnumMember(Value = "deleteGraph")]
            DeleteGraph = 3,
            [System.Runtime.Serialization.EnumMember(Value = "reactivate")]
            Reactivate = 4
        }

        /// <summary>
        /// States of the WorkflowFSM.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StateEnum
        {
            [System.Runtime.Serialization.EnumMember(Value = "Active")]
            Active = 0,
            [System.Runtime.Serialization.EnumMember(Value = "Inactive")]
            Inactive = 1
        }

        public WorkflowFSM()
        {
            // CreateGraph is registered after Start and before any state; each transition after an
            // AddSimpleState belongs under that state.
            FSMContext<StateEnum, EventEnum> fsmContext = Start();

            AddTransition(fsmContext, EventEnum.CreateGraph, StateEnum.Active);
            AddSimpleState(fsmContext, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.Desactivate, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.UpdateGraph, StateEnum.Active);
            AddTransition(fsmContext, EventEnum.DeleteGraph);
            AddSimpleState(fsmContext, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.Reactivate, StateEnum.Active);
            // UpdateGraph on an inactive workflow keeps it Inactive, so updating the graph does
            // not reactivate it.
            AddTransition(fsmContext, EventEnum.UpdateGraph, StateEnum.Inactive);
            AddTransition(fsmContext, EventEnum.DeleteGraph);
        }
    }
}
