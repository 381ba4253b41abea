using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection.VmProtectionEligibility
{
    /// <summary>
    /// Whether a VM can be protected.
    /// </summary>
    [DataContract]
    public class VmProtectionEligibilityContract
    {
    }
}
