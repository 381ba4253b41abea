using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.LTR.Setting
{
    /// <summary>
    /// History of the long-term retention settings of a protection group.
    /// </summary>
    [DataContract]
    public class VpgLtrSettingHistory
    {
    }
}
