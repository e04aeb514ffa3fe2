/*
 * Defines an empty machine, so every GetNextState call throws FSMException.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class UserPersonalizationFSM : TorroVan.FiniteStateMachines.FSM {
        
        public UserPersonalizationFSM() {
        }
    }
}
