using System;

namespace SentinelRMSDecode.RMSException
{
    /// <summary>
    /// Raised by every RMSDKDecode call that fails: the library's status code (or 500 for a bad
    /// argument, 501 for a fault without a code) and the message.
    /// </summary>
    [Serializable]
    public class RMSLicenseDecodeException : Exception
    {
        private readonly UInt32 errorCode;

        public RMSLicenseDecodeException(UInt32 errorCode, string message)
            : base(message)
        {
            this.errorCode = errorCode;
        }

        public UInt32 getErrorCode()
        {
            return errorCode;
        }

        public string getErrorMessage()
        {
            return Message;
        }
    }
}
