/*
 * A WebClient that builds requests with a given method and timeout and hooks its own server
 * certificate check into each request. The check accepts a certificate in three cases: it has no
 * policy error, its thumbprint is in TrustedCertificateThumbPrints, or it is present and currently
 * valid in the current user's CertificateAuthority store. A rejected certificate is kept in
 * LastInvalidCertificate; StoreCertificate can add it to that store, and later checks will then
 * accept it. Dispose also releases the kept certificate.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace TorroVan.LowLevel
{
    class RestWebClient : WebClient
    {
        public RestWebClient(string[] trustedCertificateThumbPrints = null)
        {
            if (trustedCertificateThumbPrints != null)
            {
               TrustedCertificateThumbPrints = trustedCertificateThumbPrints;
            }
        }

        public string[] TrustedCertificateThumbPrints { get; set; }
        public X509Certificate2 LastInvalidCertificate
        {
            get;
            private set;
        }
        protected override WebRequest GetWebRequest(Uri uri)
        {
            return base.GetWebRequest(uri);
        }

        /// <summary>
        /// The callback is attached per request through HttpWebRequest, so uri must yield an HTTP
        /// or HTTPS request. timeout is in milliseconds, as WebRequest.Timeout defines it.
        /// </summary>
        public WebRequest GetWebRequest(Uri uri, string method, int timeout)
        {
            WebRequest runtimeRequest = this.GetWebRequest(uri);
            runtimeRequest.Timeout = timeout;
            runtimeRequest.Method = method;

            var httpRequest = runtimeRequest as HttpWebRequest;
            httpRequest.ServerCertificateValidationCallback += CertificateValidation;
            return runtimeRequest;
        }

        public bool CertificateValidation(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            var certificate2 = new X509Certificate2(cert);
            // The thumbprint comparison is ordinal, so list entries must match
            // X509Certificate2.Thumbprint exactly: uppercase hex with no spaces.
            if (sslPolicyErrors == SslPolicyErrors.None || (TrustedCertificateThumbPrints != null && TrustedCertificateThumbPrints.Any(t => String.CompareOrdinal(t, certificate2.Thumbprint) == 0)))
            {
                return true;
            }
            // check the user's certificate authority store
            bool isCertifPersonal = false;
            // Any failure while opening or searching the store is swallowed. The certificate is
            // then rejected because isCertifPersonal stays false.
            try
            {
                if (certificate2 != null)
                {
                    var storeCert = new X509Store(StoreName.CertificateAuthority, StoreLocation.CurrentUser);
                    storeCert.Open(OpenFlags.ReadOnly);
                    var certCollChecking = storeCert.Certificates.Find(X509FindType.FindByThumbprint, certificate2.Thumbprint, false);
                    if (certCollChecking != null)
                    {
                        // A stored copy counts only while the current local time lies between its
                        // NotBefore and NotAfter.
                        isCertifPersonal = certCollChecking.OfType<X509Certificate2>()
                                            .Where(x => x.NotAfter > DateTime.Now && x.NotBefore <= DateTime.Now)
                                            .Any();
                    }
                    if (!isCertifPersonal)
                    {
                        LastInvalidCertificate = certificate2;
                    }
                }
            }
            catch (Exception)
            {
                //nothing
            }
            return isCertifPersonal;
        }


        // save a certificate in the user's certificate authority store
        public static void StoreCertificate(X509Certificate2 cert)
        {
            // Adds cert to the current user's CertificateAuthority store, the same store
            // CertificateValidation searches by thumbprint.
            using (X509Store store = new X509Store(StoreName.CertificateAuthority, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(cert);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The kept certificate is disposed after base disposal, so StoreCertificate has to run
            // with it before the client is disposed.
            if (LastInvalidCertificate != null)
            {
                LastInvalidCertificate.Dispose();
                LastInvalidCertificate = null;
            }
        }
    }
}
