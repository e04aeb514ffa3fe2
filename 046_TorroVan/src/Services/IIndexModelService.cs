/*
 * Index models are created, loaded and searched here, and Create returns an MCode, the same type
 * Load and the tmpthisinstance calls take. Count, SearchId and SearchWithCriteria share one
 * criteria type and return a count, codes or info objects.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IIndexModelService : IService
    {
        MCode Create(MIndexModelCreateData definition_);
        MIndexModelInfo Load(MCode indexmodel_);
        MInteger Count(MIndexModelSearchCriteria criteria_);
        IList<MCode> SearchId(MIndexModelSearchCriteria criteria_);
        IList<MIndexModelInfo> SearchWithCriteria(MIndexModelSearchCriteria criteria_);
        /// <summary>
        /// This overload takes no criteria, unlike SearchWithCriteria.
        /// </summary>
        IList<MIndexModelInfo> Search();

        void Update(MCode tmpthisinstance, MIndexModelData model_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
