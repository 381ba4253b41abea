/*
 * Holds per-mirror options and writes them as one bracketed block of hex tokens that MirrorInfo_SR
 * nests inside its own output. Serialize and Deserialize(StreamReader, char) must keep the same
 * field order: compression, swap, priority, MD5, backlog minutes. CompareTo orders by that same
 * sequence, and Equals builds on it.
 */
using System;
using System.IO;

namespace ValriTro.Serialization
{
    public class MirrorSettings_SR : BaseSerializable
    {
        public bool IsUseCompression { get; protected set; }
        public bool IsSwap { get; protected set; }
        /// <summary>
        /// Written to the stream as its integer value, and read back through the base enum helper.
        /// </summary>
        public ProtectionGroupPriority_SR Priority { get; protected set; }
        public bool IsMd5Enabled { get; protected set; }
        public uint LogBacklogInMinutes { get; protected set; }

        /// <summary>
        /// Gives every field a defined value so a default-constructed instance can be serialized or
        /// compared as is.
        /// </summary>
        public MirrorSettings_SR()
            : base()
        {
            IsUseCompression = false;
            IsSwap = false;
            Priority = ProtectionGroupPriority_SR.PG_PRIORITY__LOW;
            IsMd5Enabled = false;
            LogBacklogInMinutes = 0;
        }

        public MirrorSettings_SR(bool isUseCompression, bool isSwap, ProtectionGroupPriority_SR priority, bool isMd5Enabled, uint logBacklogInMinutes)
            : base()
        {
            IsUseCompression = isUseCompression;
            IsSwap = isSwap;
            Priority = priority;
            IsMd5Enabled = isMd5Enabled;
            LogBacklogInMinutes = logBacklogInMinutes;
        }

        /// <summary>
        /// Each field becomes one "&lt;hex&gt;" token inside an outer '&lt;…&gt;'. Booleans become
        /// 1 or 0, so IsUseCompression true gives "&lt;1&gt;", and LogBacklogInMinutes 90 gives
        /// "&lt;5A&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", IsUseCompression ? 1 : 0));
            s.Write(String.Format("<{0:X}>", IsSwap ? 1 : 0));
            // The enum is cast to int before formatting, so the token carries its numeric value,
            // not its name.
            s.Write(String.Format("<{0:X}>", (int)Priority));
            s.Write(String.Format("<{0:X}>", IsMd5Enabled ? 1 : 0));
            s.Write(String.Format("<{0:X}>", LogBacklogInMinutes));
            s.Write(">");
        }

        /// <summary>
        /// Same contract as MirrorInfo_SR's reader: false when the first character is
        /// containerEndChar, an exception when it is neither that nor '&lt;'.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            Char[] c = new Char[2];

            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }

            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }


            {
                Boolean serializerTempVar;
                DeserializeBool(s, '*', out serializerTempVar);
                IsUseCompression = serializerTempVar;
            }
            {
                Boolean serializerTempVar;
                DeserializeBool(s, '*', out serializerTempVar);
                IsSwap = serializerTempVar;
            }
            {
                ProtectionGroupPriority_SR serializerTempVar;
                // Parsed through the generic base helper so the numeric token is turned back into
                // ProtectionGroupPriority_SR.
                DeserializeEnum<ProtectionGroupPriority_SR>(s, '*', out serializerTempVar);
                Priority = serializerTempVar;
            }
            {
                Boolean serializerTempVar;
                DeserializeBool(s, '*', out serializerTempVar);
                IsMd5Enabled = serializerTempVar;
            }
            {
                UInt32 serializerTempVar;
                DeserializeUint(s, '*', out serializerTempVar);
                LogBacklogInMinutes = serializerTempVar;
            }

            // A missing closing '>' means the field count or order differs from what Serialize
            // wrote.
            s.Read(c, 0, 1);
            if (c[0] != '>')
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
        /// <summary>
        /// Compares fields in serialization order and returns the first nonzero result.
        /// </summary>
        public override int CompareTo(Object o)
        {
            int serializer__temp__result;
            MirrorSettings_SR other = (MirrorSettings_SR)o;


            serializer__temp__result = IsUseCompression.CompareTo(other.IsUseCompression);
            if (serializer__temp__result != 0) return serializer__temp__result;

            serializer__temp__result = IsSwap.CompareTo(other.IsSwap);
            if (serializer__temp__result != 0) return serializer__temp__result;

            // Enum CompareTo orders by the underlying numeric values.
            serializer__temp__result = Priority.CompareTo(other.Priority);
            if (serializer__temp__result != 0) return serializer__temp__result;

            serializer__temp__result = IsMd5Enabled.CompareTo(other.IsMd5Enabled);
            if (serializer__temp__result != 0) return serializer__temp__result;

            serializer__temp__result = LogBacklogInMinutes.CompareTo(other.LogBacklogInMinutes);
            if (serializer__temp__result != 0) return serializer__temp__result;

            return 0;
        }
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.CompareTo(obj) == 0;
        }
        /// <summary>
        /// Sums the field hashes; equal field values therefore give equal sums, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            hashCode += IsUseCompression.GetHashCode();
            hashCode += IsSwap.GetHashCode();
            hashCode += Priority.GetHashCode();
            hashCode += IsMd5Enabled.GetHashCode();
            hashCode += LogBacklogInMinutes.GetHashCode();
            return hashCode;
        }
        public override string ToString()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("<");
            s.Append("IsUseCompression=");
            s.Append(IsUseCompression.ToString());
            s.Append(" ");
            s.Append("IsSwap=");
            s.Append(IsSwap.ToString());
            s.Append(" ");
            s.Append("Priority=");
            s.Append(Priority.ToString());
            s.Append(" ");
            s.Append("IsMd5Enabled=");
            s.Append(IsMd5Enabled.ToString());
            s.Append(" ");
            s.Append("LogBacklogInMinutes=");
            s.Append(LogBacklogInMinutes.ToString());
            s.Append(" ");
            s.Append(">");
            return s.ToString();
        }
        /// <summary>
        /// Fills every field from rand, with Priority cast from a random int and
        /// LogBacklogInMinutes taken from the base NextUInt32 helper.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            IsUseCompression = rand.Next(0, (int)(1u)) != 0;

            IsSwap = rand.Next(0, (int)(1u)) != 0;

            Priority = (ProtectionGroupPriority_SR)rand.Next(0, (int)(100u));

            IsMd5Enabled = rand.Next(0, (int)(1u)) != 0;

            LogBacklogInMinutes = NextUInt32(rand);
        }

    }
}
