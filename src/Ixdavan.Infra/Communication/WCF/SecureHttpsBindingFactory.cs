using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Ixdavan.Infra.Communication.WCF
{
    /// <summary>
    /// SOAP over HTTPS for services that carry whole files: messages up to int.MaxValue bytes, and,
    /// when asked, a client certificate required from the caller.
    /// </summary>
    public class SecureHttpsBindingFactory : IBindingFactory
    {
        private readonly bool m_requireClientCertificate;

        public SecureHttpsBindingFactory(bool requireClientCertificate)
        {
            m_requireClientCertificate = requireClientCertificate;
        }

        public Binding CreateBinding()
        {
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport)
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue
            };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.Security.Transport.ClientCredentialType = m_requireClientCertificate
                ? HttpClientCredentialType.Certificate
                : HttpClientCredentialType.None;
            return binding;
        }
    }
}
