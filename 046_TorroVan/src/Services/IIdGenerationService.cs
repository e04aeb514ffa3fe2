using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Serial number counters addressed by name (tmpthisinstance is a string, not a code).
    /// GetNextId advances the counter by increment_ and returns the result. Reset sets the next
    /// number to initialValue_. Delete removes the counter itself.
    /// </summary>
    public interface IIdGenerationService : IService
    {
        /// <summary>
        /// Get the next available serial number.
        ///
        /// This service requires no rights
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The next id for the serial number, taking increment into account</returns>
        MLong GetNextId(MString tmpthisinstance, MLong increment_);
        /// <summary>
        /// Reset the next number for the serial number.
        ///
        /// This service requires right : "DC Id generation"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Reset(MString tmpthisinstance, MLong initialValue_);
        /// <summary>
        /// Reset the serial number.
        ///
        /// This service requires right : "DC Id generation"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Delete(MString tmpthisinstance);
    }
}
