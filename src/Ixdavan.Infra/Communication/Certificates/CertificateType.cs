namespace Ixdavan.Infra.Communication.Certificates
{
    /// <summary>
    /// Which of the product's certificates.
    /// </summary>
    public enum CertificateType
    {
        Tls
    }
}
