using System.Runtime.Serialization;

namespace Ixdavan.Infra.IO.Compression
{
    /// <summary>
    /// An object that travels compressed.
    /// </summary>
    [DataContract]
    public class ZippedObject<T>
    {
    }
}
