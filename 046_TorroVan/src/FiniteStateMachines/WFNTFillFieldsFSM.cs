/*
 * Defines an empty machine, so every GetNextState call throws FSMException.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class WFNTFillFieldsFSM : TorroVan.FiniteStateMachines.FSM {
        
        public WFNTFillFieldsFSM() {
        }
    }
}
