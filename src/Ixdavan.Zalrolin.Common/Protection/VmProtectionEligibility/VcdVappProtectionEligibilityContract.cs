using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection.VmProtectionEligibility
{
    /// <summary>
    /// Whether a vCloud Director vApp can be protected.
    /// </summary>
    [DataContract]
    public class VcdVappProtectionEligibilityContract
    {
    }
}
