using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Interface for the ExternalTableList service
    /// </summary>
    public interface IExternalTableListService : IService
    {
        /// <summary>
        /// Create a ExternalTableList
        /// </summary>
        /// <param name="pExternalTableList">ExternalTableList Creation parameters</param>
        /// <returns>Created ExternalTableList instance id</returns>
        /// <exception cref="HttpException">Duplicated name</exception>
        MCode Create(MExternalTableListCreateData pExternalTableList);

        /// <summary>
        /// Create a ExternalTableList
        /// </summary>
        /// <param name="pExternalTableList">ExternalTableList Creation parameters</param>
        /// <returns>Created ExternalTableList instance id</returns>
        /// <exception cref="HttpException">Duplicated name</exception>
        Task<MCode> CreateAsync(MExternalTableListCreateData pExternalTableList);

        /// <summary>
        /// Return the number of ExternalTableLists
        /// </summary>
        /// <returns>Number of ExternalTableLists</returns>
        MInteger Count(MExternalTableListSearchCriteria pCriteria);

        /// <summary>
        /// Return the number of ExternalTableLists
        /// </summary>
        /// <returns>Number of ExternalTableLists</returns>
        Task<MInteger> CountAsync(MExternalTableListSearchCriteria pCriteria);

        /// <summary>
        /// List the  defined ExternalTableLists
        /// </summary>
        /// <returns>List of balanced external tables information</returns>
        IList<MExternalTableListInfo> Search(MExternalTableListSearchCriteria pCriteria);

        /// <summary>
        /// List the  defined ExternalTableLists
        /// </summary>
        /// <returns>List of balanced external tables information</returns>
        Task<IList<MExternalTableListInfo>> SearchAsync(MExternalTableListSearchCriteria pCriteria);

        /// <summary>
        /// Load an ExternalTableList
        /// </summary>
        /// <param name="pExternaltablelist">ExternalTableList instance identifier</param>
        /// <returns>ExternalTableList information</returns>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        MExternalTableListInfo Load(MCode pExternaltablelist);

        /// <summary>
        /// Load an ExternalTableList
        /// </summary>
        /// <param name="pExternaltablelist">ExternalTableList instance identifier</param>
        /// <returns>ExternalTableList information</returns>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        Task<MExternalTableListInfo> LoadAsync(MCode pExternaltablelist);

        /// <summary>
        /// Count entries in an ExternalTableList filtered by key or value with following syntax {regex:pattern}
        /// </summary>
        /// <param name="pCriteria">Name of the list and filter to search</param>
        /// <returns>Number of entries in the list</returns>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        MInteger CountEntries(MExternalTableListLoadData pCriteria);

        /// <summary>
        /// Count entries in an ExternalTableList filtered by key or value with following syntax {regex:pattern}
        /// </summary>
        /// <param name="pCriteria">Name of the list and filter to search</param>
        /// <returns>Number of entries in the list</returns>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        Task<MInteger> CountEntriesAsync(MExternalTableListLoadData pCriteria);

        /// <summary>
        /// Load a list of entries in an ExternalTableList filtered by key or value with following syntax {regex:pattern}
        /// </summary>
        /// <param name="pCriteria">Name of the list and filter to search</param>
        /// <returns>List of entries</returns>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        IList<MExternalTableListEntryData> SearchEntries(MExternalTableListLoadData pCriteria);

        /// <summary>
        /// Load a list of entries in an ExternalTableList filtered by key or value with following syntax {regex:pattern}
        /// </summary>
        /// <param name="pCriteria">Name of the list and filter to search</param>
        /// <returns>List of entries</returns>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        Task<IList<MExternalTableListEntryData>> SearchEntriesAsync(MExternalTableListLoadData pCriteria);

        /// <summary>
        /// Load a list of detailed entries in an ExternalTableList filtered by key or value with following syntax {regex:pattern}
        /// </summary>
        /// <param name="pCriteria">Name of the list and filter to search</param>
        /// <returns>List of detailled entries</returns>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        IList<MExternalTableListEntryFullInfo> SearchEntriesFullInfo(MExternalTableListLoadData pCriteria);

        /// <summary>
        /// Load a list of detailed entries in an ExternalTableList filtered by key or value with following syntax {regex:pattern}
        /// </summary>
        /// <param name="pCriteria">Name of the list and filter to search</param>
        /// <returns>List of detailled entries</returns>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        Task<IList<MExternalTableListEntryFullInfo>> SearchEntriesFullInfoAsync(MExternalTableListLoadData pCriteria);

        /// <summary>
        /// Load a list of detailed entries in an ExternalTableList filtered by key or value with following syntax {regex:pattern}
        /// </summary>
        /// <param name="pData">Name of the list and filter to search</param>
        /// <returns>List of detailled entries</returns>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        MExternalTableListValuesEntriesData SearchValues(MExternalTableListLoadData pData);

        /// <summary>
        /// Load a list of detailed entries in an ExternalTableList filtered by key or value with following syntax {regex:pattern}
        /// </summary>
        /// <param name="pData">Name of the list and filter to search</param>
        /// <returns>List of detailled entries</returns>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        Task<MExternalTableListValuesEntriesData> SearchValuesAsync(MExternalTableListLoadData pData);

        /// <summary>
        /// Update an ExternalTableList
        /// </summary>
        /// <param name="pInstance">ExternalTableList instance identifier</param>
        /// <param name="pData">New ExternalTableList data</param>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        void Update(MCode pInstance, MExternalTableListData pData);

        /// <summary>
        /// Update an ExternalTableList
        /// </summary>
        /// <param name="pInstance">ExternalTableList instance identifier</param>
        /// <param name="pData">New ExternalTableList data</param>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        Task UpdateAsync(MCode pInstance, MExternalTableListData pData);

        /// <summary>
        /// Desactivate an ExternalTableList
        /// </summary>
        /// <param name="pInstance">ExternalTableList instance identifier</param>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        void Desactivate(MCode pInstance);

        /// <summary>
        /// Desactivate an ExternalTableList
        /// </summary>
        /// <param name="pInstance">ExternalTableList instance identifier</param>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        Task DesactivateAsync(MCode pInstance);

        /// <summary>
        /// Reactivate an ExternalTableList
        /// </summary>
        /// <param name="pInstance">ExternalTableList instance identifier</param>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        void Reactivate(MCode pInstance);

        /// <summary>
        /// Reactivate an ExternalTableList
        /// </summary>
        /// <param name="pInstance">ExternalTableList instance identifier</param>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        Task ReactivateAsync(MCode pInstance);

        /// <summary>
        /// Delete an ExternalTableList
        /// </summary>
        /// <param name="pInstance">ExternalTableList instance identifier</param>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        void Delete(MCode pInstance);

        /// <summary>
        /// Delete an ExternalTableList
        /// </summary>
        /// <param name="pInstance">ExternalTableList instance identifier</param>
        /// <exception cref="HttpException">ExternalTableList instance does not exist</exception>
        Task DeleteAsync(MCode pInstance);
    }
}
