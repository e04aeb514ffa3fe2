/*
 * An empty machine: GetNextState throws FSMException for any state and event.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class WFNTSignFSM : TorroVan.FiniteStateMachines.FSM {
        
        public WFNTSignFSM() {
        }
    }
}
