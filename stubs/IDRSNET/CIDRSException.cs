// Stand-in for the OCR SDK's .NET wrapper (IDRSNET): the exception every failed SDK call raises.
using System;

namespace IDRSNET
{
    public class CIDRSException : Exception
    {
        public IDRS_ERROR ErrorCode { get; }
        public string SourceFile { get; }
        public int SourceLine { get; }

        internal CIDRSException(idrs_exception exception)
            : this(exception.ErrorCode, null)
        {
            SourceLine = exception.SourceLine;
        }

        internal CIDRSException(IDRS_ERROR errorCode, string message, Exception innerException = null)
            : base(message ?? errorCode.ToString(), innerException)
        {
            ErrorCode = errorCode;
        }
    }
}
