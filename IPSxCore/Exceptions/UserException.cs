using System;
using System.Runtime.Serialization;

namespace IPSxCore.Exceptions
{
    /// <summary>An error meant for the user: its message is shown as it is, without technical details.</summary>
    [Serializable]
    public class UserException : Exception
    {
        public UserException()
        {
        }

        public UserException(string message)
            : base(message)
        {
        }

        public UserException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public UserException(string format, params object[] args)
            : base(string.Format(format, args))
        {
        }

        protected UserException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>The user cancelled: the work stops without reporting an error.</summary>
    [Serializable]
    public class IgnoreException : UserException
    {
        public IgnoreException()
        {
        }

        public IgnoreException(string message)
            : base(message)
        {
        }

        public IgnoreException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected IgnoreException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
