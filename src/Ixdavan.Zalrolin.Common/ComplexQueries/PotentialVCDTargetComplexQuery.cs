using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.ComplexQueries
{
    /// <summary>
    /// vCD targets a site can recover to.
    /// </summary>
    [DataContract]
    public class PotentialVCDTargetComplexQuery
    {
    }
}
