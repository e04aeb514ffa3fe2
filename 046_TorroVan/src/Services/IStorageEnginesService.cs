/*
 * Storage engines are counted and searched as codes or info with one criteria type, and loaded by
 * code. The tmpthisinstance calls change an engine's activation, including a read-only activation,
 * or load, update and delete its MEngineConfiguration.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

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
        MEngineConfiguration LoadConfiguration(MCode tmpthisinstance);
        void UpdateConfiguration(MCode tmpthisinstance, MEngineConfiguration configuration_);
        void DeleteConfiguration(MCode tmpthisinstance);
    }
}
