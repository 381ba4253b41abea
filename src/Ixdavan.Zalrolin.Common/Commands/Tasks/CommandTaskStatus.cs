using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Commands.Tasks
{
    /// <summary>
    /// Status of a command task.
    /// </summary>
    [DataContract]
    public enum CommandTaskStatus
    {
    }
}
