using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.PublicCloud
{
    /// <summary>
    /// Root of the reflection of a public cloud.
    /// </summary>
    [DataContract]
    public class RootCloudReflection
    {
    }
}
