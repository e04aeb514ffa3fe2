using System;

namespace LanvaLio.Events
{
    /// <summary>
    /// Event arguments thrown with a RequestError event.
    /// </summary>
    public class RequestErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="error">The exception that triggered the event.</param>
        public RequestErrorEventArgs(Exception error)
        {
            // The exception is held read-only, and handlers can only answer through Retry.
            this.Error = error;
        }

        /// <summary>
        /// The exception that triggered the event.
        /// </summary>
        public Exception Error { get; }

        /// <summary>
        /// Specifies whether the exception was handled, and the request can be retried.
        /// </summary>
        /// <remarks>
        /// By default this value is false, to prevent ending in an infinite retry loop.
        /// Check the event documentation to see if this value has any meaning.
        /// </remarks>
        public bool Retry { get; set; } = false;
    }
}
