/*
 * An empty machine: GetNextState throws FSMException for any state and event.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class WFNTCreateObjectFSM : TorroVan.FiniteStateMachines.FSM {
        
        public WFNTCreateObjectFSM() {
        }
    }
}
