/*
 * Create returns an MCode. Count, SearchCode and SearchInfo share one criteria type and return a
 * count, codes or info. The tmpthisinstance calls update one type or change its state.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface ITaskTypeService : IService
    {
        MCode Create(MTaskTypeCreateData definition_);
        MInteger Count(MTaskTypeSearchCriteria criteria_);
        IList<MCode> SearchCode(MTaskTypeSearchCriteria criteria_);
        IList<MTaskTypeInfo> SearchInfo(MTaskTypeSearchCriteria criteria_);
        MTaskTypeInfo Load(MCode tasktype_);

        void Update(MCode tmpthisinstance, MTaskTypeData data_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
