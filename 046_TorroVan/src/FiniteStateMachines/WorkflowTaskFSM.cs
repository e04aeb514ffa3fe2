/*
 * Defines an empty machine, so every GetNextState call throws FSMException.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class WorkflowTaskFSM : TorroVan.FiniteStateMachines.FSM {
        
        public WorkflowTaskFSM() {
        }
    }
}
