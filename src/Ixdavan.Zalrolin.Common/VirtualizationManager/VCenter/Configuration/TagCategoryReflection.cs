using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// The category a tag belongs to.
    /// </summary>
    [DataContract, Serializable]
    public class TagCategoryReflection
    {
    }
}
