/*
 * Builds the workflow graph life cycle: createGraph makes the graph Active, desactivate and
 * reactivate switch between Active and Inactive, updateGraph keeps the current state, and
 * deleteGraph ends it from either state.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class WorkflowFSM : TorroVan.FiniteStateMachines.FSM {
        
        public static readonly string STATE_ACTIVE = "Active";

        public static readonly string STATE_INACTIVE = "Inactive";

        /// <summary>
        /// The constructor spells these event names as literals, so the two must be kept equal.
        /// </summary>
        public static readonly string EVENT_CREATEGRAPH = "createGraph";

        public static readonly string EVENT_DESACTIVATE = "desactivate";

        public static readonly string EVENT_UPDATEGRAPH = "updateGraph";

        public static readonly string EVENT_DELETEGRAPH = "deleteGraph";

        public static readonly string EVENT_REACTIVATE = "reactivate";

        public WorkflowFSM() {
            TorroVan.FiniteStateMachines.FSMContext c = this.Start();
            this.AddTransition(c, "createGraph", "Active");
            this.AddSimpleState(c, "Active");
            this.AddTransition(c, "desactivate", "Inactive");
            // A self-transition: GetNextState("Active", "updateGraph") returns "Active".
            this.AddTransition(c, "updateGraph", "Active");
            this.AddTransition(c, "deleteGraph", null);
            this.AddSimpleState(c, "Inactive");
            this.AddTransition(c, "reactivate", "Active");
            this.AddTransition(c, "updateGraph", "Inactive");
            this.AddTransition(c, "deleteGraph", null);
        }
    }
}
