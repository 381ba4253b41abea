using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Porter status. Replaced by PorterStatusV4_SR.
    /// </summary>
    public class PorterStatusV3_SR : BaseSerializable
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
        /// Default C'tor.
        /// </summary>
        public PorterStatusV3_SR()
        {
            // Every field starts at zero or its lowest state so that a fresh instance compares
            // equal to another fresh instance and serializes to a fixed, predictable text.
            PorterId = 0;
            ObjectState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
            OffsetBytes = 0;
            TotalBytes = 0;
            ProcessedBytes = 0;
            PorterBlocksRetries = 0;
            // CurrentError is never left null here, because Serialize, CompareTo, GetHashCode,
            // ToString and SetRandom all call into it without a null check.
            CurrentError = new DssError_SR();
            ZeroDataBytes = 0;
        }

        /// <summary>
        /// The arguments are stored as given; a null currentError passed here will make Serialize,
        /// CompareTo and GetHashCode throw later.
        /// </summary>
        public PorterStatusV3_SR(UInt64 porterId, ObjectState_SR objectState, UInt64 offsetBytes,
            UInt64 totalBytes, UInt64 processedBytes, UInt64 porterBlocksRetries, DssError_SR currentError, 
            UInt64 zeroDataBytes)
        {
            PorterId = porterId;
            ObjectState = objectState;
            OffsetBytes = offsetBytes;
            TotalBytes = totalBytes;
            ProcessedBytes = processedBytes;
            PorterBlocksRetries = porterBlocksRetries;
            // The DssError_SR reference is kept, not copied, so the caller and this status share
            // one error object.
            CurrentError = currentError;
            ZeroDataBytes = zeroDataBytes;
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
            // Only the first slot of the buffer is ever used; every read takes exactly one
            // character.
            char[] val = new char[2];
            s.Read(val, 0, 1);
            // Inside a container the closing character may come where the next element would
            // start, so seeing it means the list or map has ended and nothing is read for this
            // object.
            if (val[0] == containerEndChar)
                return false;
            if (val[0] != '<')
                throw new FormatException("class serialization does not start with '<'");
            // deserialize this class
            {
                //porter_id
                UInt64 tmpPorterId;
                // Fields are read in exactly the order Serialize writes them; reordering either
                // side breaks every stream exchanged between them. Each field is a hex value in
                // angle brackets, for example 255 is written as "<FF>".
                DeserializeUlong(s, '*', out tmpPorterId);
                PorterId = tmpPorterId;
                //object_state
                ObjectState_SR tmpObjectState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
                // The enum travels as its integer value in hex, so the numbers of ObjectState_SR
                // members are part of the wire format and must not be renumbered.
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
                // The nested error consumes its own bracketed block; '*' is passed because a
                // missing error is not allowed at this point.
                tmpCurrentError.Deserialize(s, '*');
                CurrentError = tmpCurrentError;
                //zero_data_bytes
                UInt64 tmpZeroDataBytes;
                DeserializeUlong(s, '*', out tmpZeroDataBytes);
                ZeroDataBytes = tmpZeroDataBytes;
            }
            // end deserialize this class
            s.Read(val, 0, 1);
            // A class block must close with '>' right after its last field; extra fields from a
            // newer sender cause this check to fail rather than being skipped.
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
            // At top level there is no enclosing container, so '*' serves as an end marker that
            // should never appear; getting false here means the stream held '*' where the object
            // was expected to begin.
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
            // The cast throws InvalidCastException for any other type, and a null argument gives a
            // NullReferenceException when its first field is read.
            PorterStatusV3_SR other = (PorterStatusV3_SR)o;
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
            return 0;
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with current instance.</param>
        public override bool Equals(object obj)
        {
            // The exact runtime types must match, so a derived instance never equals a base
            // instance even when every field agrees.
            if (null == obj || this.GetType() != obj.GetType())
                return false;
            return 0 == CompareTo(obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            // The field hashes are summed and allowed to wrap around. Equal objects therefore get
            // equal hashes, but swapping values between two fields gives the same hash.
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
            return hashId;
        }

        /// <summary>
        /// Converts the value of this instance to a System.String
        /// </summary>
        public override string ToString()
        {
            // The text form is for reading only; it uses decimal, while the wire form uses hex,
            // and Deserialize cannot parse it.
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
        }
    }
}
