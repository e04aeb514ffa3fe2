/*
 * Builds the user-group life cycle: "create" leads to Active, "desactivate" and "reactivate"
 * switch between Active and Inactive, "update" keeps the current state, and "delete" ends the
 * group.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class UserGroupFSM : TorroVan.FiniteStateMachines.FSM {
        
        public static readonly string STATE_ACTIVE = "Active";

        public static readonly string STATE_INACTIVE = "Inactive";

        public static readonly string STATE_RESERVED = "Reserved";

        /// <summary>
        /// The constructor uses literal strings, so these constants must stay in step with it.
        /// </summary>
        public static readonly string EVENT_CREATE = "create";

        public static readonly string EVENT_DESACTIVATE = "desactivate";

        public static readonly string EVENT_UPDATE = "update";

        public static readonly string EVENT_DELETE = "delete";

        public static readonly string EVENT_REACTIVATE = "reactivate";

        public UserGroupFSM() {
            TorroVan.FiniteStateMachines.FSMContext c = this.Start();
            this.AddTransition(c, "create", "Active");
            this.AddSimpleState(c, "Active");
            this.AddTransition(c, "desactivate", "Inactive");
            this.AddTransition(c, "update", "Active");
            this.AddTransition(c, "delete", null);
            this.AddSimpleState(c, "Inactive");
            this.AddTransition(c, "reactivate", "Active");
            this.AddTransition(c, "update", "Inactive");
            this.AddTransition(c, "delete", null);
            // No transition reaches Reserved and it has none of its own, so any event from it
            // throws FSMException.
            this.AddSimpleState(c, "Reserved");
        }
    }
}
