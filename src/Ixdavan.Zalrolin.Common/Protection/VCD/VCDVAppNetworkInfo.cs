using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection.VCD
{
    /// <summary>
    /// A vApp network as protection sees it.
    /// </summary>
    [DataContract]
    public class VCDVAppNetworkInfo
    {
    }
}
