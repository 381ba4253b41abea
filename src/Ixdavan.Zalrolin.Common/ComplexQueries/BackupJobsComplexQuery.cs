using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.ComplexQueries
{
    /// <summary>
    /// Backup jobs of the current site.
    /// </summary>
    [DataContract]
    public class BackupJobsComplexQuery
    {
    }
}
