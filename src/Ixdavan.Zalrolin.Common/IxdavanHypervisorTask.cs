using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// A task of the product on the hypervisor manager.
    /// </summary>
    [DataContract, Serializable]
    public class IxdavanHypervisorTask
    {
    }
}
