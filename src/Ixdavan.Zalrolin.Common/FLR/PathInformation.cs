using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.FLR
{
    /// <summary>
    /// A path in a file-level restore session.
    /// </summary>
    [DataContract]
    public class PathInformation
    {
    }
}
