using System;
using System.Security.Cryptography.X509Certificates;

namespace LanvaLio.Exceptions
{
    /// <summary>
    /// Exception thrown for invalid server certificates.
    /// </summary>
    public class InvalidCertificateException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="invalideCertificate">Invalid server certificate.</param>
        public InvalidCertificateException(string message, X509Certificate invalideCertificate) : base(message)
        {
            // The certificate is kept so that event handlers can inspect it before choosing a
            // recovery action.
            this.InvalidCertificate = invalideCertificate;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="invalideCertificate">Invalid server certificate.</param>
        /// <param name="innerException">Inner exception.</param>
        public InvalidCertificateException(string message, X509Certificate invalideCertificate, Exception innerException) : base(message, innerException)
        {
            // Same as the other constructor, with the underlying exception also kept as
            // InnerException.
            this.InvalidCertificate = invalideCertificate;
        }

        /// <summary>
        /// The invalid server certificate.
        /// </summary>
        public X509Certificate InvalidCertificate { get; }
    }
}
