using Ixdavan.Infra;

namespace VMwareHandler.Common
{
    /// <summary>
    /// A call needed the vCenter connection while there was none.
    /// </summary>
    public class VCenterNotConnectedException : IxdavanException
    {
        public VCenterNotConnectedException(string message)
            : base(message)
        {
        }
    }
}
