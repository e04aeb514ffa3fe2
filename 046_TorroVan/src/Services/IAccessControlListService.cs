using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for access control lists and their instances; instance calls take the list code first.
    /// </summary>
    public interface IAccessControlListService : IService
    {
        MCode Create(MAccessControlListCreateData pAccesControlList);
        MInteger Count(MAccessControlListSearchCriteria pCriteria);
        IList<MAccessControlListInfo> Search(MAccessControlListSearchCriteria pCriteria);
        MAccessControlListInfo Load(MCode pAccesscontrollist);
        MAccessControlListInstanceInfo LoadInstance(MCode pInstance);
        void Update(MCode pAccesscontrollist, MAccessControlListData pData);
        void Desactivate(MCode pAccesscontrollist);
        void Reactivate(MCode pAccesscontrollist);
        void Delete(MCode pAccesscontrollist);
    }
}

