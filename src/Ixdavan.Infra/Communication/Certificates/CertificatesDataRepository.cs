using System.Linq;
using Ixdavan.Infra.Storage;
using Ixdavan.Infra.Storage.Configuration;

namespace Ixdavan.Infra.Communication.Certificates
{
    /// <summary>
    /// The passwords of the product's certificates, kept in the infrastructure's tables of the
    /// program's database (see <see cref="PersistentStorageProperties"/>), one row per certificate type.
    /// </summary>
    public static class CertificatesDataRepository
    {
        /// <summary>
        /// The stored password of the certificate, or null when none is stored.
        /// </summary>
        public static string GetCertificatePassword(CertificateType certificateType)
        {
            var database = PersistentStorageProperties.Read().CreateInfraDbStorage();
            return database.Query("SELECT password FROM certificates WHERE type = @type",
                reader => reader.GetString(0), "@type", certificateType.ToString()).FirstOrDefault();
        }
    }
}
