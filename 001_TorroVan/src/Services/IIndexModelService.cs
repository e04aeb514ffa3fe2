/*
 * Index models can be searched three ways. SearchId returns only codes, and SearchWithCriteria
 * returns info filtered by the given criteria. The parameterless Search returns info while taking
 * no criteria.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface IIndexModelService : IService
    {
        MCode Create(MIndexModelCreateData definition_);
        MIndexModelInfo Load(MCode indexmodel_);
        MInteger Count(MIndexModelSearchCriteria criteria_);
        IList<MCode> SearchId(MIndexModelSearchCriteria criteria_);
        IList<MIndexModelInfo> SearchWithCriteria(MIndexModelSearchCriteria criteria_);
        IList<MIndexModelInfo> Search();
        void Update(MCode tmpthisinstance, MIndexModelData model_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
