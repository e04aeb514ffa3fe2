/*
 * Life cycles are passed as an MFSM to both Create and Update. Create returns nothing, so this
 * call hands back no code for the new cycle.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface ILifeCycleService : IService
    {
        void Create(MFSM lifeCycle_);
        MInteger Count(MLifeCycleSearchCriteria criteria_);
        IList<MLifeCycleInfo> Search(MLifeCycleSearchCriteria criteria_);
        MLifeCycleInfo Load(MCode lifecycle_);
        void Update(MCode tmpthisinstance, MFSM data_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
