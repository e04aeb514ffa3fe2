using LanvaLio.Enums;
using LanvaLio.Messages;

namespace LanvaLio.Exceptions
{
    /// <summary>
    /// Exception thrown when an API endpoint requiring a token receives an invalid access JWT token.
    /// </summary>
    public class InvalidTokenException : ServiceException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InvalidTokenException() : base(401, new MServerError() { Nature = EServerErrorNature.Security, Message = "Invalid token." })
        {

        }
    }
}
