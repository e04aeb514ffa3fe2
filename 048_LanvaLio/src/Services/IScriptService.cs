using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    /// <summary>
    /// Define all methods concerning the scripts
    /// </summary>
    public interface IScriptService : IService
    {
        /// <summary>
        /// Search all existing script
        /// </summary>
        /// <returns>List of scripts name</returns>
        IList<MString> Search();
        /// <summary>
        /// Search all existing script
        /// </summary>
        /// <returns>List of scripts name</returns>
        Task<IList<MString>> SearchAsync();
    }
}
