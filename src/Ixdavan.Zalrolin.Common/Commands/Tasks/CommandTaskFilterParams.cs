using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Commands.Tasks
{
    /// <summary>
    /// Filter for listing command tasks.
    /// </summary>
    [DataContract]
    public class CommandTaskFilterParams
    {
    }
}
