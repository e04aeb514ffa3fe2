/*
 * Declares the task type operations behind IService: creation returning an MCode, counting and two
 * searches over one criteria type, loading by code, and update, Desactivate, Reactivate and delete
 * on an MCode tmpthisinstance.
 */
using System.Collections.Generic;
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
