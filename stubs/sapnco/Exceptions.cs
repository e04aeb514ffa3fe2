// Stand-in for the SAP .NET Connector 3 (sapnco): the exceptions an RFC call raises. The stand-in
// itself raises the configuration, communication and function-not-found ones; the ABAP ones come
// from a function module's own code, which a stand-in system does not run.
using System;

namespace SAP.Middleware.Connector
{
    public class RfcBaseException : Exception
    {
        public RfcBaseException(string message) : base(message)
        {
        }
    }

    /// <summary>The destination's parameters are missing or name no configured destination.</summary>
    public class RfcConfigurationException : RfcBaseException
    {
        public RfcConfigurationException(string message) : base(message)
        {
        }
    }

    /// <summary>The SAP system cannot be reached.</summary>
    public class RfcCommunicationException : RfcBaseException
    {
        public RfcCommunicationException(string message) : base(message)
        {
        }
    }

    public class RfcLogonException : RfcCommunicationException
    {
        public RfcLogonException(string message) : base(message)
        {
        }
    }

    public class RfcCommunicationCanceledException : RfcBaseException
    {
        public RfcCommunicationCanceledException(string message) : base(message)
        {
        }
    }

    public class RfcUnsupportedPartnerException : RfcBaseException
    {
        public RfcUnsupportedPartnerException(string message) : base(message)
        {
        }
    }

    /// <summary>The SAP system holds no function module of that name.</summary>
    public class RfcFunctionNotFoundException : RfcBaseException
    {
        public RfcFunctionNotFoundException(string message) : base(message)
        {
        }
    }

    public class RfcAbapRuntimeException : RfcBaseException
    {
        public RfcAbapRuntimeException(string message) : base(message)
        {
        }
    }

    /// <summary>A classic ABAP exception or message: type, number and class of the message and its parameters.</summary>
    public class RfcAbapClassicException : RfcAbapRuntimeException
    {
        public string AbapMessageType { get; }
        public string AbapMessageNumber { get; }
        public string AbapMessageClass { get; }
        public string[] AbapMessageParameters { get; } = new string[0];
        public string AbapT100Message { get; }

        public RfcAbapClassicException(string message) : base(message)
        {
        }
    }

    public class RfcAbapException : RfcAbapClassicException
    {
        public RfcAbapException(string message) : base(message)
        {
        }
    }

    public class RfcAbapMessageException : RfcAbapClassicException
    {
        public RfcAbapMessageException(string message) : base(message)
        {
        }
    }

    public class RfcAbapClassException : RfcAbapRuntimeException
    {
        public RfcAbapClassException(string message) : base(message)
        {
        }
    }
}
