using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.ComplexQueries.Restore
{
    /// <summary>
    /// Entities that a backup can be restored to.
    /// </summary>
    [DataContract]
    public class PotentialRestoreEntitiesComplexQuery
    {
    }
}
