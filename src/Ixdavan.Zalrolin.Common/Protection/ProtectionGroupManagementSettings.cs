using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Settings a protection group is created or updated with.
    /// </summary>
    [DataContract]
    public class ProtectionGroupManagementSettings
    {
    }
}
