using System;

namespace TorroVan.LowLevel
{
    /// <summary>
    /// Exception class for bad API usage detection
    /// </summary>
    public class BadAPIUsageServiceException : Exception
    {
        #region Constructors
        /// <summary>
        /// Constructor that only take message
        /// </summary>
        /// <param name="message">The message explaing the origin of the transmission error</param>
        public BadAPIUsageServiceException(string message) : base(message)
        { }
        #endregion // Constructors
    }
}
