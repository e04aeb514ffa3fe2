using LanvaLio.Messages;

namespace LanvaLio.Exceptions
{
    /// <summary>
    /// Represents errors that occur when using the Users REST service.
    /// </summary>
    public class UserServiceException : ServiceException
    {
        #region Public Constructors

        /// <summary>
        /// A new instance of a <c>UserServiceException</c>.
        /// </summary>
        /// <param name="responseStatusCode">HTTP status code returned by the request.</param>
        /// <param name="serverError">Information about the exception returned in the response.</param>
        public UserServiceException(int responseStatusCode, MServerError serverError) : base(responseStatusCode, serverError)
        {
        }

        #endregion Public Constructors
    }
}
