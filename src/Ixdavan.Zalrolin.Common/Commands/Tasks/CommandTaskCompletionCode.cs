using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Commands.Tasks
{
    /// <summary>
    /// How a command task completed.
    /// </summary>
    [DataContract]
    public enum CommandTaskCompletionCode
    {
    }
}
