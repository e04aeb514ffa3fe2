/*
 * A RemoteException variant, built from a message string or from an Error and its details.
 */
namespace TorroVan.LowLevel
{
    public class SystemException : RemoteException
    {
        public SystemException(string message) : base(message)
        {
        }

        public SystemException(Error message) : base(message)
        {
        }
    }
}
