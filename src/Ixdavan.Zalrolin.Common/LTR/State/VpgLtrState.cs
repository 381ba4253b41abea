using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.LTR.State
{
    /// <summary>
    /// Long-term retention state of a protection group.
    /// </summary>
    [DataContract]
    public class VpgLtrState
    {
    }
}
