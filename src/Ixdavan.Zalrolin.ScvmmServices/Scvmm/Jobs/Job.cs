using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.ScvmmServices.Scvmm.Jobs
{
    /// <summary>
    /// A job the product runs against SCVMM.
    /// </summary>
    [DataContract, Serializable]
    public class Job
    {
    }
}
