/*
 * An empty machine: GetNextState throws FSMException for any state and event.
 */
namespace TorroVan.FiniteStateMachines {
    
    
    public class WebDAVFSM : TorroVan.FiniteStateMachines.FSM {
        
        public WebDAVFSM() {
        }
    }
}
