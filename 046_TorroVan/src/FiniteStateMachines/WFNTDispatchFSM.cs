/*
 * Has no states or transitions, so every GetNextState call throws FSMException.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class WFNTDispatchFSM : TorroVan.FiniteStateMachines.FSM {
        
        public WFNTDispatchFSM() {
        }
    }
}
