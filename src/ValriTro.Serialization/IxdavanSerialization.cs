/*
 * Defines five message types that write themselves to a text stream in a bracketed hexadecimal
 * form and read that same form back. Serialize wraps each object in "<" and ">", writes each
 * scalar as "<hex>", writes lists between "[" and "]" and dictionaries between "{" and "}", and
 * calls each nested object's own Serialize. Deserialize(s, end) reads the fields back in the same
 * order and returns false when the first character is the container's end character; this is how
 * the list reader knows to stop. The public Deserialize(s) passes '*' as that character and turns
 * false into an exception. CompareTo orders field by field, Equals and GetHashCode are built to
 * agree with it, and SetRandom fills every field.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ValriTro.Serialization
{

    /// <summary>
    /// Holds three 64-bit byte counts and a 32-bit rate; it is used on its own and as the element
    /// type of QueryVraBwStatusRsp_SR.QueuesStatus, whose reader stops on ']' through this class's
    /// Deserialize.
    /// </summary>
    public class VraQueueStatus2_SR : BaseSerializable
    {
        public ulong IncomingBytes { get; protected set; }
        public ulong OutgoingBytes { get; protected set; }
        public ulong OccupancyBytes { get; protected set; }
        public uint SyncReadRate { get; protected set; }

        /// <summary>
        /// All-zero state; the list reader in QueryVraBwStatusRsp_SR creates elements this way and
        /// then overwrites every field from the stream.
        /// </summary>
        public VraQueueStatus2_SR()
        {
            this.IncomingBytes = 0;
            this.OutgoingBytes = 0;
            this.OccupancyBytes = 0;
            this.SyncReadRate = 0;
        }

        public VraQueueStatus2_SR(ulong incomingBytes,ulong outgoingBytes,ulong occupancyBytes,uint syncReadRate)
        {
            IncomingBytes = incomingBytes;
            OutgoingBytes = outgoingBytes;
            OccupancyBytes = occupancyBytes;
            SyncReadRate = syncReadRate;
        }
    
        /// <summary>
        /// Writes the fields in declaration order, each as uppercase hex with no prefix between
        /// angle brackets, inside one outer pair; for example 255, 16, 0, 1 becomes
        /// "&lt;&lt;FF&gt;&lt;10&gt;&lt;0&gt;&lt;1&gt;&gt;". Deserialize reads fields in this exact
        /// order, so any change here must be mirrored there.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>",IncomingBytes));
            s.Write(String.Format("<{0:X}>",OutgoingBytes));
            s.Write(String.Format("<{0:X}>",OccupancyBytes));
            s.Write(String.Format("<{0:X}>",SyncReadRate));
            s.Write(">");
        }

        /// <summary>
        /// Reads one character first: if it equals containerEndChar, it returns false with no field
        /// changed, which is the list-end signal. Otherwise the character must be '&lt;', the four
        /// fields follow in Serialize order, and a closing '&gt;' must come next; any other
        /// character throws FormatException.
        /// </summary>
        public bool Deserialize(StreamReader s,char containerEndChar)
        {
            // Only index 0 is used; each Read takes exactly one character into it.
            char[] tmp = new char[2];
            s.Read(tmp,0,1);
            // The end-of-container test comes before the '<' test so that a list's closing bracket
            // ends the loop instead of being reported as a format error.
            if(tmp[0]== containerEndChar)
            {
                return false;
            }
            if(tmp[0]!='<')
            {
                throw new System.FormatException("class serialization does not start with \'<\'");
            }

            // The three 64-bit counts come first, then the 32-bit rate, each read with '*' as the
            // end character, matching the order used by Serialize.
            ulong incomingBytes = 0;
            BaseSerializable.DeserializeUlong(s,'*',out incomingBytes);
            this.IncomingBytes = incomingBytes;
            ulong outgoingBytes = 0;
            BaseSerializable.DeserializeUlong(s,'*',out outgoingBytes);
            this.OutgoingBytes = outgoingBytes;
            ulong occupancyBytes = 0;
            BaseSerializable.DeserializeUlong(s,'*',out occupancyBytes);
            this.OccupancyBytes = occupancyBytes;
            uint syncReadRate = 0;
            BaseSerializable.DeserializeUint(s,'*',out syncReadRate);
            this.SyncReadRate = syncReadRate;
            // The object's closing '>' must follow the last field directly; trailing data inside
            // the brackets is rejected here.
            s.Read(tmp,0,1);
            if(tmp[0]!='>')
            {
                throw new System.FormatException("class serialization does not end with \'>\'");
            }
            return true;
        }

        /// <summary>
        /// Top-level entry point: '*' is passed as the container end, so false means the stream
        /// began with '*' instead of '&lt;', and that case becomes an exception.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if(!Deserialize(s,'*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Orders lexicographically by fields in declaration order, and the first difference
        /// decides; for example IncomingBytes 5 against 7 yields a negative result whatever the
        /// other fields hold. The cast throws InvalidCastException if o is another type.
        /// </summary>
        public override  int CompareTo(object o)
        {
            VraQueueStatus2_SR that = (VraQueueStatus2_SR)o;
            int ret;
            
            ret = IncomingBytes.CompareTo(that.IncomingBytes);
            if(ret != 0)
                return ret;
            
            ret = OutgoingBytes.CompareTo(that.OutgoingBytes);
            if(ret != 0)
                return ret;
            
            ret = OccupancyBytes.CompareTo(that.OccupancyBytes);
            if(ret != 0)
                return ret;
            
            ret = SyncReadRate.CompareTo(that.SyncReadRate);
            if(ret != 0)
                return ret;
            
            return 0;
        }

        /// <summary>
        /// The exact runtime type must match before CompareTo is called, so its cast cannot fail
        /// from here; equality means all four fields are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null == obj || GetType() != obj.GetType())
                return false;
            return CompareTo(obj) == 0;
        }
        
        /// <summary>
        /// Adds the field hashes in the default unchecked context, so overflow wraps; objects that
        /// compare equal have equal fields and therefore equal sums.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            
            hash += IncomingBytes.GetHashCode();
            hash += OutgoingBytes.GetHashCode();
            hash += OccupancyBytes.GetHashCode();
            hash += SyncReadRate.GetHashCode();
            
            return hash;
        }

        /// <summary>
        /// Produces decimal name=value pairs, each followed by a space, for display; this is not
        /// the hex wire form and Deserialize cannot read it.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder output = new System.Text.StringBuilder();
            output.Append("<");
            
            output.Append("IncomingBytes=");
            output.Append(IncomingBytes);
            output.Append(" ");
            output.Append("OutgoingBytes=");
            output.Append(OutgoingBytes);
            output.Append(" ");
            output.Append("OccupancyBytes=");
            output.Append(OccupancyBytes);
            output.Append(" ");
            output.Append("SyncReadRate=");
            output.Append(SyncReadRate);
            output.Append(" ");
            
            output.Append(">");
            return output.ToString();
        }

        /// <summary>
        /// Overwrites all four fields with values from the shared random helpers, the rate using
        /// the 32-bit variant.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            IncomingBytes = BaseSerializable.NextUInt64(rand);
            OutgoingBytes = BaseSerializable.NextUInt64(rand);
            OccupancyBytes = BaseSerializable.NextUInt64(rand);
            SyncReadRate = BaseSerializable.NextUInt32(rand);
        }

    }

    /// <summary>
    /// Response with a variable-length list of queue statuses, followed by a timestamp, a counter
    /// and a flag.
    /// </summary>
    public class QueryVraBwStatusRsp_SR : BaseSerializable
    {
        public System.Collections.Generic.List<VraQueueStatus2_SR> QueuesStatus { get; protected set; }
        public ulong Timestamp { get; protected set; }
        public uint TimesLimitedByBwRegulator { get; protected set; }
        public bool IsLimitedByNetwork { get; protected set; }

        public QueryVraBwStatusRsp_SR()
        {
            this.QueuesStatus = new System.Collections.Generic.List<VraQueueStatus2_SR>();
            this.Timestamp = 0;
            this.TimesLimitedByBwRegulator = 0;
            this.IsLimitedByNetwork = false;
        }

        public QueryVraBwStatusRsp_SR(System.Collections.Generic.List<VraQueueStatus2_SR> queuesStatus,ulong timestamp,uint timesLimitedByBwRegulator,bool isLimitedByNetwork)
        {
            // Keeps the caller's list object itself, so later changes the caller makes to that
            // list are visible through QueuesStatus.
            QueuesStatus = queuesStatus;
            Timestamp = timestamp;
            TimesLimitedByBwRegulator = timesLimitedByBwRegulator;
            IsLimitedByNetwork = isLimitedByNetwork;
        }
    
        /// <summary>
        /// Layout is "&lt;", "[", each element's own "&lt;...&gt;" form back to back, "]", the
        /// timestamp, counter and flag as "&lt;hex&gt;", then "&gt;"; for example an empty list,
        /// timestamp 0x10, counter 2 and true give "&lt;[]&lt;10&gt;&lt;2&gt;&lt;1&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write('[');
            for (int i = 0; i < this.QueuesStatus.Count; i++)
            {
                this.QueuesStatus[i].Serialize(s);
            }
            s.Write(']');
            s.Write(String.Format("<{0:X}>",Timestamp));
            s.Write(String.Format("<{0:X}>",TimesLimitedByBwRegulator));
            // The flag goes on the wire as 1 or 0 so that it shares the numeric field format.
            s.Write(String.Format("<{0:X}>",IsLimitedByNetwork ? 1 : 0));
            s.Write(">");
        }

        public bool Deserialize(StreamReader s,char containerEndChar)
        {
            char[] tmp = new char[2];
            s.Read(tmp,0,1);
            if(tmp[0]== containerEndChar)
            {
                return false;
            }
            if(tmp[0]!='<')
            {
                throw new System.FormatException("class serialization does not start with \'<\'");
            }

            // Deserialize only appends, so it refuses an instance whose list already has entries;
            // a fresh instance is needed for each read.
            if(this.QueuesStatus.Count > 0)
                throw new System.FormatException("QueuesStatus is not empty");
            s.Read(tmp,0,1);
            if(tmp[0]!='[')
            {
                throw new System.FormatException("List serialization does not start with \'[\'");
            }
            // Each pass lets a new element consume one character with ']' as the end character:
            // '<' starts another element, and ']' is consumed and returns false, leaving the
            // stream at the timestamp. "[<...><...>]" adds two elements.
            for(;;)
            {
                VraQueueStatus2_SR oneOfQueuesStatus = new VraQueueStatus2_SR();
                bool ret = oneOfQueuesStatus.Deserialize(s,']');
                if(ret)
                {
                    this.QueuesStatus.Add(oneOfQueuesStatus);
                }
                else
                {
                    break;
                }
            }
            // The scalars after the list are read in the order Serialize wrote them: timestamp,
            // counter, then the 0/1 flag.
            ulong timestamp = 0;
            BaseSerializable.DeserializeUlong(s,'*',out timestamp);
            this.Timestamp = timestamp;
            uint timesLimitedByBwRegulator = 0;
            BaseSerializable.DeserializeUint(s,'*',out timesLimitedByBwRegulator);
            this.TimesLimitedByBwRegulator = timesLimitedByBwRegulator;
            bool isLimitedByNetwork = false;
            BaseSerializable.DeserializeBool(s,'*',out isLimitedByNetwork);
            this.IsLimitedByNetwork = isLimitedByNetwork;
            s.Read(tmp,0,1);
            if(tmp[0]!='>')
            {
                throw new System.FormatException("class serialization does not end with \'>\'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if(!Deserialize(s,'*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Lists are compared first by length, with the difference as the result (3 entries against
        /// 5 gives -2), then element by element. After that come timestamp, counter and flag, where
        /// false sorts before true.
        /// </summary>
        public override  int CompareTo(object o)
        {
            QueryVraBwStatusRsp_SR that = (QueryVraBwStatusRsp_SR)o;
            int ret;
            
            {
                if (QueuesStatus.Count != that.QueuesStatus.Count)
                {
                    return (QueuesStatus.Count - that.QueuesStatus.Count);
                }
                for (int i = 0; i < QueuesStatus.Count; i++)
                {
                    ret = QueuesStatus[i].CompareTo(that.QueuesStatus[i]);
                    if (ret != 0)
                    {
                        return ret;
                    }
                }
            }
            
            ret = Timestamp.CompareTo(that.Timestamp);
            if(ret != 0)
                return ret;
            
            ret = TimesLimitedByBwRegulator.CompareTo(that.TimesLimitedByBwRegulator);
            if(ret != 0)
                return ret;
            
            ret = IsLimitedByNetwork.CompareTo(that.IsLimitedByNetwork);
            if(ret != 0)
                return ret;
            
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (null == obj || GetType() != obj.GetType())
                return false;
            return CompareTo(obj) == 0;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
            
            // Element hashes are added, so the order of elements does not change the sum; equal
            // lists still always produce equal hashes.
            foreach (var q in QueuesStatus) hash += q.GetHashCode();
            hash += Timestamp.GetHashCode();
            hash += TimesLimitedByBwRegulator.GetHashCode();
            hash += IsLimitedByNetwork.GetHashCode();
            
            return hash;
        }

        public override string ToString()
        {
            System.Text.StringBuilder output = new System.Text.StringBuilder();
            output.Append("<");
            
            output.Append("QueuesStatus=");
            output.Append('[');
            // Each element is rendered through its own ToString and followed by a space.
            for (int i = 0; i < QueuesStatus.Count; i++)
            {
                output.Append(QueuesStatus[i] + " ");
            }
            output.Append(']');
            output.Append(" ");
            output.Append("Timestamp=");
            output.Append(Timestamp);
            output.Append(" ");
            output.Append("TimesLimitedByBwRegulator=");
            output.Append(TimesLimitedByBwRegulator);
            output.Append(" ");
            output.Append("IsLimitedByNetwork=");
            output.Append(IsLimitedByNetwork);
            output.Append(" ");
            
            output.Append(">");
            return output.ToString();
        }

        /// <summary>
        /// Appends between 0 and 999 random elements to the current list, so a fresh instance ends
        /// up with exactly that many. The flag is true when Next(0,2) returns 1.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            int numOfQueuesStatus = rand.Next(0,1000);
            for(int i=0;i<numOfQueuesStatus;i++)
            {
                VraQueueStatus2_SR oneOfQueuesStatus = new VraQueueStatus2_SR();
                oneOfQueuesStatus.SetRandom(rand);
                QueuesStatus.Add(oneOfQueuesStatus);
            }
            Timestamp = BaseSerializable.NextUInt64(rand);
            TimesLimitedByBwRegulator = BaseSerializable.NextUInt32(rand);
            IsLimitedByNetwork = rand.Next(0,2)==1;
        }

    }

    /// <summary>
    /// Carries a single 64-bit identifier; for example 42 is written as "&lt;&lt;2A&gt;&gt;".
    /// </summary>
    public class DestroyProtectedVolume_SR : BaseSerializable
    {
        public ulong VolumeIdentifier { get; protected set; }

        public DestroyProtectedVolume_SR()
        {
            this.VolumeIdentifier = 0;
        }

        public DestroyProtectedVolume_SR(ulong volumeIdentifier)
        {
            VolumeIdentifier = volumeIdentifier;
        }
    
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>",VolumeIdentifier));
            s.Write(">");
        }

        /// <summary>
        /// Uses the same framing rules as the other types: an end character means absent, otherwise
        /// '&lt;', the one field, and '&gt;'.
        /// </summary>
        public bool Deserialize(StreamReader s,char containerEndChar)
        {
            char[] tmp = new char[2];
            s.Read(tmp,0,1);
            if(tmp[0]== containerEndChar)
            {
                return false;
            }
            if(tmp[0]!='<')
            {
                throw new System.FormatException("class serialization does not start with \'<\'");
            }

            ulong volumeIdentifier = 0;
            BaseSerializable.DeserializeUlong(s,'*',out volumeIdentifier);
            this.VolumeIdentifier = volumeIdentifier;
            s.Read(tmp,0,1);
            if(tmp[0]!='>')
            {
                throw new System.FormatException("class serialization does not end with \'>\'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if(!Deserialize(s,'*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// The result depends only on the identifier comparison.
        /// </summary>
        public override  int CompareTo(object o)
        {
            DestroyProtectedVolume_SR that = (DestroyProtectedVolume_SR)o;
            int ret;
            
            ret = VolumeIdentifier.CompareTo(that.VolumeIdentifier);
            if(ret != 0)
                return ret;
            
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (null == obj || GetType() != obj.GetType())
                return false;
            return CompareTo(obj) == 0;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
            
            hash += VolumeIdentifier.GetHashCode();
            
            return hash;
        }

        public override string ToString()
        {
            System.Text.StringBuilder output = new System.Text.StringBuilder();
            output.Append("<");
            
            output.Append("VolumeIdentifier=");
            output.Append(VolumeIdentifier);
            output.Append(" ");
            
            output.Append(">");
            return output.ToString();
        }

        public override void SetRandom(Random rand)
        {
            VolumeIdentifier = BaseSerializable.NextUInt64(rand);
        }

    }

    /// <summary>
    /// Request with a quoted string, an identifier, an optional log segment, a dictionary from
    /// JournalRole_SR to 64-bit values, another identifier, two nested parameter objects and two
    /// flags.
    /// </summary>
    public class CreateMirrorWithGrainPools_SR : BaseSerializable
    {
        public string OwnersIdentifierGuid { get; protected set; }
        public ulong MirrorIdentifier { get; protected set; }
        public LogSegment_SR MetadataLogSegment { get; protected set; }
        public System.Collections.Generic.Dictionary<JournalRole_SR,ulong> GrainPools { get; protected set; }
        public ulong ProtectedVolumeIdentifier { get; protected set; }
        public DiskLocationParams_SR Dlp { get; protected set; }
        public bool IsRdm { get; protected set; }
        public bool IsNew { get; protected set; }
        public MirrorSettings_SR MirrorSettings { get; protected set; }

        public CreateMirrorWithGrainPools_SR()
        {
            // MetadataLogSegment starts as null, which means absent. Dlp and MirrorSettings start
            // as objects because Serialize, CompareTo, GetHashCode and SetRandom use them with no
            // null check.
            this.OwnersIdentifierGuid = "";
            this.MirrorIdentifier = 0;
            this.MetadataLogSegment = null;
            this.GrainPools = new System.Collections.Generic.Dictionary<JournalRole_SR,ulong>();
            this.ProtectedVolumeIdentifier = 0;
            this.Dlp = new DiskLocationParams_SR();
            this.IsRdm = false;
            this.IsNew = false;
            this.MirrorSettings = new MirrorSettings_SR();
        }

        public CreateMirrorWithGrainPools_SR(string ownersIdentifierGuid,ulong mirrorIdentifier,LogSegment_SR metadataLogSegment,System.Collections.Generic.Dictionary<JournalRole_SR,ulong> grainPools,ulong protectedVolumeIdentifier,DiskLocationParams_SR dlp,bool isRdm,bool isNew,MirrorSettings_SR mirrorSettings)
        {
            OwnersIdentifierGuid = ownersIdentifierGuid;
            MirrorIdentifier = mirrorIdentifier;
            MetadataLogSegment = metadataLogSegment;
            GrainPools = grainPools;
            ProtectedVolumeIdentifier = protectedVolumeIdentifier;
            Dlp = dlp;
            IsRdm = isRdm;
            IsNew = isNew;
            MirrorSettings = mirrorSettings;
        }
    
        /// <summary>
        /// Layout is "&lt;", the string as &lt;"..."&gt;, the mirror id, a 0/1 presence flag, the
        /// segment's own form only when present, "{", key/value pairs, "}", the protected volume
        /// id, Dlp, IsRdm, IsNew, MirrorSettings, then "&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // The string is written between double quotes with no escaping, so a quote inside it
            // would end the field early; such a value is refused with an exception before anything
            // else is written.
            if (OwnersIdentifierGuid.Contains("\""))
                throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=OwnersIdentifierGuid val=" + OwnersIdentifierGuid);
            s.Write("<\"" + OwnersIdentifierGuid + "\">");
            s.Write(String.Format("<{0:X}>",MirrorIdentifier));
            // The flag tells the reader whether a segment follows; a null segment is written as
            // "<0>" and nothing more.
            int metadataLogSegmentExists = (this.MetadataLogSegment == null ? 0 : 1);
            s.Write(String.Format("<{0:X}>", metadataLogSegmentExists));
            if(metadataLogSegmentExists != 0)
            {   
                MetadataLogSegment.Serialize(s);
            }
            s.Write('{');
            // Each pair is written as the key's integer value followed by the value, both in hex;
            // for example key 3 with value 4096 gives "<3><1000>". Pairs follow the dictionary's
            // own enumeration order.
            foreach (var kv in this.GrainPools)
            {
                s.Write(String.Format("<{0:X}>",(int)kv.Key));
                s.Write(String.Format("<{0:X}>",kv.Value));
            }
            s.Write('}');
            s.Write(String.Format("<{0:X}>",ProtectedVolumeIdentifier));
            Dlp.Serialize(s);
            s.Write(String.Format("<{0:X}>",IsRdm ? 1 : 0));
            s.Write(String.Format("<{0:X}>",IsNew ? 1 : 0));
            MirrorSettings.Serialize(s);
            s.Write(">");
        }

        public bool Deserialize(StreamReader s,char containerEndChar)
        {
            char[] tmp = new char[2];
            s.Read(tmp,0,1);
            if(tmp[0]== containerEndChar)
            {
                return false;
            }
            if(tmp[0]!='<')
            {
                throw new System.FormatException("class serialization does not start with \'<\'");
            }

            // Fields are read back in the same order Serialize wrote them.
            string ownersIdentifierGuid = "";
            BaseSerializable.DeserializeString(s,'*',out ownersIdentifierGuid);
            this.OwnersIdentifierGuid = ownersIdentifierGuid;
            ulong mirrorIdentifier = 0;
            BaseSerializable.DeserializeUlong(s,'*',out mirrorIdentifier);
            this.MirrorIdentifier = mirrorIdentifier;
            // The flag is read as an int; any nonzero value means a nested segment follows. Zero
            // leaves the property unchanged, which is null on a fresh instance.
            int metadataLogSegmentExists;
            BaseSerializable.DeserializeInt(s, '*', out metadataLogSegmentExists);
            if (metadataLogSegmentExists != 0)
            {
                MetadataLogSegment = new LogSegment_SR();
                LogSegment_SR metadataLogSegment = new LogSegment_SR();
                metadataLogSegment.Deserialize(s, '*');
                this.MetadataLogSegment = metadataLogSegment;
            }
            // As with lists, the dictionary must be empty because entries are only added; reuse an
            // instance only after a new one is created.
            if(this.GrainPools.Count > 0)
                throw new System.FormatException("GrainPools is not empty");
            s.Read(tmp,0,1);
            if(tmp[0]!='{')
                throw new System.FormatException("Dictionary serialization does not start with \'}\'");
            // Each pass reads a key with '}' as the end character; a false result means '}' was
            // reached, and the loop ends. A key must be followed by a value, otherwise an
            // exception is thrown. A repeated key keeps the last value because of the indexer
            // assignment.
            for(;;)
            {   
                JournalRole_SR key = JournalRole_SR.JOURNAL_ROLE_FIRST_INVALID;
                var ret = BaseSerializable.DeserializeEnum<JournalRole_SR>(s,'}',out key);
                if(!ret)
                {
                    break;
                }
                ulong val = 0;
                ret = DeserializeUlong(s, '}', out val);
                if (!ret)
                {
                    throw new System.Exception("Unexpected dictionary value format");
                }
                this.GrainPools[key] = val;
            }
            // The remaining fields follow the closing brace in Serialize order.
            ulong protectedVolumeIdentifier = 0;
            BaseSerializable.DeserializeUlong(s,'*',out protectedVolumeIdentifier);
            this.ProtectedVolumeIdentifier = protectedVolumeIdentifier;
            {
                // Dlp is read into a new object and then assigned, so the property is replaced
                // instead of being filled in place.
                var tmpInner = new DiskLocationParams_SR();
                tmpInner.Deserialize(s,'*');
                this.Dlp = tmpInner;
            }
            bool isRdm = false;
            BaseSerializable.DeserializeBool(s,'*',out isRdm);
            this.IsRdm = isRdm;
            bool isNew = false;
            BaseSerializable.DeserializeBool(s,'*',out isNew);
            this.IsNew = isNew;
            {
                var tmpInner = new MirrorSettings_SR();
                tmpInner.Deserialize(s,'*');
                this.MirrorSettings = tmpInner;
            }
            s.Read(tmp,0,1);
            if(tmp[0]!='>')
            {
                throw new System.FormatException("class serialization does not end with \'>\'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if(!Deserialize(s,'*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Compares the string, the mirror id, segment presence and the segment, the dictionary,
        /// the protected volume id, Dlp, both flags and MirrorSettings in that order, and the first
        /// nonzero result is returned. String.CompareTo uses culture-sensitive comparison.
        /// </summary>
        public override  int CompareTo(object o)
        {
            CreateMirrorWithGrainPools_SR that = (CreateMirrorWithGrainPools_SR)o;
            int ret;
            
            ret = OwnersIdentifierGuid.CompareTo(that.OwnersIdentifierGuid);
            if(ret != 0)
                return ret;
            
            ret = MirrorIdentifier.CompareTo(that.MirrorIdentifier);
            if(ret != 0)
                return ret;
            
            {
                // Each flag is true when the segment is null. Because false sorts before true, an
                // instance with a segment compares lower than one without, and the segments
                // themselves are compared only when both are present.
                bool thisMetadataLogSegmentExists = (this.MetadataLogSegment == null);
                bool thatMetadataLogSegmentExists = (that.MetadataLogSegment == null);
                int tmpRet = thisMetadataLogSegmentExists.CompareTo(thatMetadataLogSegmentExists);
                if (tmpRet != 0) return tmpRet;
                if(!thisMetadataLogSegmentExists)
                {
                    ret = MetadataLogSegment.CompareTo(that.MetadataLogSegment);
                    if(ret != 0)
                        return ret;
                }
            }
            {   
                //we convert the dictionary into sorted one
                if (GrainPools.Count != that.GrainPools.Count)
                {
                    // Unequal sizes decide by their difference; for example 2 entries against 4
                    // gives -2.
                    return (GrainPools.Count - that.GrainPools.Count);
                }
                // Copying into SortedDictionary puts both sides in key order, so pairs can be
                // compared position by position whatever the insertion order was. Equal counts
                // mean that both enumerators run out together.
                var thisSortedDict = new SortedDictionary<JournalRole_SR,ulong>(GrainPools);
                var thatSortedDict = new SortedDictionary<JournalRole_SR,ulong>(that.GrainPools);
                var thisSortedDictEnum = thisSortedDict.GetEnumerator();
                var thatSortedDictEnum = thatSortedDict.GetEnumerator();
                while (thisSortedDictEnum.MoveNext() && thatSortedDictEnum.MoveNext())
                {
                    var thisKv = thisSortedDictEnum.Current;
                    var thatKv = thatSortedDictEnum.Current;

                    // Keys are compared as enum values, then values through the boxed 64-bit
                    // comparison; the first difference decides.
                    ret = thisKv.Key.CompareTo(thatKv.Key);
                    if (ret != 0)
                    {
                        return ret;
                    }
                    ret = ((IComparable) thisKv.Value).CompareTo(thatKv.Value);
                    if (ret != 0)
                    {
                        return ret;
                    }
                }
            }
            
            ret = ProtectedVolumeIdentifier.CompareTo(that.ProtectedVolumeIdentifier);
            if(ret != 0)
                return ret;
            
            ret = Dlp.CompareTo(that.Dlp);
            if(ret != 0)
                return ret;
            
            ret = IsRdm.CompareTo(that.IsRdm);
            if(ret != 0)
                return ret;
            
            ret = IsNew.CompareTo(that.IsNew);
            if(ret != 0)
                return ret;
            
            ret = MirrorSettings.CompareTo(that.MirrorSettings);
            if(ret != 0)
                return ret;
            
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (null == obj || GetType() != obj.GetType())
                return false;
            return CompareTo(obj) == 0;
        }
        
        /// <summary>
        /// A null segment adds 0. Each dictionary pair adds its key hash XOR its value hash, so
        /// insertion order does not matter, in line with the order-free dictionary comparison.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            
            hash += OwnersIdentifierGuid.GetHashCode();
            hash += MirrorIdentifier.GetHashCode();
            hash += (MetadataLogSegment == null ? 0 : MetadataLogSegment.GetHashCode());
            foreach (var kv in GrainPools) hash += kv.Key.GetHashCode() ^ kv.Value.GetHashCode();
            hash += ProtectedVolumeIdentifier.GetHashCode();
            hash += Dlp.GetHashCode();
            hash += IsRdm.GetHashCode();
            hash += IsNew.GetHashCode();
            hash += MirrorSettings.GetHashCode();
            
            return hash;
        }

        /// <summary>
        /// A missing segment prints as "NA", and pairs print as key=&gt;value followed by a space.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder output = new System.Text.StringBuilder();
            output.Append("<");
            
            output.Append("OwnersIdentifierGuid=");
            output.Append(OwnersIdentifierGuid);
            output.Append(" ");
            output.Append("MirrorIdentifier=");
            output.Append(MirrorIdentifier);
            output.Append(" ");
            output.Append("MetadataLogSegment=");
            if(MetadataLogSegment == null)
            {
                output.Append("NA");
            }
            else
            {
                output.Append(MetadataLogSegment);
            }
            output.Append(" ");
            output.Append("GrainPools=");
            output.Append('{');
            foreach(var kv in GrainPools)
            {
                output.Append(kv.Key + "=>");
                output.Append(kv.Value + " ");
            }
            output.Append('}');
            output.Append(" ");
            output.Append("ProtectedVolumeIdentifier=");
            output.Append(ProtectedVolumeIdentifier);
            output.Append(" ");
            output.Append("Dlp=");
            output.Append(Dlp);
            output.Append(" ");
            output.Append("IsRdm=");
            output.Append(IsRdm);
            output.Append(" ");
            output.Append("IsNew=");
            output.Append(IsNew);
            output.Append(" ");
            output.Append("MirrorSettings=");
            output.Append(MirrorSettings);
            output.Append(" ");
            
            output.Append(">");
            return output.ToString();
        }

        /// <summary>
        /// The segment is present when a random int is odd, which is about half the time. Between 0
        /// and 999 draws pick keys from 0 to 99 by direct cast; a repeated key overwrites the
        /// earlier value, so the dictionary can end up smaller than the number of draws. Dlp and
        /// MirrorSettings are randomised in place.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            OwnersIdentifierGuid = RandomString(rand);
            MirrorIdentifier = BaseSerializable.NextUInt64(rand);
            bool metadataLogSegmentExists = (rand.Next(0,int.MaxValue) % 2 != 0);
            if (metadataLogSegmentExists)
            {   
                MetadataLogSegment = new LogSegment_SR();
                MetadataLogSegment.SetRandom(rand);
            }
            else
            {
                MetadataLogSegment = null;
            }
            int numOfGrainPools = rand.Next(0,1000);
            for(int i=0;i<numOfGrainPools;++i)
            {
                JournalRole_SR key = JournalRole_SR.JOURNAL_ROLE_FIRST_INVALID;
                key = (JournalRole_SR)rand.Next(0, 100);
                ulong val = 0;
                val = BaseSerializable.NextUInt64(rand);
                this.GrainPools[key] = val;
            }
            ProtectedVolumeIdentifier = BaseSerializable.NextUInt64(rand);
            Dlp.SetRandom(rand);
            IsRdm = rand.Next(0,2)==1;
            IsNew = rand.Next(0,2)==1;
            MirrorSettings.SetRandom(rand);
        }

    }

    /// <summary>
    /// Response with a return code and a metadata log segment. Unlike the request, the segment has
    /// no presence flag and is always written.
    /// </summary>
    public class CreateMirrorWithGrainPoolsRsp_SR : BaseSerializable
    {
        public ReturnCode_SR ReturnCode { get; protected set; }
        public LogSegment_SR MetadataLogSegment { get; protected set; }

        public CreateMirrorWithGrainPoolsRsp_SR()
        {
            this.ReturnCode = ReturnCode_SR.RC__SUCCESS;
            // A segment is created here because Serialize, CompareTo, GetHashCode and SetRandom
            // call it with no null check.
            this.MetadataLogSegment = new LogSegment_SR();
        }

        public CreateMirrorWithGrainPoolsRsp_SR(ReturnCode_SR returnCode,LogSegment_SR metadataLogSegment)
        {
            ReturnCode = returnCode;
            MetadataLogSegment = metadataLogSegment;
        }
    
        /// <summary>
        /// Layout is "&lt;", the return code as its integer value in hex, the segment's own form,
        /// then "&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>",(int)ReturnCode));
            MetadataLogSegment.Serialize(s);
            s.Write(">");
        }

        public bool Deserialize(StreamReader s,char containerEndChar)
        {
            char[] tmp = new char[2];
            s.Read(tmp,0,1);
            if(tmp[0]== containerEndChar)
            {
                return false;
            }
            if(tmp[0]!='<')
            {
                throw new System.FormatException("class serialization does not start with \'<\'");
            }

            // The return code is read as an enum with '*' as the end character, then the segment
            // is read into a new object that replaces the property.
            ReturnCode_SR returnCode = ReturnCode_SR.RC__SUCCESS;
            BaseSerializable.DeserializeEnum<ReturnCode_SR>(s,'*',out returnCode);
            this.ReturnCode = returnCode;
            {
                var tmpInner = new LogSegment_SR();
                tmpInner.Deserialize(s,'*');
                this.MetadataLogSegment = tmpInner;
            }
            s.Read(tmp,0,1);
            if(tmp[0]!='>')
            {
                throw new System.FormatException("class serialization does not end with \'>\'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if(!Deserialize(s,'*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Orders by return code as an enum value, then by the segment.
        /// </summary>
        public override  int CompareTo(object o)
        {
            CreateMirrorWithGrainPoolsRsp_SR that = (CreateMirrorWithGrainPoolsRsp_SR)o;
            int ret;
            
            ret = ReturnCode.CompareTo(that.ReturnCode);
            if(ret != 0)
                return ret;
            
            ret = MetadataLogSegment.CompareTo(that.MetadataLogSegment);
            if(ret != 0)
                return ret;
            
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (null == obj || GetType() != obj.GetType())
                return false;
            return CompareTo(obj) == 0;
        }
        
        /// <summary>
        /// Adds the return code hash and the segment hash; the segment must be non-null.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            
            hash += ReturnCode.GetHashCode();
            hash += MetadataLogSegment.GetHashCode();
            
            return hash;
        }

        public override string ToString()
        {
            System.Text.StringBuilder output = new System.Text.StringBuilder();
            output.Append("<");
            
            output.Append("ReturnCode=");
            output.Append(ReturnCode);
            output.Append(" ");
            output.Append("MetadataLogSegment=");
            output.Append(MetadataLogSegment);
            output.Append(" ");
            
            output.Append(">");
            return output.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // The return code is chosen from 0 to 99 by direct cast to the enum type, and the
            // existing segment is randomised in place.
            ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
            MetadataLogSegment.SetRandom(rand);
        }

    }

}
