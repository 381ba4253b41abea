using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Result of one recovery operation.
    /// </summary>
    [DataContract]
    public class RecoveryResultItem
    {
    }
}
