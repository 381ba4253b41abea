/*
 * Identifies a checkpoint, with equality, hash and text inherited from StringIdentifier and keyed
 * on both type and string.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Identifies a checkpoint.
    /// </summary>
    [DataContract, Serializable]
    public class CheckpointIdentifier : StringIdentifier
    {
        public CheckpointIdentifier(string id) : base(id)
        {
        }
    }
}
