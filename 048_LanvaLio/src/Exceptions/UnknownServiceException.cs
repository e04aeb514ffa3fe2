using LanvaLio.Messages;

namespace LanvaLio.Exceptions
{
    /// <summary>
    /// Represents errors that occur when attempting to access an unknown service.
    /// </summary>
    public class UnknownServiceException : ServiceException
    {
        #region Public Constructors

        /// <summary>
        /// A new instance of an <c>UnknownServiceException</c>.
        /// </summary>
        /// <param name="responseStatusCode">HTTP status code returned by the request.</param>
        /// <param name="serverError">Information about the exception returned in the response.</param>
        public UnknownServiceException(int responseStatusCode, MServerError serverError) : base(responseStatusCode, serverError)
        {
        }

        #endregion Public Constructors
    }
}
