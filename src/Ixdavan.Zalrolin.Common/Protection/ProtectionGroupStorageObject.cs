using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Stored data of one protection group, as sites exchange it.
    /// </summary>
    [DataContract]
    public class ProtectionGroupStorageObject
    {
    }
}
