/*
 * Converts three nested status records to and from a bracketed hexadecimal text form, and gives
 * them field-by-field ordering, equality, hashing, readable text and random filling. Each object
 * is written as '<', then one '<hex>' token per field in declaration order, then '>'. A list is
 * written as '[' items ']', and an optional child is preceded by a '<0>' or '<1>' flag. Reading
 * walks the same order, and each two-argument Deserialize compares its first character with a
 * container end character so a list reader can tell an item from the list's closing ']'.
 * QueryUsedRcmRsp_SR wraps an optional RcmStatus_SR, which holds an ordered list of
 * VraQueueStatus_SR entries.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ValriTro.Serialization
{

    //
    // Definition of VraQueueStatus_SR
    //
    public class VraQueueStatus_SR : BaseSerializable
    {
        //
        // Public properties
        //

        public UInt64 IncomingBytes { get; protected set; }
        /// <summary>
        /// Serialize, Deserialize, CompareTo, Equals, GetHashCode, ToString and SetRandom each
        /// handle these five counters explicitly, so a new field has to be added to every one of
        /// them, in the same position in Serialize and Deserialize.
        /// </summary>
        public UInt64 OutgoingBytes { get; protected set; }
        public UInt64 OutgoingDataBytes { get; protected set; }
        public UInt32 OccupancyBytes { get; protected set; }
        public UInt32 SyncReadRate { get; protected set; }

        //
        // Constructors
        //

        public VraQueueStatus_SR()
        {
            // Every counter starts at zero; Deserialize and SetRandom overwrite all five, so a
            // default instance is a complete target for either.
            IncomingBytes = 0;
            OutgoingBytes = 0;
            OutgoingDataBytes = 0;
            OccupancyBytes = 0;
            SyncReadRate = 0;
        }

        public VraQueueStatus_SR(UInt64 incomingBytes,
                                 UInt64 outgoingBytes,
                                 UInt64 outgoingDataBytes,
                                 UInt32 occupancyBytes,
                                 UInt32 syncReadRate)
        {
            IncomingBytes = incomingBytes;
            OutgoingBytes = outgoingBytes;
            OutgoingDataBytes = outgoingDataBytes;
            OccupancyBytes = occupancyBytes;
            SyncReadRate = syncReadRate;
        }

        //
        // Public methods
        //

        override public void Serialize(StreamWriter s)
        {
            // Writes the outer '<', then each counter as an uppercase hexadecimal token in its own
            // brackets. For counters 1, 255, 16, 0 and 10 the output is <<1><FF><10><0><A>>. The
            // field order here has to match the read order in Deserialize.
            s.Write("<");
            s.Write(string.Format("<{0:X}>", IncomingBytes));
            s.Write(string.Format("<{0:X}>", OutgoingBytes));
            s.Write(string.Format("<{0:X}>", OutgoingDataBytes));
            s.Write(string.Format("<{0:X}>", OccupancyBytes));
            s.Write(string.Format("<{0:X}>", SyncReadRate));
            s.Write(">");
        }

        /// <summary>
        /// Reads one object and returns true, or returns false after consuming a single character
        /// when that character equals containerEndChar. A list reader passes ']' here, so the
        /// bracket that closes the list is consumed by this call. Any first character other than
        /// containerEndChar or '&lt;' throws FormatException.
        /// </summary>
        public Boolean Deserialize(StreamReader s, Char containerEndChar)
        {
            char[] charBuffer = new char[2];

            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] == containerEndChar)
            {
                return false;
            }
            if (charBuffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Fields are read back in the order Serialize wrote them, each into a local first and
            // then into its property.
            UInt64 incomingBytes = 0;
            BaseSerializable.DeserializeUlong(s, '*', out incomingBytes);
            IncomingBytes = incomingBytes;

            UInt64 outgoingBytes = 0;
            BaseSerializable.DeserializeUlong(s, '*', out outgoingBytes);
            OutgoingBytes = outgoingBytes;

            UInt64 outgoingDataBytes = 0;
            BaseSerializable.DeserializeUlong(s, '*', out outgoingDataBytes);
            OutgoingDataBytes = outgoingDataBytes;

            UInt32 occupancyBytes = 0;
            BaseSerializable.DeserializeUint(s, '*', out occupancyBytes);
            OccupancyBytes = occupancyBytes;

            UInt32 syncReadRate = 0;
            BaseSerializable.DeserializeUint(s, '*', out syncReadRate);
            SyncReadRate = syncReadRate;

            s.Read(charBuffer, 0, 1);
            // The closing '>' has to follow the last counter directly; any other character throws
            // FormatException.
            if (charBuffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }
        override public void Deserialize(StreamReader s)
        {
            // Top-level entry point with '*' as the end character. A stream whose first character
            // is '*' makes the inner call return false, and this overload turns that into a
            // FormatException.
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        override public int CompareTo(object o)
        {
            // Orders lexicographically by field in declaration order, so the first differing
            // counter decides the sign. For example, IncomingBytes 5 sorts before 7 whatever the
            // later counters hold. The cast throws InvalidCastException when o is another type.
            VraQueueStatus_SR co = (VraQueueStatus_SR)o;
            int compareResult;

            compareResult = IncomingBytes.CompareTo(co.IncomingBytes);
            if (compareResult != 0)
                return compareResult;

            compareResult = OutgoingBytes.CompareTo(co.OutgoingBytes);
            if (compareResult != 0)
                return compareResult;

            compareResult = OutgoingDataBytes.CompareTo(co.OutgoingDataBytes);
            if (compareResult != 0)
                return compareResult;

            compareResult = OccupancyBytes.CompareTo(co.OccupancyBytes);
            if (compareResult != 0)
                return compareResult;

            compareResult = SyncReadRate.CompareTo(co.SyncReadRate);
            if (compareResult != 0)
                return compareResult;

            return 0;
        }

        override public bool Equals(Object obj)
        {
            // Requires the exact same runtime type, so a subclass instance never equals a base
            // instance. After that check it defers to CompareTo, which keeps equality and ordering
            // in agreement.
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        // hash value has no meaning
        override public int GetHashCode()
        {
            // Sums the field hashes. Equal objects have equal fields and therefore equal sums,
            // which is what hashed collections rely on. Because addition ignores order, swapped
            // counter values hash the same.
            int hashCode = 0;
            hashCode += IncomingBytes.GetHashCode();
            hashCode += OutgoingBytes.GetHashCode();
            hashCode += OutgoingDataBytes.GetHashCode();
            hashCode += OccupancyBytes.GetHashCode();
            hashCode += SyncReadRate.GetHashCode();
            return hashCode;
        }

        override public string ToString()
        {
            // Unlike Serialize, this prints decimal values, each followed by a space, for example
            // <IncomingBytes=1 OutgoingBytes=255 OutgoingDataBytes=16 OccupancyBytes=0
            // SyncReadRate=10 >. Deserialize cannot read this format back.
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("<");
            str.Append("IncomingBytes=");
            str.Append(IncomingBytes.ToString());
            str.Append(" ");
            str.Append("OutgoingBytes=");
            str.Append(OutgoingBytes.ToString());
            str.Append(" ");
            str.Append("OutgoingDataBytes=");
            str.Append(OutgoingDataBytes.ToString());
            str.Append(" ");
            str.Append("OccupancyBytes=");
            str.Append(OccupancyBytes.ToString());
            str.Append(" ");
            str.Append("SyncReadRate=");
            str.Append(SyncReadRate.ToString());
            str.Append(" ");
            str.Append(">");
            return str.ToString();
        }

        override public void SetRandom(Random rand)
        {
            // Draws the five values in field order from the inherited helpers, so a Random created
            // with a fixed seed produces the same record each time.
            IncomingBytes = NextUInt64(rand);
            OutgoingBytes = NextUInt64(rand);
            OutgoingDataBytes = NextUInt64(rand);
            OccupancyBytes = NextUInt32(rand);
            SyncReadRate = NextUInt32(rand);
        }
    }


    //
    // Definition of RcmStatus_SR
    //
    public class RcmStatus_SR : BaseSerializable
    {
        //
        // Public properties
        //

        public UInt64 VraInternalIdentifier { get; protected set; }
        /// <summary>
        /// Held as an enum but serialized as its integer value in hexadecimal.
        /// </summary>
        public ObjectState_SR ObjcetState { get; protected set; }
        /// <summary>
        /// Item order survives Serialize and Deserialize, and CompareTo compares items by position.
        /// </summary>
        public List<VraQueueStatus_SR> QueuesStatus { get; protected set; }
        public UInt64 Timestamp { get; protected set; }
        public UInt32 TimesLimited { get; protected set; }
        public UInt32 TimesPaused { get; protected set; }
        public UInt64 BufferFreeBytes { get; protected set; }

        //
        // Constructors
        //

        public RcmStatus_SR()
        {
            VraInternalIdentifier = 0;
            ObjcetState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
            // Starts empty because Deserialize and SetRandom append to this list in place rather
            // than replacing it.
            QueuesStatus = new List<VraQueueStatus_SR>();
            Timestamp = 0;
            TimesLimited = 0;
            TimesPaused = 0;
            BufferFreeBytes = 0;
        }

        public RcmStatus_SR(UInt64 vraInternalIdentifier,
                            ObjectState_SR objcetState,
                            List<VraQueueStatus_SR> queuesStatus,
                            UInt64 timestamp,
                            UInt32 timesLimited,
                            UInt32 timesPaused,
                            UInt64 bufferFreeBytes)
        {
            VraInternalIdentifier = vraInternalIdentifier;
            ObjcetState = objcetState;
            // Keeps the caller's list reference, so later changes the caller makes to that list
            // show up in this object.
            QueuesStatus = queuesStatus;
            Timestamp = timestamp;
            TimesLimited = timesLimited;
            TimesPaused = timesPaused;
            BufferFreeBytes = bufferFreeBytes;
        }

        //
        // Public methods
        //

        override public void Serialize(StreamWriter s)
        {
            // The layout is <id><state>[queue objects]<timestamp><limited><paused><free>, wrapped
            // in '<' and '>'. With no queues the list is just [], for example
            // <<7><1>[]<64><0><0><400>> for id 7, state value 1, timestamp 100 and 1024 free
            // bytes.
            s.Write("<");
            s.Write(string.Format("<{0:X}>", VraInternalIdentifier));
            // The enum is cast to int, so the token holds its number rather than its name.
            s.Write(string.Format("<{0:X}>", (int)ObjcetState));
            s.Write("[");
            for (int i = 0; i < QueuesStatus.Count; i++)
            {
                // Each queue writes its own '<...>' block with no separator between items; the
                // reader finds item boundaries from those brackets.
                QueuesStatus[i].Serialize(s);
            }
            s.Write("]");
            s.Write(string.Format("<{0:X}>", Timestamp));
            s.Write(string.Format("<{0:X}>", TimesLimited));
            s.Write(string.Format("<{0:X}>", TimesPaused));
            s.Write(string.Format("<{0:X}>", BufferFreeBytes));
            s.Write(">");
        }

        /// <summary>
        /// Same contract as the queue reader: it returns false only when the first character is
        /// containerEndChar, and it throws FormatException for any other character except '&lt;'.
        /// </summary>
        public Boolean Deserialize(StreamReader s, Char containerEndChar)
        {
            char[] charBuffer = new char[2];

            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] == containerEndChar)
            {
                return false;
            }
            if (charBuffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            UInt64 vraInternalIdentifier = 0;
            BaseSerializable.DeserializeUlong(s, '*', out vraInternalIdentifier);
            VraInternalIdentifier = vraInternalIdentifier;

            ObjectState_SR objectState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
            BaseSerializable.DeserializeEnum<ObjectState_SR>(s, '*', out objectState);
            ObjcetState = objectState;

            // Deserialize only appends, so it rejects an object whose list already holds items
            // instead of mixing old and new entries. Read into a freshly constructed instance.
            if (QueuesStatus.Count > 0)
                throw new FormatException("QueuesStatus is not empty");
            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '[')
            {
                throw new FormatException("List serialization does not start with '['");
            }
            // Each pass creates a queue that reads one character: '<' starts an item, while ']'
            // makes it return false. That consumes the list's closing bracket and ends the loop,
            // so no separate read of ']' follows.
            while (true)
            {
                VraQueueStatus_SR qs = new VraQueueStatus_SR();
                Boolean itemDeserialized = qs.Deserialize(s, ']');
                if (itemDeserialized)
                {
                    QueuesStatus.Add(qs);
                }
                else
                {
                    break;
                }
            }

            // Reading resumes right after the list with the four remaining scalar fields, in the
            // same order Serialize wrote them.
            UInt64 timestamp = 0;
            BaseSerializable.DeserializeUlong(s, '*', out timestamp);
            Timestamp = timestamp;

            UInt32 timesLimited = 0;
            BaseSerializable.DeserializeUint(s, '*', out timesLimited);
            TimesLimited = timesLimited;

            UInt32 timesPaused = 0;
            BaseSerializable.DeserializeUint(s, '*', out timesPaused);
            TimesPaused = timesPaused;

            UInt64 bufferFreeBytes = 0;
            BaseSerializable.DeserializeUlong(s, '*', out bufferFreeBytes);
            BufferFreeBytes = bufferFreeBytes;

            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }
        override public void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        override public int CompareTo(object o)
        {
            // Compares id, then state, then the queue list, then the remaining scalars; the first
            // difference decides the result.
            RcmStatus_SR co = (RcmStatus_SR)o;
            int compareResult;

            compareResult = VraInternalIdentifier.CompareTo(co.VraInternalIdentifier);
            if (compareResult != 0)
                return compareResult;

            compareResult = ObjcetState.CompareTo(co.ObjcetState);
            if (compareResult != 0)
                return compareResult;

            // A shorter list sorts first no matter what it contains, so 2 queues against 3 gives
            // -1. Only lists of equal length are compared item by item through
            // VraQueueStatus_SR.CompareTo.
            if (QueuesStatus.Count != co.QueuesStatus.Count)
            {
                return QueuesStatus.Count - co.QueuesStatus.Count;
            }
            for (int i = 0; i < QueuesStatus.Count; i++)
            {
                compareResult = QueuesStatus[i].CompareTo(co.QueuesStatus[i]);
                if (compareResult != 0)
                    return compareResult;
            }

            compareResult = Timestamp.CompareTo(co.Timestamp);
            if (compareResult != 0)
                return compareResult;

            compareResult = TimesLimited.CompareTo(co.TimesLimited);
            if (compareResult != 0)
                return compareResult;

            compareResult = TimesPaused.CompareTo(co.TimesPaused);
            if (compareResult != 0)
                return compareResult;

            compareResult = BufferFreeBytes.CompareTo(co.BufferFreeBytes);
            if (compareResult != 0)
                return compareResult;

            return 0;
        }

        override public bool Equals(Object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        // hash value has no meaning
        override public int GetHashCode()
        {
            int hashCode = 0;
            hashCode += VraInternalIdentifier.GetHashCode();
            hashCode += ObjcetState.GetHashCode();
            // Each queue's hash is added as well, so the hash covers the same data that Equals
            // compares.
            foreach (VraQueueStatus_SR queue in QueuesStatus) hashCode += queue.GetHashCode();
            hashCode += Timestamp.GetHashCode();
            hashCode += TimesLimited.GetHashCode();
            hashCode += TimesPaused.GetHashCode();
            hashCode += BufferFreeBytes.GetHashCode();
            return hashCode;
        }

        override public string ToString()
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("<");
            str.Append("VraInternalIdentifier=");
            str.Append(VraInternalIdentifier.ToString());
            str.Append(" ");
            str.Append("ObjcetState=");
            str.Append(ObjcetState.ToString());
            str.Append(" ");
            str.Append("QueuesStatus=");
            str.Append("[");
            for (int i = 0; i < QueuesStatus.Count; i++)
            {
                // Each queue is printed with its own ToString and followed by a space inside the
                // brackets.
                str.Append(QueuesStatus[i] + " ");
            }
            str.Append("]");
            str.Append(" ");
            str.Append("Timestamp=");
            str.Append(Timestamp.ToString());
            str.Append(" ");
            str.Append("TimesLimited=");
            str.Append(TimesLimited.ToString());
            str.Append(" ");
            str.Append("TimesPaused=");
            str.Append(TimesPaused.ToString());
            str.Append(" ");
            str.Append("BufferFreeBytes=");
            str.Append(BufferFreeBytes.ToString());
            str.Append(" ");
            str.Append(">");
            return str.ToString();
        }

        override public void SetRandom(Random rand)
        {
            VraInternalIdentifier = NextUInt64(rand);

            // Casts a number from 0 to 99 to the enum. A C# enum cast accepts values that have no
            // named member, in which case ToString prints the plain number.
            ObjcetState = (ObjectState_SR)(rand.Next(0, 100));

            // Appends between 0 and 999 queues to the existing list, so a fresh instance ends up
            // with exactly qsCount items.
            int qsCount = rand.Next(0, 1000);
            for (int i = 0; i < qsCount; i++)
            {
                VraQueueStatus_SR qs = new VraQueueStatus_SR();
                qs.SetRandom(rand);
                QueuesStatus.Add(qs);
            }

            Timestamp = NextUInt64(rand);

            TimesLimited = NextUInt32(rand);

            TimesPaused = NextUInt32(rand);

            BufferFreeBytes = NextUInt64(rand);
        }
    }

    //
    // Definition of QueryUsedRcmRsp_SR
    //
    public class QueryUsedRcmRsp_SR : BaseSerializable
    {
        //
        // Public properties
        //

        public RcmStatus_SR Status { get; protected set; }

        //
        // Constructors
        //

        public QueryUsedRcmRsp_SR()
        {
            // A null Status is a valid state: Serialize, CompareTo, GetHashCode and ToString each
            // test for it.
            Status = null;
        }

        public QueryUsedRcmRsp_SR(RcmStatus_SR status)
        {
            Status = status;
        }

        //
        // Public methods
        //

        override public void Serialize(StreamWriter s)
        {
            s.Write("<");
            // A '<0>' or '<1>' flag comes before the optional status so the reader knows whether a
            // status block follows. A null status serializes as <<0>>, a present one as
            // <<1><...>>.
            Int32 nullFlag = ((Status == null) ? 0 : 1);
            s.Write(string.Format("<{0:X}>", nullFlag));
            if (nullFlag != 0)
            {
                Status.Serialize(s);
            }
            s.Write(">");
        }

        public Boolean Deserialize(StreamReader s, Char containerEndChar)
        {

            char[] charBuffer = new char[2];

            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] == containerEndChar)
            {
                return false;
            }
            if (charBuffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            Int32 nullFlag;
            BaseSerializable.DeserializeInt(s, '*', out nullFlag);
            // Any nonzero flag means a status block follows. With flag 0 nothing more is read and
            // Status keeps its current value, which is null on a default instance.
            if (nullFlag != 0)
            {
                Status = new RcmStatus_SR();
                RcmStatus_SR attrStatus = new RcmStatus_SR();
                attrStatus.Deserialize(s, '*');
                Status = attrStatus;
            }

            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;

        }
        override public void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        override public int CompareTo(object o)
        {
            QueryUsedRcmRsp_SR co = (QueryUsedRcmRsp_SR)o;
            int compareResult;

            // Nullness is compared first, and bool ordering puts false before true, so a response
            // that has a status sorts before one without. Two null statuses compare as equal;
            // otherwise the statuses' own CompareTo decides.
            Boolean Status_null = (Status == null);
            Boolean co_Status_null = (co.Status == null);
            compareResult = Status_null.CompareTo(co_Status_null);
            if (compareResult != 0)
                return compareResult;
            if (Status_null)
                return 0;

            compareResult = Status.CompareTo(co.Status);
            if (compareResult != 0)
                return compareResult;

            return 0;
        }

        override public bool Equals(Object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        // hash value has no meaning
        override public int GetHashCode()
        {
            int hashCode = 0;
            // A null status contributes 0, consistent with Equals treating two null statuses as
            // equal.
            hashCode += (Status == null) ? 0 : Status.GetHashCode();
            return hashCode;
        }

        override public string ToString()
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("<");
            str.Append("Status=");
            if (Status == null)
            {
                // A missing status prints as NA instead of throwing.
                str.Append("NA");
            }
            else
            {
                str.Append(Status.ToString());
            }
            str.Append(" ");
            str.Append(">");
            return str.ToString();
        }

        override public void SetRandom(Random rand)
        {
            // Chooses a present status when the random int is odd and null when it is even. A
            // present status is then filled recursively, including its random queue list.
            Boolean iterOpt = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (iterOpt)
            {
                Status = new RcmStatus_SR();
                Status.SetRandom(rand);
            }
            else
            {
                Status = null;
            }
        }
    }

}
