using IPSxCore;

namespace CyvaTixApi
{
    public partial class Project
    {
        /// <summary>Puts the counters of the kind (batch, else document) into the variables, as the naming reads them.</summary>
        public void GetCounters(ItemType type, ref VariableCollection variables)
        {
            if (type == ItemType.Batch)
                GetBatchCounters(ref variables);
            else
                GetDocumentCounters(ref variables);
        }

        /// <summary>Ends the creation of a node: a new batch of a managed project gets its managed batch.</summary>
        public void FinalizeCreation(Node node, ManagedProjectServiceFacade.SetIsCreatingFct setIsCreating = null)
        {
            ManagedProjectServiceFacade.UpdateManagedProjectBatch(node, setIsCreating);
        }
    }
}
