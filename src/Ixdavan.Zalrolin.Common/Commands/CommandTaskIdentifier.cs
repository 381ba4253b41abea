/*
 * Wraps a command task id in its own StringIdentifier subtype, passing the string to the base
 * unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Commands
{
    /// <summary>
    /// Identifies a command task.
    /// </summary>
    [DataContract, Serializable]
    public class CommandTaskIdentifier : StringIdentifier
    {
        public CommandTaskIdentifier(string id) : base(id)
        {
        }
    }
}
