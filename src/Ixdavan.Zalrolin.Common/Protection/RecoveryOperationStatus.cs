using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Status of a recovery operation.
    /// </summary>
    [DataContract]
    public enum RecoveryOperationStatus
    {
    }
}
