/*
 * Defines the request for a mirror's log segments and the response that carries a list of (log
 * volume, offset) pairs, both in the bracketed text form: '<', the fields, then '>', with each
 * scalar written as '<hex>'. The response writes a flag for whether the list exists, followed by
 * the elements between '[' and ']'. A null list and an empty list therefore read back differently.
 * Deserialize repeats Serialize field by field, and its two-argument form returns false on the
 * caller's end character, which lets the list loop detect ']'. Comparison, equality, hashing,
 * printing and random filling all use the same fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ValriTro.Serialization
{
    //// <summary>
    /// request for QueryLogSegments
    /// </summary>
    public class QueryLogSegments_SR : BaseSerializable
    {
        public QueryLogSegments_SR()
        {
            MirrorIdentifier = 0;
        }

        public QueryLogSegments_SR(
            ulong mirrorIdentifier
            )
        {
            this.MirrorIdentifier = mirrorIdentifier;
        }

        public ulong MirrorIdentifier { get; protected set; }


        #region Serialization

        /// <summary>
        /// For example, mirror identifier 4096 is written as "&lt;&lt;1000&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", MirrorIdentifier));
            s.Write(">");
        }

        /// <summary>
        /// Returns false when the first character is containerEndChar. Otherwise it expects '&lt;',
        /// the identifier, and then '&gt;', throwing FormatException on either bracket mismatch.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            var buf = new char[2];
            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                // empty object or end of container (for example array)
                return false;
            }
            if (buf[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            DeserializeUlong(s, '*', out ulong MirrorIdentifier);
            this.MirrorIdentifier = MirrorIdentifier;

            s.Read(buf, 0, 1);
            if (buf[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        #endregion

        #region operators

        /// <summary>
        /// Orders by MirrorIdentifier alone. The cast throws InvalidCastException for any other
        /// type, but Equals screens the type first.
        /// </summary>
        public override int CompareTo(object o)
        {
            int retVal;
            QueryLogSegments_SR other = (QueryLogSegments_SR)o;
            retVal = MirrorIdentifier.CompareTo(other.MirrorIdentifier);
            if (retVal != 0) return retVal;

            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        /// <summary>
        /// The hash is the identifier's hash, so equal requests hash equal.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;

            ret += this.MirrorIdentifier.GetHashCode();
            return ret;
        }

#endregion

#region Print
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");
            ret.Append("MirrorIdentifier=");
            ret.Append(this.MirrorIdentifier.ToString());
            ret.Append(" ");
            ret.Append(">");
            return ret.ToString();
        }
        #endregion

        #region Random
        /// <summary>
        /// Replaces the identifier with a value drawn from rand through NextUInt64.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            this.MirrorIdentifier = NextUInt64(rand);
        }
#endregion
    }

    //// <summary>
    /// log segment
    /// </summary>
    public class LogSegment_SR : BaseSerializable
    {
        /// <summary>
        /// Default segment is volume 0 at offset 0, which serializes as
        /// "&lt;&lt;0&gt;&lt;0&gt;&gt;".
        /// </summary>
        public LogSegment_SR()
        {
            LogVolumeIdentifier = 0;
            Offset = 0;
        }

        public LogSegment_SR(
            ulong logVolumeIdentifier,
            ulong offset
            )
        {
            this.LogVolumeIdentifier = logVolumeIdentifier;
            this.Offset = offset;
        }

        public ulong LogVolumeIdentifier { get; protected set; }
        public ulong Offset { get; protected set; }


        #region Serialization

        /// <summary>
        /// Writes the volume identifier, then the offset. For example, volume 2 at offset 16 gives
        /// "&lt;&lt;2&gt;&lt;10&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", LogVolumeIdentifier));
            s.Write(String.Format("<{0:X}>", Offset));
            s.Write(">");
        }

        /// <summary>
        /// Inside a list, the response passes ']' as containerEndChar. Reading ']' here returns
        /// false and marks the end of the list, with that bracket already consumed.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            var buf = new char[2];
            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                // empty object or end of container (for example array)
                return false;
            }
            if (buf[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Fields are read in the order they were written: volume identifier before offset.
            DeserializeUlong(s, '*', out ulong LogVolumeIdentifier);
            this.LogVolumeIdentifier = LogVolumeIdentifier;
            DeserializeUlong(s, '*', out ulong Offset);
            this.Offset = Offset;

            s.Read(buf, 0, 1);
            if (buf[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        #endregion

        #region operators

        /// <summary>
        /// Orders by volume first, then by offset within the same volume. For example, (2,16) sorts
        /// before (3,0) and after (2,8).
        /// </summary>
        public override int CompareTo(object o)
        {
            int retVal;
            LogSegment_SR other = (LogSegment_SR)o;
            retVal = LogVolumeIdentifier.CompareTo(other.LogVolumeIdentifier);
            if (retVal != 0) return retVal;
            retVal = Offset.CompareTo(other.Offset);
            if (retVal != 0) return retVal;

            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        /// <summary>
        /// Adds the two field hashes, so segments that compare equal always hash equal.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;

            ret += this.LogVolumeIdentifier.GetHashCode();
            ret += this.Offset.GetHashCode();
            return ret;
        }

#endregion

#region Print
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");
            ret.Append("LogVolumeIdentifier=");
            ret.Append(this.LogVolumeIdentifier.ToString());
            ret.Append(" ");
            ret.Append("Offset=");
            ret.Append(this.Offset.ToString());
            ret.Append(" ");
            ret.Append(">");
            return ret.ToString();
        }
        #endregion

        #region Random
        /// <summary>
        /// Both fields get independent values drawn from rand through NextUInt64.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            this.LogVolumeIdentifier = NextUInt64(rand);
            this.Offset = NextUInt64(rand);
        }
#endregion
    }

    //// <summary>
    /// response for QueryLogSegments
    /// </summary>
    public class QueryLogSegmentsRsp_SR : BaseSerializable
    {
        /// <summary>
        /// Default is a null list, which serializes as "&lt;&lt;0&gt;&gt;" and prints as "NA".
        /// </summary>
        public QueryLogSegmentsRsp_SR()
        {
            LogSegments = null;
        }

        public QueryLogSegmentsRsp_SR(
            List<LogSegment_SR> logSegments
            )
        {
            this.LogSegments = logSegments;
        }

        /// <summary>
        /// Null means there is no list at all. An empty list is a different state and survives a
        /// round trip as empty.
        /// </summary>
        public List<LogSegment_SR> LogSegments { get; protected set; }


        #region Serialization

        /// <summary>
        /// The count field is 0 for a null list and 1 for any other list; it does not carry the
        /// element count. The elements follow between '[' and ']'. Segments (2,16) and (3,0) give
        /// "&lt;&lt;1&gt;[&lt;&lt;2&gt;&lt;10&gt;&gt;&lt;&lt;3&gt;&lt;0&gt;&gt;]&gt;", and an empty
        /// list gives "&lt;&lt;1&gt;[]&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            int LogSegmentsCnt = (LogSegments == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", LogSegmentsCnt));
            if( LogSegmentsCnt > 0 )
            {
                s.Write("[");
                for (int i=0; i<LogSegments.Count; i++)
                {
                    LogSegments[i].Serialize(s);
                }
                s.Write("]");
            }
            s.Write(">");
        }

        /// <summary>
        /// Reads the flag, then, if it is nonzero, the bracketed elements, then the closing '&gt;'.
        /// Returns false only when the first character is containerEndChar.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            var buf = new char[2];
            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                // empty object or end of container (for example array)
                return false;
            }
            if (buf[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Any nonzero flag, not only 1, means a list follows. When the flag is 0, LogSegments
            // keeps its current value, which is null for a default-constructed object.
            DeserializeInt(s, '*', out int LogSegmentsCnt);
            if (LogSegmentsCnt != 0)
            {
                LogSegments = new List<LogSegment_SR>();
                if (LogSegments.Count > 0)
                    throw new FormatException("LogSegments is not empty");
                s.Read(buf, 0, 1);
                if (buf[0] != '[')
                {
                    throw new FormatException("List serialization does not start with '['");
                }
                // Each pass reads one segment. At the end, the segment's Deserialize consumes ']'
                // and returns false, so no separate read of ']' is needed before the closing '>'.
                while (true)
                {
                    LogSegment_SR val = new LogSegment_SR();
                    if (val.Deserialize(s, ']') == true)
                    {
                        this.LogSegments.Add(val);
                    }
                    else
                    {
                        break;
                    }
                }
            }

            s.Read(buf, 0, 1);
            if (buf[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        #endregion

        #region operators

        /// <summary>
        /// A null list sorts after a non-null one, because bool comparison puts true after false:
        /// this null with other non-null gives 1, and two nulls compare equal. Non-null lists
        /// compare by count, then element by element in list order.
        /// </summary>
        public override int CompareTo(object o)
        {
            int retVal;
            QueryLogSegmentsRsp_SR other = (QueryLogSegmentsRsp_SR)o;
            bool aNull = (this.LogSegments == null);
            bool bNull = (other.LogSegments == null);
            int compNull = (aNull).CompareTo(bNull);
            if (compNull != 0) return compNull;
            if (aNull) return 0;
            if (this.LogSegments.Count != other.LogSegments.Count)
            {
                return this.LogSegments.Count - other.LogSegments.Count;
            }

            for (int i=0; i<this.LogSegments.Count; i++)
            {
                retVal = this.LogSegments[i].CompareTo(other.LogSegments[i]);
				if (retVal != 0) return retVal;
            }
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        /// <summary>
        /// Folds element hashes with multiplier 31 in list order, matching the order-sensitive
        /// CompareTo. Null and empty lists both hash to 0.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;

            if (this.LogSegments != null)
                foreach (LogSegment_SR seg in this.LogSegments)
                    ret = ret * 31 + seg.GetHashCode();
            return ret;
        }

#endregion

#region Print
        /// <summary>
        /// Prints "NA" for a null list; otherwise it prints each segment's ToString followed by a
        /// space, all inside square brackets.
        /// </summary>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");
            ret.Append("LogSegments=");
            if (this.LogSegments == null)
            {
                ret.Append("NA");
            }
            else
            {
                ret.Append("[");
                for (int i=0; i<this.LogSegments.Count; i++)
                {
                    ret.Append(this.LogSegments[i] + " ");
                }
                ret.Append("]");
            }
            ret.Append(" ");
            ret.Append(">");
            return ret.ToString();
        }
        #endregion

        #region Random
        /// <summary>
        /// Picks null or a list depending on the parity of a random int. A list gets 0 to 999
        /// segments, each filled from rand.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            bool createArray = rand.Next(0, int.MaxValue) % 2 == 0 ? false : true;
            if (createArray == true)
            {
                LogSegments = new List<LogSegment_SR>();
                int numEntries = rand.Next(0, 1000);
                for (int i=0; i<numEntries;i++)
                {
                    LogSegment_SR val = new LogSegment_SR();
                    val.SetRandom(rand);
                    this.LogSegments.Add(val);
                }
            }
            else
            {
                this.LogSegments = null;
            }
        }
#endregion
    }
}
