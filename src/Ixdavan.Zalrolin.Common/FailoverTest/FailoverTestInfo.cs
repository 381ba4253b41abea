using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.FailoverTest
{
    /// <summary>
    /// Data of a failover test.
    /// </summary>
    [DataContract]
    public class FailoverTestInfo
    {
    }
}
