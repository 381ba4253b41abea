using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.ComplexQueries.Restore
{
    /// <summary>
    /// Contents of the backups of the current site.
    /// </summary>
    [DataContract]
    public class BackupContentsComplexQuery
    {
    }
}
