/*
 * Exception type for API errors, with the three standard constructors passing through to
 * Exception.
 */
using System;

namespace IPSx.Api
{
    public class IPSxException : Exception
    {
        public IPSxException() : base() { }
        public IPSxException(string message) : base(message) { }
        public IPSxException(string message, Exception innerException) : base(message, innerException) { }
    }
}
