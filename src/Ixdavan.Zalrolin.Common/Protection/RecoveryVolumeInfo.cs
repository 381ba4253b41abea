using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Volume data used when a protected volume is promoted.
    /// </summary>
    [DataContract]
    public class RecoveryVolumeInfo
    {
    }
}
