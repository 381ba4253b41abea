using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VRA
{
    /// <summary>
    /// Status of a protected volume in the driver.
    /// </summary>
    [DataContract]
    public enum ProtectedVolumesDriverStatus
    {
    }
}
