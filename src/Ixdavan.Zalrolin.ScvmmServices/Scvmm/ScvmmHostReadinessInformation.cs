using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.ScvmmServices.Scvmm
{
    /// <summary>
    /// Whether a Hyper-V host is ready for protection, as SCVMM reports it.
    /// </summary>
    [DataContract, Serializable]
    public class ScvmmHostReadinessInformation
    {
    }
}
