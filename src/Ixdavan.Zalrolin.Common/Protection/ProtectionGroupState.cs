using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// State of a protection group.
    /// </summary>
    [DataContract]
    public enum ProtectionGroupState
    {
    }
}
