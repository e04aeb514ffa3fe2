/*
 * Defines an empty machine, so every GetNextState call throws FSMException.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class WFNTVoteFSM : TorroVan.FiniteStateMachines.FSM {
        
        public WFNTVoteFSM() {
        }
    }
}
