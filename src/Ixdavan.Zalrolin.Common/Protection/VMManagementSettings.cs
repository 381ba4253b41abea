using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Settings of one VM in a protection group.
    /// </summary>
    [DataContract]
    public class VMManagementSettings
    {
    }
}
