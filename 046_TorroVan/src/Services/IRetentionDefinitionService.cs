/*
 * Create takes create data while Update takes a separate update data type. The tmpthisinstance
 * calls act on the definition whose MCode is passed, and Search and Count share one criteria type.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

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
