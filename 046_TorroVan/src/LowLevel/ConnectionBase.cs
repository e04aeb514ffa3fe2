using System;

namespace TorroVan.LowLevel
{
    /// <summary>
    /// Base class for connection to SDS (shared code)
    /// </summary>
    public abstract class ConnectionBase
    {
        #region EventHandler
        /// <summary>
        /// Event handling delegate prototype for CallError related events.
        /// </summary>
        public delegate void ConnectionErrorEventHandler(object sender, ConnectionErrorEventArgs e);

        /// <summary>
        /// Event that allow user to manage restart treatment in case of communication error (including session expiry)
        /// </summary>
        public static event ConnectionErrorEventHandler CallError;
        #endregion

        #region EventMethods
        /// <summary>
        /// Fires the CallError event.
        /// </summary>
        /// <param name="e">A ConnectionErrorEventArgs that contains the event data.</param>
        protected virtual void OnCallError(ConnectionErrorEventArgs e)
        {
            // The event is static, so one handler receives errors from every connection instance;
            // sender tells which connection failed. With no handler the error is not reported
            // here.
            if (CallError != null)
            {
                // Each handler gets the same args, so a later handler can overwrite the Retry
                // value set by an earlier one.
                CallError(this, e);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        protected ConnectionBase()
        {
        }
        #endregion

        #region Events arrgs
        /// <summary>
        /// This class provide access to all informations related to connection to an SDS server. 
        /// </summary>
        public class ConnectionErrorEventArgs : EventArgs
        {
            /// <summary>
            /// Event thrown exception
            /// </summary>
            public Exception ExceptionThrown { get; private set; }
            /// <summary>
            /// Indicates whether the failed call should be retried
            /// </summary>
            public bool Retry { get; set; }
            /// <summary>
            /// Build a new instance of ConnectionErrorEventArgs
            /// </summary>
            /// <param name="CurrentException">The exception the event handle is caused by</param>
            public ConnectionErrorEventArgs(Exception CurrentException)
            {
                // Set only here; the private setter keeps handlers from replacing the exception.
                ExceptionThrown = CurrentException;
                // Starts false, so a failed call is retried only when a handler sets Retry to
                // true.
                Retry = false;
            }
        }
        #endregion
    }
}
