using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    #region Service Interface

    /// <summary>
    /// Interface of type 'APSuiteCreditor'
    /// </summary>
    public interface IAPSuiteCreditorService : IService
    {
        /// <summary>
        /// Search for APSuite creditors corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        IList<MAPSuiteCreditorInfo> Search(MAPSuiteCreditorSearchCriteria pCriteria);

        /// <summary>
        /// Search for APSuite creditors corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        System.Threading.Tasks.Task<IList<MAPSuiteCreditorInfo>> SearchAsync(MAPSuiteCreditorSearchCriteria pCriteria);

        /// <summary>
        /// Search for APSuite creditors corresponding to the given search criteria returning full information
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        IList<MAPSuiteCreditorFullInfo> SearchFullInfo(MAPSuiteCreditorSearchCriteria pCriteria);

        /// <summary>
        /// Search for APSuite creditors corresponding to the given search criteria returning full information
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        System.Threading.Tasks.Task<IList<MAPSuiteCreditorFullInfo>> SearchFullInfoAsync(MAPSuiteCreditorSearchCriteria pCriteria);

		   /// <summary>
        /// Load an APSuite creditor by its unique identifier
        /// </summary>
        /// <param name="pCreditor">APSuite creditor identifier</param>
        MAPSuiteCreditorInfo Load(MCode pCreditor);

        /// <summary>
        /// Load an APSuite creditor by its unique identifier
        /// </summary>
        /// <param name="pCreditor">APSuite creditor identifier</param>
        System.Threading.Tasks.Task<MAPSuiteCreditorInfo> LoadAsync(MCode pCreditor);


        /// <summary>
        /// Load an APSuite creditor by its unique identifier returning full information
        /// </summary>
        /// <param name="pCreditor">APSuite creditor identifier</param>
        MAPSuiteCreditorFullInfo LoadFullInfo(MCode pCreditor);

        /// <summary>
        /// Load an APSuite creditor by its unique identifier returning full information
        /// </summary>
        /// <param name="pCreditor">APSuite creditor identifier</param>
        System.Threading.Tasks.Task<MAPSuiteCreditorFullInfo> LoadFullInfoAsync(MCode pCreditor);




    }

    #endregion
}
