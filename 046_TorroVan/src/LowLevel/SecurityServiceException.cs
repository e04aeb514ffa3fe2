/*
 * A UserException variant, built from a message string or from an Error and its details.
 */
namespace TorroVan.LowLevel
{
    public class SecurityServiceException : UserException
    {
        public SecurityServiceException(string message) : base(message)
        {
        }

        public SecurityServiceException(Error message) : base(message)
        {
        }
    }
}
