using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// A tag attached to an inventory object.
    /// </summary>
    [DataContract, Serializable]
    public class TagReflection
    {
    }
}
