/*
 * Holds six unsigned counters about target-log segments, mini FIFO segments and log history
 * length, and converts them to and from a bracketed hexadecimal text form. Serialize writes the
 * six values in one fixed order and Deserialize reads them back in that same order, so any change
 * to one must be matched in the other. CompareTo orders instances field by field in that same
 * order. Equals delegates to CompareTo, and GetHashCode combines the same six values, so the three
 * stay consistent with each other.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /**
     * Mapping the VSA LogStatus structure. Used to report Log usage & allocation. used log segments
     * & allocation are only reported for the 'target log'.
     */
    public class LogStatus_SR : BaseSerializable
    {
        /** Number of free log segments that have been allocated to Target Log */
        public uint CurrentFreeLogSegmentsNum { get; protected set; }

        /** Number of log segments that have been allocated to Target Log (both free
            and occupied by WOs) / Number of log segments in use by the Target Log */
        public uint TotalCurrentOccupiedLogSegmentsNum { get; protected set; }

        /** Target number of segments that the Target Log should be constrained to. May
            not necessarily be the amount currently used by Target Log */
        public uint TargetNumLogSegments { get; protected set; }

        /** How long back in time the log stores the CDP information [seconds] */
        public uint LogHistoryInSeconds { get; protected set; }

        /** Number of free Mini FIFO segments in Target Log */
        public uint CurrentFreeMiniFifoSegmentsNum { get; protected set; }

        /** Number of Mini FIFO segments in use by the Target Log */
        public uint TotalCurrentOccupiedMiniFifoSegmentsNum { get; protected set; }

        /// <summary>
        /// Every counter starts at zero, so a default instance serializes as
        /// &lt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&gt;.
        /// </summary>
        public LogStatus_SR()
        {
            this.CurrentFreeLogSegmentsNum = 0;
            this.TotalCurrentOccupiedLogSegmentsNum = 0;
            this.TargetNumLogSegments = 0;
            this.LogHistoryInSeconds = 0;
            this.CurrentFreeMiniFifoSegmentsNum = 0;
            this.TotalCurrentOccupiedMiniFifoSegmentsNum = 0;
        }

        /// <summary>
        /// Arguments follow the order used by the text form; no range or consistency check is made
        /// between them, so free segments larger than the total are accepted as given.
        /// </summary>
        public LogStatus_SR(
            uint currentFreeLogSegmentsNum,
            uint totalCurrentOccupiedLogSegmentsNum,
            uint targetNumLogSegments,
            uint logHistoryInSeconds,
            uint currentFreeMiniFifoSegmentsNum,
            uint totalCurrentOccupiedMiniFifoSegmentsNum)
        {
            this.CurrentFreeLogSegmentsNum = currentFreeLogSegmentsNum;
            this.TotalCurrentOccupiedLogSegmentsNum = totalCurrentOccupiedLogSegmentsNum;
            this.TargetNumLogSegments = targetNumLogSegments;
            this.LogHistoryInSeconds = logHistoryInSeconds;
            this.CurrentFreeMiniFifoSegmentsNum = currentFreeMiniFifoSegmentsNum;
            this.TotalCurrentOccupiedMiniFifoSegmentsNum = totalCurrentOccupiedMiniFifoSegmentsNum;
        }

        /// <summary>
        /// Writes an outer '&lt;', then each counter as its own "&lt;value&gt;" in uppercase
        /// hexadecimal, then '&gt;'. For example free=10, occupied=255 and the rest zero produces
        /// &lt;&lt;A&gt;&lt;FF&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&gt;. Brackets are the only
        /// separators.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(string.Format("<{0:X}>", this.CurrentFreeLogSegmentsNum));
            s.Write(string.Format("<{0:X}>", this.TotalCurrentOccupiedLogSegmentsNum));
            s.Write(string.Format("<{0:X}>", this.TargetNumLogSegments));
            s.Write(string.Format("<{0:X}>", this.LogHistoryInSeconds));
            s.Write(string.Format("<{0:X}>", this.CurrentFreeMiniFifoSegmentsNum));
            s.Write(string.Format("<{0:X}>", this.TotalCurrentOccupiedMiniFifoSegmentsNum));
            s.Write(">");
        }

        /// <summary>
        /// Returns false as soon as the first character equals containerEndChar, so a caller
        /// reading a run of these objects can detect the end of its container. Otherwise the object
        /// must open with '&lt;', hold six fields and close with '&gt;'. Each property is
        /// overwritten as soon as its field is read, so an exception partway through leaves the
        /// earlier properties already updated.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] v = new char[2];

            // Only v[0] is used. At end of stream Read returns 0 and leaves v[0] as '\0', which
            // fails the '<' check below and raises FormatException.
            s.Read(v, 0, 1);
            if (v[0] == containerEndChar)
            {
                return false;
            }
            if (v[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Fields are read in exactly the order Serialize writes them; reordering either side
            // shifts every later value into the wrong property.
            uint tmpCurrentFreeLogSegmentsNum = 0u;
            BaseSerializable.DeserializeUint(s,'*',out tmpCurrentFreeLogSegmentsNum);
            this.CurrentFreeLogSegmentsNum = tmpCurrentFreeLogSegmentsNum;

            uint tmpTotalCurrentOccupiedLogSegmentsNum = 0u;
            BaseSerializable.DeserializeUint(s, '*', out tmpTotalCurrentOccupiedLogSegmentsNum);
            this.TotalCurrentOccupiedLogSegmentsNum = tmpTotalCurrentOccupiedLogSegmentsNum;

            uint tmpTargetNumLogSegments = 0u;
            BaseSerializable.DeserializeUint(s, '*', out tmpTargetNumLogSegments);
            this.TargetNumLogSegments = tmpTargetNumLogSegments;

            uint tmpLogHistoryInSeconds = 0u;
            BaseSerializable.DeserializeUint(s, '*', out tmpLogHistoryInSeconds);
            this.LogHistoryInSeconds = tmpLogHistoryInSeconds;

            uint tmpCurrentFreeMiniFifoSegmentsNum = 0u;
            BaseSerializable.DeserializeUint(s, '*', out tmpCurrentFreeMiniFifoSegmentsNum);
            this.CurrentFreeMiniFifoSegmentsNum = tmpCurrentFreeMiniFifoSegmentsNum;

            uint tmpTotalCurrentOccupiedMiniFifoSegmentsNum = 0u;
            BaseSerializable.DeserializeUint(s, '*', out tmpTotalCurrentOccupiedMiniFifoSegmentsNum);
            this.TotalCurrentOccupiedMiniFifoSegmentsNum = tmpTotalCurrentOccupiedMiniFifoSegmentsNum;
            
            // The closing bracket must follow the sixth field directly; any extra field in the
            // input ends up here and is rejected.
            s.Read(v, 0, 1);
            if (v[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Passes '*' as the container end character. A stream that starts with '*' therefore makes
        /// the inner call return false, and that is reported as a FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Lexicographic comparison in field order: the first field that differs decides the
        /// result. For example this free=5 against other free=7 gives a negative result whatever
        /// the later fields hold. An argument of another type throws InvalidCastException on the
        /// cast, and a null argument throws NullReferenceException at the first field access.
        /// </summary>
        public override int CompareTo(Object o)
        {
            int d;
            LogStatus_SR other = (LogStatus_SR)o;

            d = this.CurrentFreeLogSegmentsNum.CompareTo(other.CurrentFreeLogSegmentsNum);
            if (d != 0)
                return d;

            d = this.TotalCurrentOccupiedLogSegmentsNum.CompareTo(other.TotalCurrentOccupiedLogSegmentsNum);
            if (d != 0)
                return d;

            d = this.TargetNumLogSegments.CompareTo(other.TargetNumLogSegments);
            if (d != 0)
                return d;

            d = this.LogHistoryInSeconds.CompareTo(other.LogHistoryInSeconds);
            if (d != 0)
                return d;

            d = this.CurrentFreeMiniFifoSegmentsNum.CompareTo(other.CurrentFreeMiniFifoSegmentsNum);
            if (d != 0)
                return d;

            d = this.TotalCurrentOccupiedMiniFifoSegmentsNum.CompareTo(other.TotalCurrentOccupiedMiniFifoSegmentsNum);
            if (d != 0)
                return d;

            return 0;
        }

        /// <summary>
        /// The null and exact runtime type checks come before CompareTo, so Equals returns false
        /// instead of throwing for null, other types or subclasses.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            else return (this.CompareTo(obj) == 0);
        }

        /// <summary>
        /// Sums the hashes of the six counters. A uint hashes to its own bits, so equal objects
        /// always hash alike. The sum ignores order, so swapping the values of two fields gives the
        /// same hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            hashCode += CurrentFreeLogSegmentsNum.GetHashCode();
            hashCode += TotalCurrentOccupiedLogSegmentsNum.GetHashCode();
            hashCode += TargetNumLogSegments.GetHashCode();
            hashCode += LogHistoryInSeconds.GetHashCode();
            hashCode += CurrentFreeMiniFifoSegmentsNum.GetHashCode();
            hashCode += TotalCurrentOccupiedMiniFifoSegmentsNum.GetHashCode();
            return hashCode;
        }

        /**
         * For debug use only (no recursion)
         */
        public override String ToString()
        {
            // Prints decimal values rather than the hexadecimal used by Serialize, so this text
            // cannot be fed to Deserialize. A space follows every pair, including the last one
            // before '>'.
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("CurrentFreeLogSegmentsNum");
            sb.Append("=");
            sb.Append(CurrentFreeLogSegmentsNum.ToString());
            sb.Append(" ");

            sb.Append("TotalCurrentOccupiedLogSegmentsNum");
            sb.Append("=");
            sb.Append(TotalCurrentOccupiedLogSegmentsNum.ToString());
            sb.Append(" ");

            sb.Append("TargetNumLogSegments");
            sb.Append("=");
            sb.Append(TargetNumLogSegments.ToString());
            sb.Append(" ");

            sb.Append("LogHistoryInSeconds");
            sb.Append("=");
            sb.Append(LogHistoryInSeconds.ToString());
            sb.Append(" ");

            sb.Append("CurrentFreeMiniFifoSegmentsNum");
            sb.Append("=");
            sb.Append(CurrentFreeMiniFifoSegmentsNum.ToString());
            sb.Append(" ");

            sb.Append("TotalCurrentOccupiedMiniFifoSegmentsNum");
            sb.Append("=");
            sb.Append(TotalCurrentOccupiedMiniFifoSegmentsNum.ToString());
            sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /**
         * For testing purposes. Randomly initialize all members.
         */
        public override void SetRandom(Random rand)
        {
            // Every counter is drawn over the whole uint range through the shared helper, so
            // serialize and deserialize round-trip tests exercise all six fields.
            this.CurrentFreeLogSegmentsNum = BaseSerializable.NextUInt32(rand);
            this.TotalCurrentOccupiedLogSegmentsNum = BaseSerializable.NextUInt32(rand);
            this.TargetNumLogSegments = BaseSerializable.NextUInt32(rand);
            this.LogHistoryInSeconds = BaseSerializable.NextUInt32(rand);
            this.CurrentFreeMiniFifoSegmentsNum = BaseSerializable.NextUInt32(rand);
            this.TotalCurrentOccupiedMiniFifoSegmentsNum = BaseSerializable.NextUInt32(rand);
        }
    }
}
