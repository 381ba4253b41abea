using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Preseed
{
    /// <summary>
    /// Flags that say where to look for an existing preseed disk.
    /// </summary>
    [DataContract, Flags]
    public enum ExistingDiskSearchFlags
    {
    }
}
