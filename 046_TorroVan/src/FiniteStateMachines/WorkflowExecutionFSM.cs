/*
 * Builds the workflow execution life cycle without meta states: createExecution leads to Created
 * and startExecution to Executing, and a run ends in Completed, Canceled or Error. Only Completed
 * and Canceled accept deleteExecution, which ends the object. A traced run goes Created,
 * Executing, then error to Error, retryExecution back to Executing, complete to Completing, and
 * finishCompletion to Completed.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class WorkflowExecutionFSM : TorroVan.FiniteStateMachines.FSM {
        
        /// <summary>
        /// The constructor repeats these names as literals, so these constants must be kept equal
        /// to them.
        /// </summary>
        public static readonly string STATE_CREATED = "Created";

        public static readonly string STATE_EXECUTING = "Executing";

        public static readonly string STATE_CANCELING = "Canceling";

        public static readonly string STATE_COMPLETING = "Completing";

        public static readonly string STATE_CANCELED = "Canceled";

        public static readonly string STATE_COMPLETED = "Completed";

        public static readonly string STATE_ERROR = "Error";

        public static readonly string EVENT_CREATEEXECUTION = "createExecution";

        public static readonly string EVENT_STARTEXECUTION = "startExecution";

        public static readonly string EVENT_CANCELEXECUTION = "cancelExecution";

        public static readonly string EVENT_COMPLETE = "complete";

        public static readonly string EVENT_FINISHCOMPLETION = "finishCompletion";

        public static readonly string EVENT_ERROR = "error";

        public static readonly string EVENT_FINISHCANCEL = "finishCancel";

        public static readonly string EVENT_DELETEEXECUTION = "deleteExecution";

        public static readonly string EVENT_RETRYEXECUTION = "retryExecution";

        public WorkflowExecutionFSM() {
            TorroVan.FiniteStateMachines.FSMContext c = this.Start();
            this.AddTransition(c, "createExecution", "Created");
            this.AddSimpleState(c, "Created");
            this.AddTransition(c, "startExecution", "Executing");
            this.AddSimpleState(c, "Executing");
            this.AddTransition(c, "cancelExecution", "Canceling");
            this.AddTransition(c, "complete", "Completing");
            // Executing can also jump straight to Completed, skipping Completing.
            this.AddTransition(c, "finishCompletion", "Completed");
            this.AddTransition(c, "error", "Error");
            // Canceling and Completing each accept exactly one event; any other event there throws
            // FSMException.
            this.AddSimpleState(c, "Canceling");
            this.AddTransition(c, "finishCancel", "Canceled");
            this.AddSimpleState(c, "Completing");
            this.AddTransition(c, "finishCompletion", "Completed");
            this.AddSimpleState(c, "Canceled");
            this.AddTransition(c, "deleteExecution", null);
            this.AddSimpleState(c, "Completed");
            this.AddTransition(c, "deleteExecution", null);
            // Error allows a retry back to Executing or a cancel, but not deletion.
            this.AddSimpleState(c, "Error");
            this.AddTransition(c, "retryExecution", "Executing");
            this.AddTransition(c, "cancelExecution", "Canceling");
        }
    }
}
