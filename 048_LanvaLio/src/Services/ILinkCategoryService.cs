using System.Threading.Tasks;
using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Link category service.
    /// </summary>
    public interface ILinkCategoryService : IService
    {
        /// <summary>
        /// Create the specified pCategory.
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="pCategory">P category.</param>
        MCode Create(MLinkCategoryCreateData pCategory);

        /// <summary>
        /// Creates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pCategory">P category.</param>
        Task<MCode> CreateAsync(MLinkCategoryCreateData pCategory);

        /// <summary>
        /// Count the specified pCriteria.
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="pCriteria">P criteria.</param>
        MInteger Count(MLinkCategorySearchCriteria pCriteria);

        /// <summary>
        /// Counts the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<MInteger> CountAsync(MLinkCategorySearchCriteria pCriteria);

        /// <summary>
        /// Search the specified pCriteria.
        /// </summary>
        /// <returns>The search.</returns>
        /// <param name="pCriteria">P criteria.</param>
        IList<MLinkCategoryInfo> Search(MLinkCategorySearchCriteria pCriteria);

        /// <summary>
        /// Searches the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MLinkCategoryInfo>> SearchAsync(MLinkCategorySearchCriteria pCriteria);

        /// <summary>
        /// Load the specified pLinkcategory.
        /// </summary>
        /// <returns>The load.</returns>
        /// <param name="pLinkcategory">P linkcategory.</param>
        MLinkCategoryInfo Load(MCode pLinkcategory);

        /// <summary>
        /// Loads the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pLinkcategory">P linkcategory.</param>
        Task<MLinkCategoryInfo> LoadAsync(MCode pLinkcategory);

        /// <summary>
        /// Update the specified pInstance and pCategory.
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pCategory">P category.</param>
        void Update(MCode pInstance, MLinkCategoryData pCategory);

        /// <summary>
        /// Updates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pCategory">P category.</param>
        Task UpdateAsync(MCode pInstance, MLinkCategoryData pCategory);

        /// <summary>
        /// Updates the rules.
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pRules">P rules.</param>
        void UpdateRules(MCode pInstance, MLinkCategoryRules pRules);

        /// <summary>
        /// Updates the rules asynchronous.
        /// </summary>
        /// <returns>The rules asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pRules">P rules.</param>
        Task UpdateRulesAsync(MCode pInstance, MLinkCategoryRules pRules);

        /// <summary>
        /// Desactivate the specified pInstance.
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Desactivate(MCode pInstance);

        /// <summary>
        /// Desactivates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        Task DesactivateAsync(MCode pInstance);

        /// <summary>
        /// Reactivate the specified pInstance.
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Reactivate(MCode pInstance);

        /// <summary>
        /// Reactivates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        Task ReactivateAsync(MCode pInstance);

        /// <summary>
        /// Delete the specified pInstance.
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Delete(MCode pInstance);

        /// <summary>
        /// Deletes the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        Task DeleteAsync(MCode pInstance);

    }
}
