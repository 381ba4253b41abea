using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Flags that say how a protection group update is made.
    /// </summary>
    [DataContract, Flags]
    public enum ProtectionGroupUpdateFlags
    {
    }
}
