/*
 * Abstract exception base with an extra Details text. Built from an Error, it takes that Error's
 * Message and Details; built from a string, Details is empty.
 */
using System;
using TorroVan.LowLevel;


namespace TorroVan.LowLevel
{
    public abstract class RemoteException : Exception
    {
        private string details;

        public RemoteException(string message) : base(message)
        {
            details = string.Empty;
        }

        public RemoteException(Error message) : base(message.Message)
        {
            details = message.Details;
        }

        public string Details
        {
            get { return details; }
        }
    }
}
