/*
 * Exception type for script errors, with the three standard constructors passing through to
 * Exception.
 */
using System;

namespace IPSx.Api
{
    public class ScriptException : Exception
    {
        public ScriptException() : base() { }
        public ScriptException(string message) : base(message) { }
        public ScriptException(string message, Exception innerException) : base(message, innerException) { }
    }
}
