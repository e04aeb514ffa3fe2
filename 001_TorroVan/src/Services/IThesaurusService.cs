/*
 * Declares thesaurus operations behind IService: creation returning an MCode, a count and two
 * searches over the same MThesaurusSearchCriteria at short or full detail, loading by code, and
 * update, Desactivate, Reactivate and delete on an MCode tmpthisinstance.
 */
using System.Collections.Generic;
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
