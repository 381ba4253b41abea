using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Commands.Tasks
{
    /// <summary>
    /// Result of a command task.
    /// </summary>
    [DataContract]
    public class CommandResultResponse
    {
    }
}
