using System;

namespace RUISDK_5_4_2
{
    /// <summary>
    /// It's used for sending an exception event.
    /// </summary>
    public struct RUIExceptionEvent
    {
        /// <summary>
        /// Constructor for initializing the fields.
        /// </summary>
        public RUIExceptionEvent(string className, string methodName, string exceptionMessage, string stackTrace)
        {
            // Values are stored exactly as given; null strings stay null.
            this.className = className;
            this.methodName = methodName;
            this.exceptionMessage = exceptionMessage;
            this.stackTrace = stackTrace;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public RUIExceptionEvent(RUIExceptionEvent o)
        {
            // Plain struct assignment already copies every field, so this gives the same result;
            // the strings are shared with o, not duplicated.
            className = o.className;
            methodName = o.methodName;
            exceptionMessage = o.exceptionMessage;
            stackTrace = o.stackTrace;
        }

        /// <summary>
        /// Class name where the exception happens.
        /// </summary>
        public string className;

        /// <summary>
        /// Method name where the exception happens.
        /// </summary>
        public string methodName;

        /// <summary>
        /// Exception message.
        /// </summary>
        public string exceptionMessage;

        /// <summary>
        /// Stack trace string for exception.
        /// </summary>
        public string stackTrace;

    }
}
