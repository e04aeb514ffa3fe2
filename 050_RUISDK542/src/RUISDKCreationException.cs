/*
 * Declares a serializable exception that carries only the message passed to its base Exception.
 */
using System;

namespace RUISDK_5_4_2
{
    [Serializable]
    public class RUISDKCreationException : Exception
    {
        public RUISDKCreationException(string message)
        : base(message)
        {
        }
    }
}
