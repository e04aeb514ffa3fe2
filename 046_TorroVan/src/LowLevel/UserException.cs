/*
 * A RemoteException variant that SecurityServiceException derives from. Both constructors forward
 * their argument unchanged.
 */
namespace TorroVan.LowLevel
{
    public class UserException : RemoteException
    {
        public UserException(string message) : base(message)
        {
        }

        public UserException(Error message) : base(message)
        {
        }
    }
}
