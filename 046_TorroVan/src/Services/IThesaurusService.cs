/*
 * Count, SearchShortInfo and Search share one criteria type, returning a count, short info or full
 * info. Create returns an MCode, the type Load and the tmpthisinstance calls take.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IThesaurusService : IService
    {
        MCode Create(MThesaurusCreateData thesaurus_);
        MInteger Count(MThesaurusSearchCriteria criteria_);
        IList<MThesaurusShortInfo> SearchShortInfo(MThesaurusSearchCriteria criteria_);
        IList<MThesaurusInfo> Search(MThesaurusSearchCriteria criteria_);
        MThesaurusInfo Load(MCode thesaurus_);

        void Update(MCode tmpthisinstance, MThesaurusData data_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
