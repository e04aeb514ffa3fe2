/*
 * Declares the contract for retention definitions. Creating and updating use different data types,
 * MRetentionDefinitionCreateData and MRetentionDefinitionUpdateData. Count and Search share one
 * criteria type, and instance members take the definition code as tmpthisinstance.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface IRetentionDefinitionService : IService
    {
        MCode Create(MRetentionDefinitionCreateData definition_);
        IList<MRetentionDefinitionInfo> Search(MRetentionDefinitionSearchCriteria searchCriteria_);
        MInteger Count(MRetentionDefinitionSearchCriteria searchCriteria_);
        MRetentionDefinitionInfo Load(MCode retentiondefinition_);
        void Update(MCode tmpthisinstance, MRetentionDefinitionUpdateData definition_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
