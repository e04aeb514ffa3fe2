using LanvaLio.Messages;

namespace LanvaLio.Exceptions
{
    /// <summary>
    /// Represents errors that occur when using the Security REST service.
    /// </summary>
    public class SecurityServiceException : ServiceException
    {
        #region Public Constructors

        /// <summary>
        /// A new instance of a <c>SecurityServiceException</c>.
        /// </summary>
        /// <param name="responseStatusCode">HTTP status code returned by the request.</param>
        /// <param name="serverError">Information about the exception returned in the response.</param>
        public SecurityServiceException(int responseStatusCode, MServerError serverError) : base(responseStatusCode, serverError)
        {
        }

        #endregion Public Constructors
    }
}
