using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Ixdavan.Infra.Communication.WCF
{
    /// <summary>
    /// SOAP over HTTPS: the transport carries the security, the caller is not asked for credentials.
    /// </summary>
    public class HttpsBindingFactory : IBindingFactory
    {
        public virtual Binding CreateBinding()
        {
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            return binding;
        }
    }
}
