// Stand-in for a vCenter server: makes the self-signed TLS certificate the stand-in serves, at each start.
using System;
using System.Security.Cryptography;
using Mono.Security.X509;

namespace VCenterStandIn
{
    internal static class SelfSignedCertificate
    {
        public const string Password = "stand-in";

        /// <summary>
        /// A new RSA key and a certificate for CN=<paramref name="hostName"/> signed by itself, valid from
        /// yesterday for one year, as PKCS#12 with its private key (opened with <see cref="Password"/>).
        /// </summary>
        public static byte[] Create(string hostName)
        {
            var key = new RSACryptoServiceProvider(2048);
            var builder = new X509CertificateBuilder(3)
            {
                SerialNumber = Guid.NewGuid().ToByteArray(),
                IssuerName = "CN=" + hostName,
                SubjectName = "CN=" + hostName,
                NotBefore = DateTime.UtcNow.AddDays(-1),
                NotAfter = DateTime.UtcNow.AddYears(1),
                SubjectPublicKey = key,
                Hash = "SHA256"
            };
            byte[] rawCertificate = builder.Sign(key);

            var pkcs12 = new PKCS12 { Password = Password };
            pkcs12.AddCertificate(new Mono.Security.X509.X509Certificate(rawCertificate));
            pkcs12.AddPkcs8ShroudedKeyBag(key);
            return pkcs12.GetBytes();
        }
    }
}
