using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.ComplexQueries
{
    /// <summary>
    /// Recovery data of a protection group on the remote site.
    /// </summary>
    [DataContract]
    public class VpgRecoveryDataComplexQuery
    {
    }
}
