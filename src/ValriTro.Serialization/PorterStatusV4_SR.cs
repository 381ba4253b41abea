using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Porter status. Replaces PorterStatusV3_SR.
    /// </summary>
    public class PorterStatusV4_SR : BaseSerializable
    {
        /// <summary>
        /// The ID of the porter.
        /// </summary>
        public UInt64 PorterId
        { get; protected set; }

        /// <summary>
        /// The state of the object being processed by the porter.
        /// </summary>
        public ObjectState_SR ObjectState
        { get; protected set; }

        /// <summary>
        /// The offset in bytes of the data that is currently being
        /// processed by the porter.
        /// </summary>
        public UInt64 OffsetBytes
        { get; protected set; }

        /// <summary>
        /// Total size in bytes of the data that is being processed by the
        /// porter.
        /// </summary>
        public UInt64 TotalBytes
        { get; protected set; }

        /// <summary>
        /// Number of bytes that have been processed by the porter.
        /// </summary>
        public UInt64 ProcessedBytes
        { get; protected set; }

        /// <summary>
        /// Number of retries of read operations of blocks done by the
        /// porter.
        /// </summary>
        public UInt64 PorterBlocksRetries
        { get; protected set; }

        /// <summary>
        /// Current error in porter.
        /// </summary>
        public DssError_SR CurrentError
        { get; protected set; }

        /// <summary>
        /// Number of written zero bytes
        /// </summary>
        public UInt64 ZeroDataBytes
        { get; protected set; }

        /// <summary>
        /// Actual number of bytes written
        /// </summary>
        public UInt64 ActualWrittenBytes
        { get; protected set; }

        /// <summary>
        /// Number of box data operations
        /// </summary>
        public UInt64 BoxDataOperations
        { get; protected set; }

        /// <summary>
        /// Number of dom page write operations
        /// </summary>
        public UInt64 DomPageWriteOperations
        { get; protected set; }

        /// <summary>
        /// Number of dom page read operations
        /// </summary>
        public UInt64 DomPageReadOperations
        { get; protected set; }

        /// <summary>
        /// Default C'tor.
        /// </summary>
        public PorterStatusV4_SR()
        {
            // The defaults match V3 for the shared fields, and the four added counters also start
            // at zero, so fresh V3 and V4 instances carry the same common values.
            PorterId = 0;
            ObjectState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
            OffsetBytes = 0;
            TotalBytes = 0;
            ProcessedBytes = 0;
            PorterBlocksRetries = 0;
            CurrentError = new DssError_SR();
            ZeroDataBytes = 0;
            ActualWrittenBytes = 0;
            BoxDataOperations = 0;
            DomPageWriteOperations = 0;
            DomPageReadOperations = 0;
        }

        /// <summary>
        /// Arguments are stored without checks; a null currentError fails later in any method that
        /// touches CurrentError.
        /// </summary>
        public PorterStatusV4_SR(UInt64 porterId, ObjectState_SR objectState, UInt64 offsetBytes,
            UInt64 totalBytes, UInt64 processedBytes, UInt64 porterBlocksRetries, DssError_SR currentError,
            UInt64 zeroDataBytes, UInt64 actualWrittenBytes, UInt64 boxDataOperations, UInt64 domPageWriteOperations,
            UInt64 domPageReadOperations)
        {
            PorterId = porterId;
            ObjectState = objectState;
            OffsetBytes = offsetBytes;
            TotalBytes = totalBytes;
            ProcessedBytes = processedBytes;
            PorterBlocksRetries = porterBlocksRetries;
            CurrentError = currentError;
            ZeroDataBytes = zeroDataBytes;
            ActualWrittenBytes = actualWrittenBytes;
            BoxDataOperations = boxDataOperations;
            DomPageWriteOperations = domPageWriteOperations;
            DomPageReadOperations = domPageReadOperations;
        }

        /// <summary>
        /// Writes object to specified stream.
        /// </summary>
        /// <param name="s">Writer to serialize to.</param>
        public override void Serialize(StreamWriter s)
        {
            // start this class serializtion
            s.Write("<");
            {
                //porter_id
                s.Write(String.Format("<{0:X}>", PorterId));
                //object_state
                s.Write(String.Format("<{0:X}>", (int)ObjectState));
                //offset_bytes
                s.Write(String.Format("<{0:X}>", OffsetBytes));
                //total_bytes
                s.Write(String.Format("<{0:X}>", TotalBytes));
                //processed_bytes
                s.Write(String.Format("<{0:X}>", ProcessedBytes));
                //porter_blocks_retries
                s.Write(String.Format("<{0:X}>", PorterBlocksRetries));
                //current_error
                CurrentError.Serialize(s);
                //zero_data_bytes
                s.Write(String.Format("<{0:X}>", ZeroDataBytes));
                //actual_written_bytes
                s.Write(String.Format("<{0:X}>", ActualWrittenBytes));
                //box_data_operations
                s.Write(String.Format("<{0:X}>", BoxDataOperations));
                //dom_page_write_operations
                s.Write(String.Format("<{0:X}>", DomPageWriteOperations));
                //dom_page_read_operations
                s.Write(String.Format("<{0:X}>", DomPageReadOperations));
            }
            // end this class serializtion
            s.Write(">");
        }

        /// <summary>
        /// Reads object from specified stream.
        /// </summary>
        /// <param name="s">Reader to read from.</param>
        /// <param name="containerEndChar">character indicating the end of this object serialization.
        ///                                Will be proceeded by '>'.</param>
        /// <returns>True if new instance was read, otherwise (i.e. containerEndChar) false.</returns>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            // The buffer has two slots, but each read takes one character into slot zero.
            char[] val = new char[2];
            s.Read(val, 0, 1);
            // A container's closing character at this point means no further element exists; the
            // call returns false having consumed only that character.
            if (val[0] == containerEndChar)
                return false;
            if (val[0] != '<')
                throw new FormatException("class serialization does not start with '<'");
            // deserialize this class
            {
                //porter_id
                UInt64 tmpPorterId;
                // Reads must follow the exact write order in Serialize; each value is hex inside
                // angle brackets, for example 4096 is "<1000>".
                DeserializeUlong(s, '*', out tmpPorterId);
                PorterId = tmpPorterId;
                //object_state
                ObjectState_SR tmpObjectState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
                // ObjectState is carried as its integer value, so renumbering ObjectState_SR would
                // change the meaning of stored and in-flight messages.
                DeserializeEnum<ObjectState_SR>(s, '*', out tmpObjectState);
                ObjectState = tmpObjectState;
                //offset_bytes
                UInt64 tmpOffsetBytes;
                DeserializeUlong(s, '*', out tmpOffsetBytes);
                OffsetBytes = tmpOffsetBytes;
                //total_bytes
                UInt64 tmpTotalBytes;
                DeserializeUlong(s, '*', out tmpTotalBytes);
                TotalBytes = tmpTotalBytes;
                //processed_bytes
                UInt64 tmpProcessedBytes;
                DeserializeUlong(s, '*', out tmpProcessedBytes);
                ProcessedBytes = tmpProcessedBytes;
                //porter_blocks_retries
                UInt64 tmpPorterBlocksRetries;
                DeserializeUlong(s, '*', out tmpPorterBlocksRetries);
                PorterBlocksRetries = tmpPorterBlocksRetries;
                //current_error
                DssError_SR tmpCurrentError = new DssError_SR();
                // A missing error is not accepted here, because '*' is never expected as the start
                // of the nested block.
                tmpCurrentError.Deserialize(s, '*');
                CurrentError = tmpCurrentError;
                //zero_data_bytes
                UInt64 tmpZeroDataBytes;
                DeserializeUlong(s, '*', out tmpZeroDataBytes);
                ZeroDataBytes = tmpZeroDataBytes;
                //actual_written_bytes
                UInt64 tmpActualWrittenBytes;
                // The four counters after ZeroDataBytes are required; a V3-shaped body makes this
                // read fail, because it finds the closing '>' instead of a value.
                DeserializeUlong(s, '*', out tmpActualWrittenBytes);
                ActualWrittenBytes = tmpActualWrittenBytes;
                //box_data_operations
                UInt64 tmpBoxDataOperations;
                DeserializeUlong(s, '*', out tmpBoxDataOperations);
                BoxDataOperations = tmpBoxDataOperations;
                //dom_page_write_operations
                UInt64 tmpDomPageWriteOperations;
                DeserializeUlong(s, '*', out tmpDomPageWriteOperations);
                DomPageWriteOperations = tmpDomPageWriteOperations;
                //dom_page_read_operations
                UInt64 tmpDomPageReadOperations;
                DeserializeUlong(s, '*', out tmpDomPageReadOperations);
                DomPageReadOperations = tmpDomPageReadOperations;
            }
            // end deserialize this class
            s.Read(val, 0, 1);
            // Any trailing field that is not understood makes this check throw, so a newer body
            // cannot be read by this version.
            if (val[0] != '>')
                throw new FormatException("class serialization does not end with '>'");
            return true;
        }


        /// <summary>
        /// Reads object from specified stream.
        /// </summary>
        /// <param name="s">Reader to read from.</param>
        public override void Deserialize(StreamReader s)
        {
            // '*' stands in for a container end that should not occur at top level, so a false
            // result is treated as a malformed stream.
            if (!Deserialize(s, '*'))
                throw new FormatException("main class deserialization failed");
        }

        /// <summary>
        /// Compares this object with specified object.
        /// </summary>
        /// <param name="o">Object to compare this object with.</param>
        public override int CompareTo(Object o)
        {
            int ret;
            // The cast throws for a different type, and a null argument throws when its fields are
            // read.
            PorterStatusV4_SR other = (PorterStatusV4_SR)o;
            //porter_id
            ret = PorterId.CompareTo(other.PorterId);
            if (ret != 0) return ret;
            //object_state
            ret = ObjectState.CompareTo(other.ObjectState);
            if (ret != 0) return ret;
            //offset_bytes
            ret = OffsetBytes.CompareTo(other.OffsetBytes);
            if (ret != 0) return ret;
            //total_bytes
            ret = TotalBytes.CompareTo(other.TotalBytes);
            if (ret != 0) return ret;
            //processed_bytes
            ret = ProcessedBytes.CompareTo(other.ProcessedBytes);
            if (ret != 0) return ret;
            //porter_blocks_retries
            ret = PorterBlocksRetries.CompareTo(other.PorterBlocksRetries);
            if (ret != 0) return ret;
            //current_error
            ret = CurrentError.CompareTo(other.CurrentError);
            if (ret != 0) return ret;
            //zero_data_bytes
            ret = ZeroDataBytes.CompareTo(other.ZeroDataBytes);
            if (ret != 0) return ret;
            //actual_written_bytes
            ret = ActualWrittenBytes.CompareTo(other.ActualWrittenBytes);
            if (ret != 0) return ret;
            //box_data_operations
            ret = BoxDataOperations.CompareTo(other.BoxDataOperations);
            if (ret != 0) return ret;
            //dom_page_write_operations
            ret = DomPageWriteOperations.CompareTo(other.DomPageWriteOperations);
            if (ret != 0) return ret;
            //dom_page_read_operations
            ret = DomPageReadOperations.CompareTo(other.DomPageReadOperations);
            if (ret != 0) return ret;

            return 0;
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with current instance.</param>
        public override bool Equals(object obj)
        {
            // An exact type match is required, so a V4 instance never equals a V3 instance with
            // the same shared values.
            if (null == obj || this.GetType() != obj.GetType())
                return false;
            return 0 == CompareTo(obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is an unchecked sum of the field hashes, so it agrees with Equals, but
            // values moved between fields can collide.
            int hashId = 0;
            //porter_id
            hashId += PorterId.GetHashCode();
            //object_state
            hashId += ObjectState.GetHashCode();
            //offset_bytes
            hashId += OffsetBytes.GetHashCode();
            //total_bytes
            hashId += TotalBytes.GetHashCode();
            //processed_bytes
            hashId += ProcessedBytes.GetHashCode();
            //porter_blocks_retries
            hashId += PorterBlocksRetries.GetHashCode();
            //current_error
            hashId += CurrentError.GetHashCode();
            //zero_data_bytes
            hashId += ZeroDataBytes.GetHashCode();
            //actual_written_bytes
            hashId += ActualWrittenBytes.GetHashCode();
            //box_data_operations
            hashId += BoxDataOperations.GetHashCode();
            //dom_page_write_operations
            hashId += DomPageWriteOperations.GetHashCode();
            //dom_page_read_operations
            hashId += DomPageReadOperations.GetHashCode();
            return hashId;
        }

        /// <summary>
        /// Converts the value of this instance to a System.String
        /// </summary>
        public override string ToString()
        {
            // The output is decimal and labelled, for logs only; it is not the wire format and
            // cannot be read back.
            StringBuilder sb = new StringBuilder();
            sb.Append("<");
            {
                //porter_id
                sb.Append("PorterId=");
                sb.Append(PorterId.ToString());
                sb.Append(" ");
                //object_state
                sb.Append("ObjectState=");
                sb.Append(ObjectState.ToString());
                sb.Append(" ");
                //offset_bytes
                sb.Append("OffsetBytes=");
                sb.Append(OffsetBytes.ToString());
                sb.Append(" ");
                //total_bytes
                sb.Append("TotalBytes=");
                sb.Append(TotalBytes.ToString());
                sb.Append(" ");
                //processed_bytes
                sb.Append("ProcessedBytes=");
                sb.Append(ProcessedBytes.ToString());
                sb.Append(" ");
                //porter_blocks_retries
                sb.Append("PorterBlocksRetries=");
                sb.Append(PorterBlocksRetries.ToString());
                sb.Append(" ");
                //current_error
                sb.Append("CurrentError=");
                sb.Append(CurrentError.ToString());
                sb.Append(" ");
                //zero_data_bytes
                sb.Append("ZeroDataBytes=");
                sb.Append(ZeroDataBytes.ToString());
                sb.Append(" ");
                //actual_written_bytes
                sb.Append("ActualWrittenBytes=");
                sb.Append(ActualWrittenBytes.ToString());
                sb.Append(" ");
                //box_data_operations
                sb.Append("BoxDataOperations=");
                sb.Append(BoxDataOperations.ToString());
                sb.Append(" ");
                //dom_page_write_operations
                sb.Append("DomPageWriteOperations=");
                sb.Append(DomPageWriteOperations.ToString());
                sb.Append(" ");
                //dom_page_read_operations
                sb.Append("DomPageReadOperations=");
                sb.Append(DomPageReadOperations.ToString());
                sb.Append(" ");
            }
            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Draws new random values for serialization fields.
        /// </summary>
        /// <param name="rand">Random number generator to use when drawing random values.</param>
        public override void SetRandom(Random rand)
        {
            //porter_id
            PorterId = NextUInt64(rand);
            //object_state
            ObjectState = (ObjectState_SR)rand.Next(0, 100);
            //offset_bytes
            OffsetBytes = NextUInt64(rand);
            //total_bytes
            TotalBytes = NextUInt64(rand);
            //processed_bytes
            ProcessedBytes = NextUInt64(rand);
            //porter_blocks_retries
            PorterBlocksRetries = NextUInt64(rand);
            //current_error
            CurrentError.SetRandom(rand);
            //zero_data_bytes
            ZeroDataBytes = NextUInt64(rand);
            //actual_written_bytes
            ActualWrittenBytes = NextUInt64(rand);
            //box_data_operations
            BoxDataOperations = NextUInt64(rand);
            //dom_page_write_operations
            DomPageWriteOperations = NextUInt64(rand);
            //dom_page_read_operations
            DomPageReadOperations = NextUInt64(rand);
        }
    }
}
