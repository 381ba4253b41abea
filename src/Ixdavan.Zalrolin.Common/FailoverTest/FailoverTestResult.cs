using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.FailoverTest
{
    /// <summary>
    /// Result a user records for a failover test.
    /// </summary>
    [DataContract]
    public class FailoverTestResult
    {
    }
}
