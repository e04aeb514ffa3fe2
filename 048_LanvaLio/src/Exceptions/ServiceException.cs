using System;

using LanvaLio.Messages;

namespace LanvaLio.Exceptions
{
    /// <summary>
    /// Abstract exception thrown due to a service error.
    /// </summary>
    /// <remarks>
    /// Serves as a base class for all service exceptions.
    /// </remarks>
    public abstract class ServiceException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="responseStatusCode">The HTTP status code that was returned with the response that triggered the exception.</param>
        /// <param name="serverError">The server error object returned from the server.</param>
        public ServiceException(int responseStatusCode, MServerError serverError) : base(serverError?.Message)
        {
            // Kept whether or not serverError is null, so a status code is always present even
            // when the message and details are missing.
            this.StatusCode = responseStatusCode;
            // Null when the server sent no error object.
            this.Details = serverError?.Details;
        }

        /// <summary>
        /// Status code returned with the response that triggered the exception.
        /// </summary>
        public int StatusCode { get; }

        /// <summary>
        /// Details about the error returned with the response that triggered the exception.
        /// </summary>
        public string Details { get; }
    }
}
