using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// The uuids of a VM.
    /// </summary>
    [DataContract, Serializable]
    public class VMUuids
    {
    }
}
