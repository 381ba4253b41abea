using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Restore.Settings
{
    /// <summary>
    /// Settings of a restore from a backup.
    /// </summary>
    [DataContract]
    public class RestoreSettings
    {
    }
}
