using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// A compute resource (standalone host or cluster) as the reflection holds it.
    /// </summary>
    [DataContract, Serializable]
    public class ComputeResourceReflection
    {
    }
}
