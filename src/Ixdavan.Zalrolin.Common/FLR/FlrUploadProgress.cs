using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.FLR
{
    /// <summary>
    /// Progress of an upload to the guest.
    /// </summary>
    [DataContract]
    public class FlrUploadProgress
    {
    }
}
