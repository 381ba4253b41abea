using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.HypervisorServices.InitialReflectionContext
{
    /// <summary>
    /// What a vCenter reflection scan starts from.
    /// </summary>
    [DataContract, Serializable]
    public class VCenterInitialReflectionContext
    {
    }
}
