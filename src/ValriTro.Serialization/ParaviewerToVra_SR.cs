/*
 * Defines four small request records keyed by a volume identifier, each written to and read from a
 * text stream in the same format: the record sits inside angle brackets, and each field is
 * uppercase hex inside its own pair. In every class the field order is shared by Serialize,
 * Deserialize, CompareTo, GetHashCode and ToString, so adding or moving a field means changing all
 * of them together. The two-argument Deserialize returns false when it meets the container's end
 * character, and the one-argument override wraps it for a standalone record. SetRandom fills the
 * fields through the base helpers or Random.
 */
using System;
 using System.IO;
 using System.Text;

 namespace ValriTro.Serialization
{
    /// <summary>
    /// Binds a volume and mirror pair to a server connection id; the three ulong fields are
    /// written, read and compared in declaration order.
    /// </summary>
    public class BindStreamToConnection_SR : BaseSerializable
    {
        // 64 bit unsigned integer
        public UInt64 VolumeIdentifier { get; protected set; }

        // 64 bit unsigned integer
        public UInt64 MirrorIdentifier { get; protected set; }

        // 64 bit unsigned integer
        public ulong ServerConnectionId { get; protected set; }

        public BindStreamToConnection_SR()
        {
            VolumeIdentifier = 0;
            MirrorIdentifier = 0;
            ServerConnectionId = 0;
        }

        public BindStreamToConnection_SR(UInt64 volumeIdentifier, UInt64 mirrorIdentifier, ulong serverConnectionId)
        {
            VolumeIdentifier = volumeIdentifier;
            MirrorIdentifier = mirrorIdentifier;
            ServerConnectionId = serverConnectionId;
        }

        /// <summary>
        /// For volume 1, mirror 2 and connection 10 the output is
        /// &lt;&lt;1&gt;&lt;2&gt;&lt;A&gt;&gt;.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(string.Format("<{0:X}>", VolumeIdentifier));
            s.Write(string.Format("<{0:X}>", MirrorIdentifier));
            s.Write(string.Format("<{0:X}>", ServerConnectionId));
            s.Write(">");
        }

        /// <summary>
        /// A first character equal to containerEndChar ends the read with false. Anything other
        /// than '&lt;' throws, including the '\0' left in the buffer at end of stream.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buffer = new char[2];

            s.Read(buffer, 0, 1);
            if (buffer[0] == containerEndChar) { return false; }
            if (buffer[0] != '<') { throw new FormatException("class serialization does not start with '<'"); }

            UInt64 volumeIdentifierDeserialized = 0;
            DeserializeUlong(s, '*', out volumeIdentifierDeserialized);
            VolumeIdentifier = volumeIdentifierDeserialized;
            UInt64 mirrorIdentifierDeserialized = 0;
            DeserializeUlong(s, '*', out mirrorIdentifierDeserialized);
            MirrorIdentifier = mirrorIdentifierDeserialized;
            UInt64 serverConnectionIdDeserialized = 0;
            DeserializeUlong(s, '*', out serverConnectionIdDeserialized);
            ServerConnectionId = serverConnectionIdDeserialized;
            // The record must close with '>' right after ServerConnectionId; any further field
            // makes this check throw.
            s.Read(buffer, 0, 1);
            if (buffer[0] != '>') { throw new FormatException("class serialization does not end with '>'"); }
            return true;
        }

        /// <summary>
        /// Passes '*' as the end character, so a standalone record starting with '*' throws rather
        /// than reading as absent.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
        }

        /// <summary>
        /// Orders records lexicographically by volume, then mirror, then connection id. For
        /// example, (4,1,9) sorts before (4,2,0) because the mirror comparison decides and the
        /// connection id is never checked.
        /// </summary>
        public override int CompareTo(object o)
        {

            int num;

            BindStreamToConnection_SR other = (BindStreamToConnection_SR)o;

            num = VolumeIdentifier.CompareTo(other.VolumeIdentifier);
            if (num != 0) return num;

            num = MirrorIdentifier.CompareTo(other.MirrorIdentifier);
            if (num != 0) return num;

            num = ServerConnectionId.CompareTo(other.ServerConnectionId);
            if (num != 0) return num;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj== null) return false;

            // Exact type equality keeps the cast in CompareTo from throwing for objects of other
            // types.
            if (GetType() != obj.GetType()) return false;

            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Summing the field hashes keeps the hashes of equal records equal; which field holds
        /// which value does not change the sum.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;

            hash += VolumeIdentifier.GetHashCode();
            hash += MirrorIdentifier.GetHashCode();
            hash += ServerConnectionId.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Decimal text for reading, such as &lt;VolumeIdentifier=1 MirrorIdentifier=2
        /// ServerConnectionId=10 &gt;, which differs from the hex stream form.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier.ToString());
            sb.Append(" ");

            sb.Append("MirrorIdentifier=");
            sb.Append(MirrorIdentifier.ToString());
            sb.Append(" ");

            sb.Append("ServerConnectionId=");
            sb.Append(ServerConnectionId.ToString());
            sb.Append(" ");

            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
			VolumeIdentifier = NextUInt64(rand);
            MirrorIdentifier = NextUInt64(rand);
            ServerConnectionId = NextUInt64(rand);
        }




    }


    /// <summary>
    /// Holds the same volume and mirror pair as the bind record but no connection id, so its stream
    /// form has two fields: volume 1 and mirror 2 give &lt;&lt;1&gt;&lt;2&gt;&gt;.
    /// </summary>
    public class UnBindStreamToConnection_SR : BaseSerializable
    {
        // 64 bit unsigned integer
        public UInt64 VolumeIdentifier { get; protected set; }

        // 64 bit unsigned integer
        public UInt64 MirrorIdentifier { get; protected set; }

        public UnBindStreamToConnection_SR()
        {
            VolumeIdentifier = 0;
            MirrorIdentifier = 0;
        }

        public UnBindStreamToConnection_SR(UInt64 volumeIdentifier, UInt64 mirrorIdentifier)
        {
            VolumeIdentifier = volumeIdentifier;
            MirrorIdentifier = mirrorIdentifier;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(string.Format("<{0:X}>", VolumeIdentifier));
            s.Write(string.Format("<{0:X}>", MirrorIdentifier));
            s.Write(">");
        }

        /// <summary>
        /// Reads the two fields in order. It returns false only when the first character is
        /// containerEndChar, and throws if the record does not open with '&lt;' or does not close
        /// with '&gt;' right after MirrorIdentifier.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buffer = new char[2];

            s.Read(buffer, 0, 1);
            if (buffer[0] == containerEndChar) { return false; }
            if (buffer[0] != '<') { throw new FormatException("class serialization does not start with '<'"); }

            UInt64 volumeIdentifierDeserialized = 0;
            DeserializeUlong(s, '*', out volumeIdentifierDeserialized);
            VolumeIdentifier = volumeIdentifierDeserialized;
            UInt64 mirrorIdentifierDeserialized = 0;
            DeserializeUlong(s, '*', out mirrorIdentifierDeserialized);
            MirrorIdentifier = mirrorIdentifierDeserialized;
            s.Read(buffer, 0, 1);
            if (buffer[0] != '>') { throw new FormatException("class serialization does not end with '>'"); }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
        }

        /// <summary>
        /// Compares volume, then mirror; the first non-zero result decides.
        /// </summary>
        public override int CompareTo(object o)
        {

            int num;

            UnBindStreamToConnection_SR other = (UnBindStreamToConnection_SR)o;

            num = VolumeIdentifier.CompareTo(other.VolumeIdentifier);
            if (num != 0) return num;

            num = MirrorIdentifier.CompareTo(other.MirrorIdentifier);
            if (num != 0) return num;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj== null) return false;

            if (GetType() != obj.GetType()) return false;

            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Adds the two field hashes, which keeps the hash consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;

            hash += VolumeIdentifier.GetHashCode();
            hash += MirrorIdentifier.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier.ToString());
            sb.Append(" ");

            sb.Append("MirrorIdentifier=");
            sb.Append(MirrorIdentifier.ToString());
            sb.Append(" ");

            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
			VolumeIdentifier = NextUInt64(rand);
            MirrorIdentifier = NextUInt64(rand);
        }




    }

       /// <summary>
       /// Pairs a volume with a flag. The flag is written as hex 1 or 0, so volume 16 with the flag
       /// set serializes as &lt;&lt;10&gt;&lt;1&gt;&gt;.
       /// </summary>
       public class SetBmOnly_SR : BaseSerializable
    {
        public UInt64 VolumeIdentifier { get; protected set; }
        public bool IsSetBmOnly { get; protected set; }

        public SetBmOnly_SR()
        {
            VolumeIdentifier = 0;
            IsSetBmOnly = false;
        }

        public SetBmOnly_SR(UInt64 volumeIdentifier, bool isSetBmOnly)
        {
            VolumeIdentifier = volumeIdentifier;
            IsSetBmOnly = isSetBmOnly;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(string.Format("<{0:X}>", VolumeIdentifier));
            // The bool is mapped to an int before formatting because the X format specifier
            // applies only to integral types.
            s.Write(string.Format("<{0:X}>", (IsSetBmOnly ? 1 : 0)));
            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buffer = new char[2];

            s.Read(buffer, 0, 1);
            if (buffer[0] == containerEndChar) { return false; }
            if (buffer[0] != '<') { throw new FormatException("class serialization does not start with '<'"); }

            UInt64 volumeIdentifierDeserialized = 0;
            DeserializeUlong(s, '*', out volumeIdentifierDeserialized);
            VolumeIdentifier = volumeIdentifierDeserialized;
            bool isSetBmOnlyDeserialized = false;
            // The flag is read with the base DeserializeBool from the slot where Serialize writes
            // 1 or 0.
            DeserializeBool(s, '*', out isSetBmOnlyDeserialized);
            IsSetBmOnly = isSetBmOnlyDeserialized;
            s.Read(buffer, 0, 1);
            if (buffer[0] != '>') { throw new FormatException("class serialization does not end with '>'"); }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
        }

        public override int CompareTo(object o)
        {

            int num;

            SetBmOnly_SR other = (SetBmOnly_SR)o;

            num = VolumeIdentifier.CompareTo(other.VolumeIdentifier);
            if (num != 0) return num;

            // bool.CompareTo puts false before true, so among records with the same volume an
            // unset flag sorts first.
            num = IsSetBmOnly.CompareTo(other.IsSetBmOnly);
            if (num != 0) return num;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj== null) return false;

            if (GetType() != obj.GetType()) return false;

            return this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int hash = 0;

            hash += VolumeIdentifier.GetHashCode();
            hash += IsSetBmOnly.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier.ToString());
            sb.Append(" ");

            sb.Append("IsSetBmOnly=");
            sb.Append(IsSetBmOnly.ToString());
            sb.Append(" ");

            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
			VolumeIdentifier = NextUInt64(rand);
            // Next(0, 2) returns 0 or 1, so either flag value can come up.
            IsSetBmOnly = rand.Next(0, 2) != 0;
        }




    }

       /// <summary>
       /// Pairs a volume with an int compression setting that is written in hex.
       /// </summary>
       public class SetCompression_SR : BaseSerializable
    {
        public UInt64 VolumeIdentifier { get; protected set; }
        public int UseCompression { get; protected set; }

        public SetCompression_SR()
        {
            VolumeIdentifier = 0;
            UseCompression = 0;
        }

        public SetCompression_SR(UInt64 volumeIdentifier, int useCompression)
        {
            VolumeIdentifier = volumeIdentifier;
            UseCompression = useCompression;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(string.Format("<{0:X}>", VolumeIdentifier));
            // An int formats as 32-bit two's-complement hex, so -1 would be written as FFFFFFFF;
            // SetRandom never produces negative values.
            s.Write(string.Format("<{0:X}>", UseCompression));
            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buffer = new char[2];

            s.Read(buffer, 0, 1);
            if (buffer[0] == containerEndChar) { return false; }
            if (buffer[0] != '<') { throw new FormatException("class serialization does not start with '<'"); }

            UInt64 volumeIdentifierDeserialized = 0;
            DeserializeUlong(s, '*', out volumeIdentifierDeserialized);
            VolumeIdentifier = volumeIdentifierDeserialized;
            int useCompressionDeserialized = 0;
            // The setting is read with the int helper, matching the int type written by Serialize.
            DeserializeInt(s, '*', out useCompressionDeserialized);
            UseCompression = useCompressionDeserialized;
            s.Read(buffer, 0, 1);
            if (buffer[0] != '>') { throw new FormatException("class serialization does not end with '>'"); }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
        }

        public override int CompareTo(object o)
        {

            int num;

            SetCompression_SR other = (SetCompression_SR)o;

            num = VolumeIdentifier.CompareTo(other.VolumeIdentifier);
            if (num != 0) return num;

            num = UseCompression.CompareTo(other.UseCompression);
            if (num != 0) return num;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj== null) return false;

            if (GetType() != obj.GetType()) return false;

            return this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int hash = 0;

            hash += VolumeIdentifier.GetHashCode();
            hash += UseCompression.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Builds the text with a StringWriter rather than a StringBuilder but produces the same
        /// kind of decimal text, for example &lt;VolumeIdentifier=3 UseCompression=1 &gt;.
        /// </summary>
        public override string ToString()
        {
            StringWriter sb = new StringWriter();
            sb.Write("<");

            sb.Write("VolumeIdentifier=");
            sb.Write(VolumeIdentifier.ToString());
            sb.Write(" ");

            sb.Write("UseCompression=");
            sb.Write(UseCompression.ToString());
            sb.Write(" ");

            sb.Write(">");

            return sb.ToString();

        }

        public override void SetRandom(Random rand)
        {
            VolumeIdentifier = NextUInt64(rand);
            // The upper bound is exclusive, so the value ranges from 0 to Int32.MaxValue minus 1.
            UseCompression = rand.Next(0, Int32.MaxValue);
        }




         
    }

}
