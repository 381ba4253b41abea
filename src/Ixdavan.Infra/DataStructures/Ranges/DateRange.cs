/*
 * A span of time with both ends included, serializable both by data contract and by binary
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Infra.DataStructures.Ranges
{
    /// <summary>
    /// The times from Start to End, both included.
    /// </summary>
    [DataContract, Serializable]
    public class DateRange
    {
        public DateRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// The private setters still let the data contract serializer fill the property.
        /// </summary>
        [DataMember]
        public DateTime Start { get; private set; }

        [DataMember]
        public DateTime End { get; private set; }

        public bool ContainsValue(DateTime value)
        {
            // Inclusive at both ends; when Start is after End, no value is contained.
            return Start <= value && value <= End;
        }

        public override string ToString() => $"[{Start:o}, {End:o}]";
    }
}
