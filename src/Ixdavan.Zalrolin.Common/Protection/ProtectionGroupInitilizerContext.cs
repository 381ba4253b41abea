using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Context a protection group is initialized with.
    /// </summary>
    [DataContract]
    public class ProtectionGroupInitilizerContext
    {
    }
}
