/*
 * Keeps a process-wide set of host names whose HTTPS certificate errors are accepted. The first
 * time a host is added, it hooks one validation callback into ServicePointManager.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Ixdavan.Infra.Communication.ServicePoint
{
    /// <summary>
    /// Lets HTTPS calls to chosen hosts go through although their certificate does not validate
    /// (self-signed vCenter and ESX certificates); every other host keeps the normal check.
    /// </summary>
    public static class CertificatesTrustManager
    {
        /// <summary>
        /// Host names compare ignoring case, and only whether a key is present counts.
        /// </summary>
        private static readonly ConcurrentDictionary<string, bool> s_trustedHosts = new ConcurrentDictionary<string, bool>(System.StringComparer.OrdinalIgnoreCase);
        private static readonly object s_installLock = new object();
        private static bool s_installed;

        /// <summary>
        /// The host is added before the callback is installed, so the first check already sees it.
        /// The lock with s_installed adds the callback only once, even when several threads call at
        /// once.
        /// </summary>
        public static void IgnoreCertificateProblemsOnHost(string host)
        {
            s_trustedHosts[host] = true;
            lock (s_installLock)
            {
                if (!s_installed)
                {
                    ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
                    s_installed = true;
                }
            }
        }

        /// <summary>
        /// A certificate with no policy errors passes for any host. Otherwise the host comes from
        /// an HttpWebRequest sender, or from the sender itself when it is a string.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            var request = sender as HttpWebRequest;
            string host = request != null ? request.Address.Host : (sender as string);
            // A sender of any other type gives a null host, so the certificate fails.
            return host != null && s_trustedHosts.ContainsKey(host);
        }
    }
}
