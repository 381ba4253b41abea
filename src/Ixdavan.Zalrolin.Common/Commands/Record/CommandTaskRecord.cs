using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Commands.Record
{
    /// <summary>
    /// Stored record of a command task.
    /// </summary>
    [DataContract]
    public class CommandTaskRecord
    {
    }
}
