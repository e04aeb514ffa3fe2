/*
 * Declares loading and saving an MDatabaseWebDAVOptions configuration and a compatibility check
 * that returns MBool, each in blocking and Task form. None of these methods takes an identifier or
 * key.
 */
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWebDAVService : IService
    {
        MDatabaseWebDAVOptions LoadConfiguration();

        Task<MDatabaseWebDAVOptions> LoadConfigurationAsync();

        void SaveConfiguration(MDatabaseWebDAVOptions pWebdavConfiguration);

        Task SaveConfigurationAsync(MDatabaseWebDAVOptions pWebdavConfiguration);

        MBool ValidateWebDAVCompatibility();

        Task<MBool> ValidateWebDAVCompatibilityAsync();
    }
}
