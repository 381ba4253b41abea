// Stand-in for a vCenter server: makes the self-signed TLS certificate the stand-in serves, at each start.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Mono.Security.X509;

namespace VCenterStandIn
{
    internal static class SelfSignedCertificate
    {
        /// <summary>
        /// A new RSA key and a certificate for CN=<paramref name="hostName"/> signed by itself, valid from
        /// yesterday for one year, with its private key.
        /// </summary>
        public static X509Certificate2 Create(string hostName)
        {
            // Mono.Security writes the key's numbers at their full length; one with a leading zero byte is not
            // DER that Mono's TLS provider reads (a NullReferenceException in each handshake), so such a key is
            // made anew.
            RSACryptoServiceProvider key;
            RSAParameters parameters;
            do
            {
                key = new RSACryptoServiceProvider(2048);
                parameters = key.ExportParameters(true);
            }
            while (new[] { parameters.D, parameters.DP, parameters.DQ, parameters.InverseQ }.Any(number => number[0] == 0));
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

            const string password = "stand-in";
            var pkcs12 = new PKCS12 { Password = password };
            pkcs12.AddCertificate(new Mono.Security.X509.X509Certificate(rawCertificate));
            pkcs12.AddPkcs8ShroudedKeyBag(key);
            return new X509Certificate2(pkcs12.GetBytes(), password);
        }
    }
}
