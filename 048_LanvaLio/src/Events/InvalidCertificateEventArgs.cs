using System;

namespace LanvaLio.Events
{
    /// <summary>
    /// Event arguments for an InvalidCertificate event.
    /// </summary>
    public class InvalidCertificateEventArgs : RequestErrorEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="error">The invalid certificate exception that triggered the event.</param>
        public InvalidCertificateEventArgs(Exception error) : base(error)
        {

        }

        /// <summary>
        /// Indicates if and how to recover from the invalid certificate error.
        /// </summary>
        /// <remarks>
        /// Ignore = Ignores the SSL certificate error and continues with the data filling request.
        /// Store = Stores the SSL certificate error, and sets the retry property to true in order to allow a second attempt.
        /// None = No recovery option. The application should handle the exception on its own.
        /// </remarks>
        public InvalidCertificateRecoveryAction RecoveryAction { get; set; } = InvalidCertificateRecoveryAction.None;

        /// <summary>
        /// Defines how the application can recover from an invalid certificate error.
        /// </summary>
        public enum InvalidCertificateRecoveryAction
        {
            /// <summary>
            /// No recovery action.
            /// </summary>
            None,

            /// <summary>
            /// Store the certificate and retry the request.
            /// If the status of the new certificate is not valid, the exception will cast again.
            /// </summary>
            Store,

            /// <summary>
            /// Ignore the certificate error and continue the request.
            /// </summary>
            Ignore
        }
    }
}
