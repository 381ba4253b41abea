/*
 * Gives log collection ids their own StringIdentifier subtype; the constructor passes the string
 * to the base unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.LogCollection
{
    /// <summary>
    /// Identifies a log collection.
    /// </summary>
    [DataContract, Serializable]
    public class LogCollectionIdentifier : StringIdentifier
    {
        public LogCollectionIdentifier(string id) : base(id)
        {
        }
    }
}
