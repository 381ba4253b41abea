using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// A point in a protection group's journal that can be recovered to.
    /// </summary>
    [DataContract]
    public class Checkpoint
    {
    }
}
