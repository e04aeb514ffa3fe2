/*
 * Declares read and state calls for storage engines, with no create or delete. Searches return
 * either codes or info, and the three state calls act on one engine by code.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface IStorageEnginesService : IService
    {
        MInteger Count(MStorageEngineSearchCriteria criteria_);
        IList<MCode> SearchCode(MStorageEngineSearchCriteria criteria_);
        IList<MStorageEngineInfo> SearchInfo(MStorageEngineSearchCriteria criteria_);
        MStorageEngineInfo Load(MCode storageengines_);
        void ActivateReadOnly(MCode tmpthisinstance);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
    }
}
