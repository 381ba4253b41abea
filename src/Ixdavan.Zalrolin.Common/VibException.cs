using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// Installing a VIB (a host software bundle) on an ESX host failed.
    /// </summary>
    public class VibException : IxdavanException
    {
        public VibException(string message)
            : base(message)
        {
        }
    }
}
