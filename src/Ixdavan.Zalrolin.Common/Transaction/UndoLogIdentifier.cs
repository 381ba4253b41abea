using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Transaction
{
    /// <summary>
    /// Identifies an entry of the undo log.
    /// </summary>
    [DataContract, Serializable]
    public class UndoLogIdentifier : StringIdentifier
    {
        public UndoLogIdentifier(string id) : base(id)
        {
        }
    }
}
