using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.ScvmmServices.Scvmm
{
    /// <summary>
    /// A job of the SCVMM server.
    /// </summary>
    [DataContract, Serializable]
    public class JobInfo
    {
    }
}
