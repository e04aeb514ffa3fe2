/*
 * A plain message-and-details pair. RemoteException copies both into the exception it builds from
 * an Error.
 */
namespace TorroVan.LowLevel
{
    public class Error
    {
        private string message;
        private string details;

        public string Message
        {
            get { return message; }
            set
            {
                message = value;
            }
        }

        public string Details
        {
            get { return details; }
            set { details = value; }
        }
    }
}
