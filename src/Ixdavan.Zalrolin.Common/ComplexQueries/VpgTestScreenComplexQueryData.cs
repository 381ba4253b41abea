using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.ComplexQueries
{
    /// <summary>
    /// Failover test data of a protection group.
    /// </summary>
    [DataContract]
    public class VpgTestScreenComplexQueryData
    {
    }
}
