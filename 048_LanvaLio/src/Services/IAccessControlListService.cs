using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    #region Service Interface

    /// <summary>
    /// Interface of type 'AccessControlList'
    /// </summary>
    public interface IAccessControlListService : IService
    {
        /// <summary>
        /// Create the given AccessControlList
        /// </summary>
        /// <param name="pAccesControlList">AccessControlList to create</param>
        MCode Create(MAccessControlListCreateData pAccesControlList);

        /// <summary>
        /// Create the given AccessControlList
        /// </summary>
        /// <param name="pAccesControlList">AccessControlList to create</param>
        System.Threading.Tasks.Task<MCode> CreateAsync(MAccessControlListCreateData pAccesControlList);
        
        /// <summary>
        /// Count AccessControlLists corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        MInteger Count(MAccessControlListSearchCriteria pCriteria);

        /// <summary>
        /// Count AccessControlLists corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        System.Threading.Tasks.Task<MInteger> CountAsync(MAccessControlListSearchCriteria pCriteria);

        /// <summary>
        /// Search for AccessControlLists corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        IList<MAccessControlListInfo> Search(MAccessControlListSearchCriteria pCriteria);

        /// <summary>
        /// Search for AccessControlLists corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        System.Threading.Tasks.Task<IList<MAccessControlListInfo>> SearchAsync(MAccessControlListSearchCriteria pCriteria);

        /// <summary>
        /// Load an AccessControlList by its unique identifier
        /// </summary>
        /// <param name="pAccesscontrollist">AccessControlList identifier</param>
        MAccessControlListInfo Load(MCode pAccesscontrollist);

        /// <summary>
        /// Load an AccessControlList by its unique identifier
        /// </summary>
        /// <param name="pAccesscontrollist">AccessControlList identifier</param>
        System.Threading.Tasks.Task<MAccessControlListInfo> LoadAsync(MCode pAccesscontrollist);
        
        /// <summary>
        /// Loads an access control list instance by its unique identifier
        /// </summary>
        /// <param name="pInstance">instance identifier</param>
        MAccessControlListInstanceInfo LoadInstance(MCode pInstance);

        /// <summary>
        /// Loads an access control list instance by its unique identifier
        /// </summary>
        /// <param name="pInstance">instance identifier</param>
        System.Threading.Tasks.Task<MAccessControlListInstanceInfo> LoadInstanceAsync(MCode pInstance);
        
        /// <summary>
        /// Updates a AccessControlListInfo with the given data
        /// </summary>
        /// <param name="pInstance">The unique identifier of the AccessControlListInfo instance to update</param>
        /// <param name="pData">The new update data</param>
        void Update(MCode pInstance, MAccessControlListData pData);

        /// <summary>
        /// Updates a AccessControlListInfo with the given data
        /// </summary>
        /// <param name="pInstance">The unique identifier of the AccessControlListInfo instance to update</param>
        /// <param name="pData">The new update data</param>
        System.Threading.Tasks.Task UpdateAsync(MCode pInstance, MAccessControlListData pData);
        
        /// <summary>
        /// Desactivates a AccessControlListInfo with the given data
        /// </summary>
        /// <param name="pInstance">The unique identifier of the AccessControlListInfo instance to desactivate</param>
        void Desactivate(MCode pInstance);

        /// <summary>
        /// Desactivates a AccessControlListInfo with the given data
        /// </summary>
        /// <param name="pInstance">The unique identifier of the AccessControlListInfo instance to desactivate</param>
        System.Threading.Tasks.Task DesactivateAsync(MCode pInstance);

        /// <summary>
        /// Reactivates a AccessControlListInfo with the given data
        /// </summary>
        /// <param name="pInstance">The unique identifier of the AccessControlListInfo instance to reactivate</param>
        void Reactivate(MCode pInstance);

        /// <summary>
        /// Reactivates a AccessControlListInfo with the given data
        /// </summary>
        /// <param name="pInstance">The unique identifier of the AccessControlListInfo instance to reactivate</param>
        System.Threading.Tasks.Task ReactivateAsync(MCode pInstance);
        
        /// <summary>
        /// Deletes an AccessControlListInfo by its unique identifier
        /// </summary>
        /// <param name="pInstance">AccessControlListInfo identifier</param>
        void Delete(MCode pInstance);

        /// <summary>
        /// Deletes an AccessControlListInfo by its unique identifier
        /// </summary>
        /// <param name="pInstance">AccessControlListInfo identifier</param>
        System.Threading.Tasks.Task DeleteAsync(MCode pInstance);
    }

    #endregion
}
