/*
 * Carries a volume identifier and a size value, both 64-bit, and converts them to and from
 * bracketed hexadecimal text as two '<HEX>' fields inside '<' and '>'. Deserialize must read them
 * in the order Serialize wrote them, identifier then size. CompareTo orders by identifier before
 * size, and Equals and GetHashCode are built on the same two fields.
 */
using System;
using System.IO;

namespace ValriTro.Serialization
{
    public class ModifyProtectedVolumeSize_SR : BaseSerializable
    {
        #region Members

        public ulong VolumeIdentifier { get; protected set; }
        public ulong SizeInLb { get; protected set; }

        #endregion

        #region C'tors

        public ModifyProtectedVolumeSize_SR()
        {
            VolumeIdentifier = 0;
            SizeInLb = 0;
        }

        public ModifyProtectedVolumeSize_SR(ulong volumeIdentifier, ulong sizeInLb)
        {
            VolumeIdentifier = volumeIdentifier;
            SizeInLb = sizeInLb;
        }

        #endregion

        #region Serialize member functions

        /// <summary>
        /// Example: identifier 3 and size 2048 write "&lt;&lt;3&gt;&lt;800&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", VolumeIdentifier));
            s.Write(String.Format("<{0:X}>", SizeInLb));
            s.Write(">");
        }

        /// <summary>
        /// Returns false when the first character is containerEndChar. Otherwise the layout must
        /// match exactly or a FormatException is thrown.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] cc = new char[2];
            s.Read(cc, 0, 1);
            if (cc[0] == containerEndChar)
                return false;

            if (cc[0] != '<')
                throw new FormatException("class serialization does not start with '<'");

            // Locals are needed because properties cannot be out arguments. If the size read
            // throws, VolumeIdentifier has already been replaced.
            ulong tmp_VolumeIdentifier = 0;
            DeserializeUlong(s, '*', out tmp_VolumeIdentifier);
            VolumeIdentifier = tmp_VolumeIdentifier;
            ulong tmp_SizeInLb = 0;
            DeserializeUlong(s, '*', out tmp_SizeInLb);
            SizeInLb = tmp_SizeInLb;

            s.Read(cc, 0, 1);
            if (cc[0] != '>')
                throw new FormatException("class serialization does not end with '>'");
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region Equals & Compare

        /// <summary>
        /// Sizes only break ties; for example, (1, 900) sorts before (2, 10) because the
        /// identifiers already differ.
        /// </summary>
        public override int CompareTo(object o)
        {
            int res;

            ModifyProtectedVolumeSize_SR obj = (ModifyProtectedVolumeSize_SR)o;
            res = VolumeIdentifier.CompareTo(obj.VolumeIdentifier);
            if (res != 0)
                return res;
            res = SizeInLb.CompareTo(obj.SizeInLb);
            if (res != 0)
                return res;
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Sum of the two field hashes, so swapping identifier and size gives the same hash even
        /// though the objects differ.
        /// </summary>
        public override int GetHashCode()
        {
            int hc = 0;
            hc += VolumeIdentifier.GetHashCode();
            hc += SizeInLb.GetHashCode();
            return hc;
        }

        #endregion

        public override string ToString()
        {
            var objsb = new System.Text.StringBuilder();
            objsb.Append("<");
            objsb.Append("VolumeIdentifier=");
            objsb.Append(VolumeIdentifier + " ");
            objsb.Append("SizeInLb=");
            objsb.Append(SizeInLb + " ");
            objsb.Append(">");
            return objsb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // Both fields take any 64-bit value from NextUInt64.
            VolumeIdentifier = NextUInt64(rand);
            SizeInLb = NextUInt64(rand);
        }
    }
}
