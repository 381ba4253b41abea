using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Ixdavan.Infra.Log;
using Mono.Security.Authenticode;

namespace Ixdavan.Infra.Communication.Certificates
{
    /// <summary>
    /// Binds the certificate an HTTPS port serves. Under Mono an HTTPS listener reads it from the
    /// per-port files &lt;port&gt;.cer and &lt;port&gt;.pvk in .mono/httplistener of the user's
    /// application-data folder, when the port's first listener opens.
    /// </summary>
    public static class CertificateUtils
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Writes the certificate and its private key as the port's certificate files.
        /// </summary>
        public static void BindToPort(int port, X509Certificate2 certificate)
        {
            if (!certificate.HasPrivateKey)
            {
                throw new ArgumentException(string.Format("Certificate {0} has no private key to bind to port {1}", certificate.Subject, port));
            }

            Directory.CreateDirectory(GetListenerFolder());
            File.WriteAllBytes(GetCertificateFile(port), certificate.RawData);
            new PrivateKey { RSA = (RSA)certificate.PrivateKey }.Save(GetKeyFile(port));
            s_logger.Info("Bound certificate {0} to port {1}", certificate.Thumbprint, port);
        }

        /// <summary>
        /// Removes the port's certificate files; a port with none is left as it is.
        /// </summary>
        public static void UnbindFromPort(int port)
        {
            File.Delete(GetCertificateFile(port));
            File.Delete(GetKeyFile(port));
        }

        private static string GetListenerFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener");
        }

        private static string GetCertificateFile(int port)
        {
            return Path.Combine(GetListenerFolder(), port + ".cer");
        }

        private static string GetKeyFile(int port)
        {
            return Path.Combine(GetListenerFolder(), port + ".pvk");
        }
    }
}
