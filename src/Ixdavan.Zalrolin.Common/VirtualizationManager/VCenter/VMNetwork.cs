using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// A VM network.
    /// </summary>
    [DataContract, Serializable]
    public class VMNetwork
    {
    }
}
