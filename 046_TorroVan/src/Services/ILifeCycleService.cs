/*
 * Create and Update both take an MFSM, so a life cycle is supplied in that form. Create returns no
 * code, so within this interface an MCode for Load comes from Search.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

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
