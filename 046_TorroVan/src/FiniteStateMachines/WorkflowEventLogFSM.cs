/*
 * Has no states or transitions, so every GetNextState call throws FSMException.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class WorkflowEventLogFSM : TorroVan.FiniteStateMachines.FSM {
        
        public WorkflowEventLogFSM() {
        }
    }
}
