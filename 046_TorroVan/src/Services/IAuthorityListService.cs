using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for authority lists; instance calls take the list code first.
    /// </summary>
    public interface IAuthorityListService : IService
    {
        MCode Create(MAuthorityListCreateData pAuthorityList);
        MInteger Count(MAuthorityListSearchCriteria pCriteria);
        IList<MAuthorityListInfo> Search(MAuthorityListSearchCriteria pCriteria);
        MAuthorityListInfo Load(MCode pAuthoritylist);
        void Update(MCode pAuthoritylist, MAuthorityListData pData);
        void PartialUpdate(MCode pAuthoritylist, MAuthorityListPartialUpdateData pPartialData);
        MCode AddEntry(MCode pAuthoritylist, MAuthorityListEntryData pAlentry);
        void UpdateEntry(MCode pAuthoritylist, MCode pAlentry, MAuthorityListEntryData pData);
        void DeleteEntry(MCode pAuthoritylist, MCode pAlentry);
        void Desactivate(MCode pAuthoritylist);
        void Reactivate(MCode pAuthoritylist);
        void Delete(MCode pAuthoritylist);
    }
}

