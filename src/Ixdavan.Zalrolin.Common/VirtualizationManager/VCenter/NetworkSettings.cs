using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The network settings of a VM.
    /// </summary>
    [DataContract, Serializable]
    public class NetworkSettings
    {
    }
}
