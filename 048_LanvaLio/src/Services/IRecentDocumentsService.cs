using System.Threading.Tasks;
using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Document service.
    /// </summary>
    public interface IRecentDocumentsService : IService
    {
        /// <summary>
        /// Create the specified pRecentDocument.
        /// </summary>
        /// <param name="pRecentDocument">P recent document.</param>
        void Create(MCode pRecentDocument);

        /// <summary>
        /// Creates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pRecentDocument">P recent document.</param>
        Task CreateAsync(MCode pRecentDocument);

        /// <summary>
        /// Search the recent documents.
        /// </summary>
        /// <returns>The search.</returns>
        IList<MCode> Search();

        /// <summary>
        /// Searches the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        Task<IList<MCode>> SearchAsync();

        /// <summary>
        /// Count the recent documents.
        /// </summary>
        /// <returns>The count.</returns>
        MInteger Count();
        
        /// <summary>
        /// Counts the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        Task<MInteger> CountAsync();
    }
}
