/*
 * Builds the user life cycle: "create" starts a user as Active, the user then moves among Active,
 * Inactive and InvalidLicense, and "delete" ends it. Each AddTransition attaches to the last
 * AddSimpleState before it, so statement order decides which state owns each transition.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class UserFSM : TorroVan.FiniteStateMachines.FSM {
        
        /// <summary>
        /// The constructor repeats these names as literals, so renaming a constant here does not
        /// change the machine.
        /// </summary>
        public static readonly string STATE_ACTIVE = "Active";

        public static readonly string STATE_INACTIVE = "Inactive";

        public static readonly string STATE_RESERVED = "Reserved";

        public static readonly string STATE_INVALIDLICENSE = "InvalidLicense";

        public static readonly string EVENT_CREATE = "create";

        public static readonly string EVENT_DESACTIVATE = "desactivate";

        public static readonly string EVENT_INVALIDLICENSE = "invalidLicense";

        public static readonly string EVENT_UPDATE = "update";

        public static readonly string EVENT_DELETE = "delete";

        public static readonly string EVENT_REACTIVATE = "reactivate";

        public UserFSM() {
            TorroVan.FiniteStateMachines.FSMContext c = this.Start();
            this.AddTransition(c, "create", "Active");
            this.AddSimpleState(c, "Active");
            this.AddTransition(c, "desactivate", "Inactive");
            this.AddTransition(c, "invalidLicense", "InvalidLicense");
            this.AddTransition(c, "update", "Active");
            // Null target: "delete" from Active makes GetNextState return a null state.
            this.AddTransition(c, "delete", null);
            this.AddSimpleState(c, "Inactive");
            this.AddTransition(c, "reactivate", "Active");
            this.AddTransition(c, "invalidLicense", "InvalidLicense");
            this.AddTransition(c, "update", "Inactive");
            this.AddTransition(c, "delete", null);
            // Reserved is declared with no transitions, and no transition leads to it, so every
            // event from Reserved throws FSMException.
            this.AddSimpleState(c, "Reserved");
            this.AddSimpleState(c, "InvalidLicense");
            this.AddTransition(c, "reactivate", "Active");
            this.AddTransition(c, "desactivate", "Inactive");
            this.AddTransition(c, "update", "InvalidLicense");
            this.AddTransition(c, "invalidLicense", "InvalidLicense");
            this.AddTransition(c, "delete", null);
        }
    }
}
