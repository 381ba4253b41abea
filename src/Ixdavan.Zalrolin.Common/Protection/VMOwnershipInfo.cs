using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Which protection group and site own a VM.
    /// </summary>
    [DataContract]
    public class VMOwnershipInfo
    {
    }
}
