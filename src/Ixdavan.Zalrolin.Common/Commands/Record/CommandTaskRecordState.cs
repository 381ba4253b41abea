using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Commands.Record
{
    /// <summary>
    /// State of a stored command task record.
    /// </summary>
    [DataContract]
    public enum CommandTaskRecordState
    {
    }
}
