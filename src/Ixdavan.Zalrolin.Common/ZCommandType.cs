using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// Type of a command a site runs.
    /// </summary>
    [DataContract]
    public class ZCommandType
    {
    }
}
