using System;

namespace TorroVan.LowLevel
{
    /// <summary>
    /// Exception class for positive result errors
    /// </summary>
    public class ClientError : Exception
    {
        #region Constructors
        /// <summary>
        /// Constructor that just take message
        /// </summary>
        /// <param name="message">Message to attach to the exception</param>
        public ClientError(string message) : base(message)
        {
        }
        #endregion // Constructors
    }
}
