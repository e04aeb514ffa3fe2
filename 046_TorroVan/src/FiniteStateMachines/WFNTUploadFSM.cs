/*
 * Has no states or transitions, so every GetNextState call throws FSMException.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class WFNTUploadFSM : TorroVan.FiniteStateMachines.FSM {
        
        public WFNTUploadFSM() {
        }
    }
}
