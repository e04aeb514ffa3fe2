using System.Threading.Tasks;
using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Interface for Identifier generation service
    /// </summary>
    public interface IIdGenerationService : IService
    {
        /// <summary>
        /// Get next generated Identifier increasing counter by specified amount
        /// </summary>
        /// <param name="pInstance">Digit generator instance description</param>
        /// <param name="pIncrement">Counter increment value</param>
        /// <returns>Next unique identifier</returns>
        MLong GetNextId(MString pInstance, MLong pIncrement);

        /// <summary>
        /// Get next generated Identifier increasing counter by specified amount
        /// </summary>
        /// <param name="pInstance">Digit generator instance description</param>
        /// <param name="pIncrement">Counter increment value</param>
        /// <returns>Next unique identifier</returns>
        Task<MLong> GetNextIdAsync(MString pInstance, MLong pIncrement);

        /// <summary>
        /// Set next generated Identifier counter value
        /// </summary>
        /// <param name="pInstance">Digit generator instance description</param>
        /// <param name="pInitialValue">New counter value</param>
        void Reset(MString pInstance, MLong pInitialValue);

        /// <summary>
        /// Set next generated Identifier counter value
        /// </summary>
        /// <param name="pInstance">Digit generator instance description</param>
        /// <param name="pInitialValue">New counter value</param>
        Task ResetAsync(MString pInstance, MLong pInitialValue);

        /// <summary>
        /// Delete an identifier generator instance
        /// </summary>
        /// <param name="pInstance">Digit generator instance description</param>
        /// <exception cref="HttpException">Instance does not exist</exception>
        void Delete(MString pInstance);

        /// <summary>
        /// Delete an identifier generator instance
        /// </summary>
        /// <param name="pInstance">Digit generator instance description</param>
        /// <exception cref="HttpException">Instance does not exist</exception>
        Task DeleteAsync(MString pInstance);
    }
}
