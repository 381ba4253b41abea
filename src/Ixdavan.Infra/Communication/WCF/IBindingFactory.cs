using System.ServiceModel.Channels;

namespace Ixdavan.Infra.Communication.WCF
{
    /// <summary>
    /// Makes the binding a published service listens with.
    /// </summary>
    public interface IBindingFactory
    {
        Binding CreateBinding();
    }
}
