using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The current CPU and memory use of a VM.
    /// </summary>
    [DataContract, Serializable]
    public class CpuAndMemoryCurrentUsage
    {
    }
}
