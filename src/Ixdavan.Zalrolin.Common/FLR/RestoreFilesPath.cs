using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.FLR
{
    /// <summary>
    /// A path in the guest that files are restored to.
    /// </summary>
    [DataContract]
    public class RestoreFilesPath
    {
    }
}
