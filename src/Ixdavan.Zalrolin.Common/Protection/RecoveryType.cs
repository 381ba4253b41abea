using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Kind of a recovery operation.
    /// </summary>
    [DataContract]
    public enum RecoveryType
    {
    }
}
