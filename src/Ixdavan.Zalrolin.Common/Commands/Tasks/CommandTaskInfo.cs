using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Commands.Tasks
{
    /// <summary>
    /// Information about a command task.
    /// </summary>
    [DataContract]
    public class CommandTaskInfo
    {
    }
}
