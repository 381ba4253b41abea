using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Ixdavan.Infra.Communication.Certificates
{
    /// <summary>
    /// Loads the product's certificates from their files.
    /// </summary>
    public static class CertificateGenerator
    {
        /// <summary>
        /// Loads a certificate with its private key from a PKCS#12 (.pfx) file; a relative path is
        /// taken from the program's folder. The key stays exportable, so it can be bound to a port.
        /// </summary>
        public static X509Certificate2 CreateCertificateObject(string pfxPath, string password)
        {
            var path = Path.IsPathRooted(pfxPath) ? pfxPath : Path.Combine(Utils.GetProcessAssemblyDirectoryName(), pfxPath);
            return new X509Certificate2(path, password, X509KeyStorageFlags.Exportable);
        }
    }
}
