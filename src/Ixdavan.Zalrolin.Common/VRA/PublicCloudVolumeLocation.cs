using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VRA
{
    /// <summary>
    /// Where a volume lies in a public cloud.
    /// </summary>
    [DataContract]
    public class PublicCloudVolumeLocation
    {
    }
}
